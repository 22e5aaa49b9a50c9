/*
 * Holds name constants for titles: the list, each title, its text and Where.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class TitleXml
    {
        public const string Titles = "Titles";
        public const string Title = "Title";
        public const string Text = "Text";
        public const string Where = "Where";
    }
}
