using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Define the visual associated with an assignment on the client
    /// </summary>
    public class CalculationTemplateSelect : Field<CalculationTemplateSelect>
    {
        /// <summary>
        /// A string that identifies the type of the control.  This identifier is resolved by the client to a control class
        /// </summary>
        public override string Type
        {
            get
            {
                return Names.CalculationTemplateSelect;
            }
        }

        /// <summary>
        /// Gets the value at the specified path to contain the select calculation template summary object
        /// </summary>
        /// <returns>The markups path.</returns>
        public string MarkupsPath()
        {
            // Stored as a plain string; no check is made that the path exists.
            return Properties.String(Names.MarkupsPath);
        }

        /// <summary>
        /// Sets the value at the specified path to contain the select calculation template summary object
        /// </summary>
        /// <param name="path">Address path.</param>
        public CalculationTemplateSelect MarkupsPath(string path)
        {
            Properties.String(Names.MarkupsPath, path);
            return this;
        }

        /// <summary>
        /// Gets the value at the specified path to contain the calculation summary
        /// </summary>
        /// <returns>The summary path.</returns>
        public string SummaryPath()
        {
            return Properties.String(Names.SummaryPath);
        }

        /// <summary>
        /// Sets the value at the specified path to contain the calculation summary
        /// </summary>
        /// <param name="path">Address path.</param>
        public CalculationTemplateSelect SummaryPath(string path)
        {
            // The summary path is kept apart from the markups path, so the two paths can point at
            // different places.
            Properties.String(Names.SummaryPath, path);

            return this;
        }

        /// <summary>
        /// Get the entity definition key
        /// </summary>
        /// <returns>The entity definition key.</returns>
        public string DefaultEntityDef()
        {
            // Only a key is stored here; the entity definition itself is resolved elsewhere.
            return Properties.String(Names.DefaultEntityDef);
        }

        /// <summary>
        /// Sets the entity definition key
        /// </summary>
        /// <param name="defaultEntityDef">The entity def.</param>
        public CalculationTemplateSelect DefaultEntityDef(string defaultEntityDef)
        {
            Properties.String(Names.DefaultEntityDef, defaultEntityDef);
            return this;
        }

        /// <summary>
        /// "CalculationTemplateSelect" serves both as the property set name and as the control type
        /// returned by Type.
        /// </summary>
        public CalculationTemplateSelect()
            : base(Names.CalculationTemplateSelect)
        {
        }

        public CalculationTemplateSelect(property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Public, unlike most Names classes in this folder, so other code can refer to these
        /// property keys.
        /// </summary>
        public static class Names
        {
            public const string CalculationTemplateSelect = "CalculationTemplateSelect";
            public const string MarkupsPath = "MarkupsPath";
            public const string SummaryPath = "SummaryPath";
            public const string DefaultEntityDef = "DefaultEntityDef";
        }
    }
}
