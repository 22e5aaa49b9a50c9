/*
 * Holds name constants for text box settings, auto-complete, input type and CloakCharacters.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class TextBoxSettingsXml
    {
        public const string AutoComplete = "AutoComplete";
        public const string TextBoxSettings = "TextBoxSettings";
        public const string InputType = "InputType";
        public const string CloakCharacters = "CloakCharacters";
    }
}
