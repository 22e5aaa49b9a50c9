/*
 * Font settings kept as italic and bold flags in a property collection named "Font".
 */
namespace alnevan.galnelio.hub.definition.visual
{
    public class Font : property.Propertied
    {
        public bool IsItalic()
        {
            // Both flags read as false when their key is absent.
            return Properties.BoolOrDefault(Names.IsItalic, false).Value;
        }

        public Font IsItalic(bool value)
        {
            // This call passes false as a third argument, matching the default the getter uses.
            // The other boolean setters in these files pass no such argument.
            Properties.Bool(Names.IsItalic, value, false);
            return this;
        }

        public bool IsBold()
        {
            return Properties.BoolOrDefault(Names.IsBold, false).Value;
        }

        public Font IsBold(bool value)
        {
            Properties.Bool(Names.IsBold, value, false);
            return this;
        }

        public Font()
            : base(Names.Font)
        {
        }

        public Font(property.PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string Font = "Font";
            public const string IsItalic = "IsItalic";
            public const string IsBold = "IsBold";
        }
    }
}
