/*
 * Holds the single Margin name constant, with the same text as ControlXml.Margin.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class MarginXml
    {
        public const string Margin = "Margin";
    }
}
