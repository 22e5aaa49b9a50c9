using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a text box: whether the characters are hidden and what input it takes.
    /// </summary>
    public class TextBoxSettings : ControlSettings
    {
        public TextBoxSettings()
            : base()
        {
        }

        public TextBoxSettings(TextBoxSettings textBoxSettings)
            : base()
        {
            this.CloakCharacters = textBoxSettings.CloakCharacters;
            this.InputType = textBoxSettings.InputType;
        }

        public BooleanType CloakCharacters { get; set; }

        public TextInputType InputType { get; set; }
    }
}
