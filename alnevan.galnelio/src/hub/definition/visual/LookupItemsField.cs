/*
 * Defines the lookup column of an Items list, naming its list under the List key.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class LookupItemsField : ItemsField<LookupItemsField>
    {
        public string List()
        {
            return Properties.String(Names.List);
        }

        public LookupItemsField List(string list)
        {
            Properties.String(Names.List, list);
            return this;
        }

        /// <summary>
        /// Lookup matches the key ItemsFieldCollection derives by stripping ItemsField from this
        /// class name, so stored entries named Lookup are rebuilt as this type.
        /// </summary>
        public LookupItemsField()
            : base(Names.Lookup)
        {
        }

        public LookupItemsField(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string Lookup = "Lookup";
            public const string List = "List";
        }
    }
}
