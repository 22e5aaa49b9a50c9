/*
 * Describes a lookup field whose only own setting is the name of a list, stored as a string under
 * the List key, with a setter that returns the instance for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Lookup : Field<Lookup>
    {
        public override string Type { get { return "Lookup"; } }

        public string List()
        {
            return Properties.String(Names.List);
        }

        public Lookup List(string list)
        {
            Properties.String(Names.List, list);
            return this;
        }

        /// <summary>
        /// Passes Lookup as the element name to the base.
        /// </summary>
        public Lookup()
            : base(Names.Lookup)
        {
        }

        public Lookup(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string List = "List";
            public const string Lookup = "Lookup";
        }
    }
}
