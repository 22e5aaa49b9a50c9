/*
 * Items-field form of the company selector. It stores one extra string, the contact path, under
 * "ContactPath" and names its property set "CompanySelect" when built fresh.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CompanySelectItemsField : ItemsField<CompanySelectItemsField>
    {
        /// <summary>
        /// Gets the contact path.
        /// </summary>
        public string ContactPath()
        {
            return Properties.String(Names.ContactPath);
        }

        /// <summary>
        /// Sets the contact path.
        /// </summary>
        public CompanySelectItemsField ContactPath(string path)
        {
            // Setting the path replaces any earlier contact path, and the setter returns this for
            // chaining.
            Properties.String(Names.ContactPath, path);

            return this;
        }

        public CompanySelectItemsField()
            : base(Names.CompanySelect)
        {
        }

        public CompanySelectItemsField(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string CompanySelect = "CompanySelect";
            public const string ContactPath = "ContactPath";
        }
    }
}
