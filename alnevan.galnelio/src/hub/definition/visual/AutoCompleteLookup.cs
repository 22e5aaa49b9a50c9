/*
 * Auto-complete lookup field definition that reports "AutoCompleteLookup" as its Type. It keeps
 * the name of the list that supplies its entries as a string under "List".
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class AutoCompleteLookup : Field<AutoCompleteLookup>
    {
        public override string Type
        {
            get
            {
                return Names.AutoCompleteLookup;
            }
        }

        /// <summary>
        /// Gets the name of the list
        /// </summary>
        public string List()
        {
            return Properties.String(Names.List);
        }

        /// <summary>
        /// Sets the name of the list
        /// </summary>
        public AutoCompleteLookup List(string list)
        {
            // The setter replaces any earlier list name and returns this for chaining.
            Properties.String(Names.List, list);
            return this;
        }

        /// <summary>
        /// The parameterless constructor names the property set "AutoCompleteLookup" to match Type.
        /// The collection constructor adopts an existing set as it is.
        /// </summary>
        public AutoCompleteLookup()
            : base(Names.AutoCompleteLookup)
        {
        }

        public AutoCompleteLookup(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string List = "List";
            public const string AutoCompleteLookup = "AutoCompleteLookup";
        }
    }
}
