/*
 * Configures a Markup persistence behavior through an enabled flag and four string settings: the
 * items path, markups path, calculation template and summary path. It derives from
 * PersistBehavior<MarkupBehavior>, so its own setters and the inherited Name setter all return
 * MarkupBehavior for chaining. The parameterless constructor uses the name "Markup", which is the
 * same string Behaviors.createPersistBehavior matches to build this class.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    public class MarkupBehavior : PersistBehavior<MarkupBehavior>
    {
        public bool Enabled()
        {
            // False is passed as the default, so a behavior with no stored Enabled value reads as
            // disabled.
            return Properties.BoolOrDefault(Names.Enabled, false).Value;
        }

        public MarkupBehavior Enabled(bool enabled)
        {
            Properties.Bool(Names.Enabled, enabled);
            return this;
        }

        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public MarkupBehavior ItemsPath(string path)
        {
            Properties.String(Names.ItemsPath, path);
            return this;
        }

        public string MarkupsPath()
        {
            return Properties.String(Names.MarkupsPath);
        }

        public MarkupBehavior MarkupsPath(string path)
        {
            Properties.String(Names.MarkupsPath, path);
            return this;
        }

        public string CalculationTemplate()
        {
            return Properties.String(Names.CalculationTemplate);
        }

        public MarkupBehavior CalculationTemplate(string template)
        {
            Properties.String(Names.CalculationTemplate, template);
            return this;
        }

        public string SummaryPath()
        {
            return Properties.String(Names.SummaryPath);
        }

        public MarkupBehavior SummaryPath(string path)
        {
            Properties.String(Names.SummaryPath, path);
            return this;
        }

        public MarkupBehavior() : base(Names.Markup) { }

        public MarkupBehavior(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Declared with new to hide the protected PersistBehavior.Names inside this class; the
        /// Markup string must stay equal to the name Behaviors matches on.
        /// </summary>
        private new class Names
        {
            public const string Markup = "Markup";
            public const string Enabled = "Enabled";
            public const string ItemsPath = "ItemsPath";
            public const string MarkupsPath = "MarkupsPath";
            public const string CalculationTemplate = "CalculationTemplate";
            public const string SummaryPath = "SummaryPath";
        }
    }
}
