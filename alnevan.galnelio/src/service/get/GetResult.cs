/*
 * Extends Result with criteria, column and entity definitions, parameters, an entity set and
 * exports; both constructors prefill the collections so callers can add to them straight away.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.parameter;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.service.get
{
    public class GetResult : Result
    {
        public GetResult()
        {
            initialize();
        }

        /// <summary>
        /// initialize runs after the base constructor, so these collections start new and empty
        /// even when built from another Result.
        /// </summary>
        public GetResult(Result result)
            : base(result)
        {
            initialize();
        }

        public DataSourceCriteria Criteria { get; set; }
        public List<ColumnDef> ColumnDefs { get; set; }
        public string DataSourceName { get; set; }
        public ParameterCollection Parameters { get; set; }
        public List<EntityDef> EntityDefs { get; set; }
        public EntitySet EntitySet { get; set; }
        public BooleanType ManualRefresh { get; set; }
        public HashSet<string> NotificationEntityDefs { get; set; }
        public List<XmlData> Exports;

        /// <summary>
        /// Only these four members get values here; the other properties keep their defaults until
        /// a caller sets them.
        /// </summary>
        private void initialize()
        {
            ColumnDefs = new List<ColumnDef>();
            EntityDefs = new List<EntityDef>();
            Exports = new List<XmlData>();
            Parameters = new ParameterCollection();
        }
    }
}
