/*
 * Holds option name constants. The values are Option and Options, not the longer member names.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ListItemOptionXml
    {
        public const string ListItemOption = "Option";
        public const string ListItemOptions = "Options";
        public const string Label = "Label";
        public const string Value = "Value";
    }
}
