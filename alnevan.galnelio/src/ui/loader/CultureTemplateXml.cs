/*
 * Holds two name constants for culture templates: Controls and CultureCode.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class CultureTemplateXml
    {
        public const string Controls = "Controls";
        public const string CultureCode = "CultureCode";
    }
}
