/*
 * Maps text box settings to and from XML. There are two values: CloakCharacters, a BooleanType,
 * and the text input type. Each is read with its enum's Default member passed to GetEnum.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
  public class TextBoxSettingsLoader : LoaderBase<TextBoxSettings>
  {
    public TextBoxSettingsLoader() : base(TextBoxSettingsXml.TextBoxSettings, TextBoxSettingsXml.TextBoxSettings) { }

    /// <summary>
    /// Map the xml to model
    /// </summary>
    /// <param name="textBoxSettingsXml">TextBoxSettings xml</param>
    /// <param name="textBoxSettings">TextBoxSettings instance</param>
    protected override void createFromXml(XElement textBoxSettingsXml, TextBoxSettings textBoxSettings)
    {
      textBoxSettings.CloakCharacters = textBoxSettingsXml
        .GetEnum(TextBoxSettingsXml.CloakCharacters, common.BooleanType.Default);
      textBoxSettings.InputType = textBoxSettingsXml
        .GetEnum(TextBoxSettingsXml.InputType, TextInputType.Default);
    }

    protected override void createXml(TextBoxSettings textBoxSettings, XElement textBoxSettingsXml)
    {
      // The third argument passes each enum's Default as text alongside the value. The same
      // Default is passed when reading, so a setting at Default comes back as Default either way.
      textBoxSettingsXml.SetValue(TextBoxSettingsXml.CloakCharacters, textBoxSettings.CloakCharacters.ToString(),
        common.BooleanType.Default.ToString());
      textBoxSettingsXml.SetValue(TextBoxSettingsXml.InputType, textBoxSettings.InputType.ToString(),
        TextInputType.Default.ToString());
    }
  }
}
