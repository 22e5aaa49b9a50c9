/*
 * Element names shared by PanelItemControlSettingsLoader for reading and writing.
 */
namespace alnevan.galnelio.ui.loader
{
    public class PanelItemControlSettingsXml
    {
        public const string PanelItemSettings = "PanelItemSettings";
        public const string SelectedControls = "SelectedControls";
    }
}
