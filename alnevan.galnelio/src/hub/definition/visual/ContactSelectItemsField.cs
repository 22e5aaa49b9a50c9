/*
 * Items-field form of the contact selector. It stores one extra string, the company path, under
 * "CompanyPath" and names its property set "ContactSelect" when built fresh.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class ContactSelectItemsField : ItemsField<ContactSelectItemsField>
    {
        /// <summary>
        /// Gets the company path.
        /// </summary>
        public string CompanyPath()
        {
            return Properties.String(Names.CompanyPath);
        }

        /// <summary>
        /// Sets the company path.
        /// </summary>
        public ContactSelectItemsField CompanyPath(string path)
        {
            // Setting the path replaces any earlier company path, and the setter returns this for
            // chaining.
            Properties.String(Names.CompanyPath, path);

            return this;
        }

        public ContactSelectItemsField()
            : base(Names.ContactSelect)
        {
        }

        public ContactSelectItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string ContactSelect = "ContactSelect";
            public const string CompanyPath = "CompanyPath";
        }
    }
}
