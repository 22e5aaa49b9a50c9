/*
 * Holds name constants for reuse entries: singular and plural, mode, When condition and
 * parameters.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class ReuseXml
    {
        public const string Reuse = "Reuse";
        public const string Reuses = "Reuses";
        public const string Mode = "Mode";
        public const string When = "When";
        public const string Parameters = "Parameters";
    }
}
