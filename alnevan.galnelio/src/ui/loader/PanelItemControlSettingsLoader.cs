/*
 * Reads and writes the panel item control's settings. These consist of a list of selected controls
 * kept in a SelectedControls element, each converted by ControlLoader. The root element name comes
 * from PanelItemControlSettingsXml.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class PanelItemControlSettingsLoader : LoaderBase<PanelItemControlSettings>
    {

        public PanelItemControlSettingsLoader()
            : base(PanelItemControlSettingsXml.PanelItemSettings, PanelItemControlSettingsXml.PanelItemSettings)
        {
        }

        protected override void createFromXml(XElement panelItemControlSettingsXml, PanelItemControlSettings panelItemControlSettings)
        {

            var selectedControlsXml = panelItemControlSettingsXml.Element(PanelItemControlSettingsXml.SelectedControls);
            if (selectedControlsXml != null)
            {
                var controlLoader = new ControlLoader();
                // Only children named Control are read, and any others under SelectedControls are
                // ignored. Controls are appended in document order to the existing list.
                var controlXmls = selectedControlsXml.Elements("Control");
                foreach (var controlXml in controlXmls)
                {
                    var control = controlLoader.CreateFromXml(controlXml);
                    panelItemControlSettings.SelectedControls.Add(control);
                }
            }
        }

        protected override void createXml(PanelItemControlSettings panelItemControlSettings, XElement panelItemControlSettingsXml)
        {
            // The SelectedControls element is always written, and is empty when nothing is
            // selected. SelectedControls must be non-null, since it is enumerated directly.
            var selectedControlsXml = new XElement(PanelItemControlSettingsXml.SelectedControls);

            var controlLoader = new ControlLoader();
            foreach (var control in panelItemControlSettings.SelectedControls)
            {
                var x = controlLoader.CreateXml(control);
                selectedControlsXml.Add(x);
            }

            panelItemControlSettingsXml.Add(selectedControlsXml);
        }

    }
}
