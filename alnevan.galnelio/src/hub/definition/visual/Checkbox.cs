/*
 * Describes a check-box field whose only own setting is whether it is enabled, kept in the
 * inherited property collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class CheckBox : Field<CheckBox>
    {
        public override string Type { get { return "CheckBox"; } }

        public bool IsEnabled()
        {
            // Passes true as the default, so a check box with no stored IsEnabled value counts as
            // enabled.
            return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
        }

        public CheckBox IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);
            return this;
        }

        public CheckBox()
            : base(Names.CheckBox)
        {
        }

        public CheckBox(PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string CheckBox = "CheckBox";
            public const string IsEnabled = "IsEnabled";
        }
    }
}
