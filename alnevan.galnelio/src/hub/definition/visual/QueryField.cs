/*
 * Generic base for fields that carry a query string under the Query key; the setter returns the
 * instance cast to T so chains keep the concrete field type.
 */
using System;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public abstract class QueryField<T> : Field<T>
        where T : Visual
    {
        public string Query()
        {
            return Properties.String(Names.Query);
        }

        public T Query(string query)
        {
            Properties.String(Names.Query, query);
            return this as T;
        }

        /// <summary>
        /// Both constructors just forward to Field&lt;T&gt;.
        /// </summary>
        public QueryField(string name)
            : base(name)
        {
        }
        public QueryField(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Nested Types

        private static class Names
        {
            public const string Query = "Query";
        }
        #endregion
    }
}
