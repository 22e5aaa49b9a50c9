/*
 * Address field definition whose Type reports "Address", the same name the parameterless
 * constructor gives the property set. Its Path is kept as a string in the field's properties.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Address : Field<Address>
    {
        public override string Type
        {
            get
            {
                return Names.Address;
            }
        }

        public Address()
            : base(Names.Address)
        {
        }

        public Address(property.PropertyCollection properties)
            : base(properties)
        {
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// The parameter is called name but is stored under "Path". The setter returns this so
        /// calls can be chained.
        /// </summary>
        public Address Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        private static class Names
        {
            public const string Address = "Address";
            public const string Path = "Path";
        }
    }
}
