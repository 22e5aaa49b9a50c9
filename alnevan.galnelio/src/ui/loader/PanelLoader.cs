/*
 * Maps a Panel to and from XML. It covers the panel's controls through ControlLoader, the ShowNew,
 * ShowDelete and ShowDeleteConfirmation switches, an actions reference, a name and a title.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class PanelLoader : LoaderBase<Panel>
    {

        public PanelLoader()
            : base("Panel", "Panels")
        {
        }

        protected override void createFromXml(XElement panelXml, Panel panel)
        {
            // Panel.Controls must already exist, since controls are added to it. Only Control
            // children are read.
            var controlsXml = panelXml.Element("Controls");
            if (controlsXml != null)
            {
                ControlLoader controlLoader = new ControlLoader();
                var controlXmlList = controlsXml.Elements("Control");
                foreach (var controlXml in controlXmlList)
                {
                    var control = controlLoader.CreateFromXml(controlXml);
                    panel.Controls.Add(control);
                }
            }

            // The enum is written with its full namespace because inside this class the name
            // BooleanType resolves to the class's own object-typed property, and
            // BooleanType.Default would then not name the enum member. ShowDeleteConfirmation
            // defaults to True, while the other two switches default to Default.
            panel.ShowNew = panelXml.GetEnum("ShowNew", alnevan.galnelio.common.BooleanType.Default);
            panel.ShowDelete = panelXml.GetEnum("ShowDelete", alnevan.galnelio.common.BooleanType.Default);
            panel.ShowDeleteConfirmation = panelXml.GetEnum("ShowDeleteConfirmation", alnevan.galnelio.common.BooleanType.True);
            panel.ActionsRef = panelXml.GetString("ActionsRef");

            panel.Name = panelXml.GetString("Name");
            panel.Title = panelXml.GetString("Title");
        }

        protected override void createXml(Panel panel, XElement panelXml)
        {
            // A non-null but empty Controls list still writes an empty Controls element, which
            // reads back as no controls.
            if (panel.Controls != null)
            {
                ControlLoader controlLoader = new ControlLoader();

                var controlsXml = new XElement("Controls");
                foreach (var control in panel.Controls)
                {
                    var controlXml = controlLoader.CreateXml(control);
                    controlsXml.Add(controlXml);
                }
                panelXml.Add(controlsXml);
            }

            // Each write default matches its read default above, so the two sides must be changed
            // together.
            panelXml.SetValue("ShowNew", panel.ShowNew, alnevan.galnelio.common.BooleanType.Default);
            panelXml.SetValue("ShowDelete", panel.ShowDelete, alnevan.galnelio.common.BooleanType.Default);
            panelXml.SetValue("ShowDeleteConfirmation", panel.ShowDeleteConfirmation, alnevan.galnelio.common.BooleanType.True);
            panelXml.SetValue("ActionsRef", panel.ActionsRef);

            panelXml.SetValue("Name", panel.Name);
            panelXml.SetValue("Title", panel.Title);
        }

        public object BooleanType { get; set; }
    }
}
