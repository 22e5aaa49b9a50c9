/*
 * Holds two permission lists as plain strings, one under AnyOf and one under AllOf, with fluent
 * setters; this class does not parse or check them.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Permission : Propertied
    {
        public string AnyOf()
        {
            return Properties.String(Names.AnyOf);
        }

        public Permission AnyOf(string anyOf)
        {
            Properties.String(Names.AnyOf, anyOf);
            return this;
        }

        public string AllOf()
        {
            return Properties.String(Names.AllOf);
        }

        public Permission AllOf(string allOf)
        {
            Properties.String(Names.AllOf, allOf);
            return this;
        }

        /// <summary>
        /// Unlike most types in these files, the caller supplies the element name here.
        /// </summary>
        public Permission(string name)
            : base(name)
        {
        }

        public Permission(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string AnyOf = "AnyOf";
            public const string AllOf = "AllOf";
        }
    }
}
