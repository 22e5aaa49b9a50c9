using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Define the visual associated with an assignment on the client
    /// </summary>
    public class ContactSelect : QueryField<ContactSelect>
    {
        /// <summary>
        /// A string that identifies the type of the control.  This identifier is resolved by the client to a control class
        /// </summary>
        public override string Type
        {
            get
            {
                return Names.ContactSelect;
            }
        }

        public SelectionMode SelectionMode()
        {
            // A missing value reads as SelectionMode.Default.
            return Properties.EnumOrDefault(Names.SelectionMode, visual.SelectionMode.Default);
        }

        public ContactSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);

            return this;
        }

        /// <summary>
        /// Gets the company path.
        /// </summary>
        public string CompanyPath()
        {
            // Returns whatever string is stored; nothing checks that the path names a company
            // field.
            return Properties.String(Names.CompanyPath);
        }

        /// <summary>
        /// Sets the company path.
        /// </summary>
        public ContactSelect CompanyPath(string path)
        {
            Properties.String(Names.CompanyPath, path);

            return this;
        }

        public ContactSelect()
            : base(Names.ContactSelect)
        {
        }

        public ContactSelect(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string ContactSelect = "ContactSelect";
            public const string SelectionMode = "SelectionMode";
            public const string CompanyPath = "CompanyPath";
        }
    }
}
