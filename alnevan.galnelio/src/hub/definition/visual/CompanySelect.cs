using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Define the visual associated with an assignment on the client
    /// </summary>
    public class CompanySelect : QueryField<CompanySelect>
    {
        /// <summary>
        /// A string that identifies the type of the control.  This identifier is resolved by the client to a control class
        /// </summary>
        public override string Type
        {
            get
            {
                return Names.CompanySelect;
            }
        }

        public SelectionMode SelectionMode()
        {
            // A missing value reads as SelectionMode.Default.
            return Properties.EnumOrDefault(Names.SelectionMode, visual.SelectionMode.Default);
        }

        public CompanySelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);

            return this;
        }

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
        public CompanySelect ContactPath(string path)
        {
            Properties.String(Names.ContactPath, path);

            return this;
        }

        public CompanySelect()
            : base(Names.CompanySelect)
        {
        }

        public CompanySelect(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string CompanySelect = "CompanySelect";
            public const string SelectionMode = "SelectionMode";
            public const string ContactPath = "ContactPath";
        }
    }
}
