/*
 * Maps Section objects to and from XML, with "Section" and "Sections" given to the base loader as
 * the element and list names. Each override first lets the base class handle the shared resource
 * fields, then reads or writes the six string values under keys that match the property names.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.apptour;
using alnevan.galnelio.utility;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.apptour.loader
{
    public class SectionLoader : AppResourceLoaderBase<Section>
    {
        public SectionLoader() : base("Section", "Sections") { }

        protected override void createFromXml(XElement sectionXml, Section section)
        {
            // Base fields are filled first, then the section-specific values are read on top of
            // them.
            base.createFromXml(sectionXml, section);
            section.AppName = sectionXml.GetString("AppName");
            section.Label = sectionXml.GetString("Label");
            section.VideoLink = sectionXml.GetString("VideoLink");
            section.Overview = sectionXml.GetString("Overview");
            section.Instructions = sectionXml.GetString("Instructions");
            section.ImageSourceUri = sectionXml.GetString("ImageSourceUri");
        }

        protected override void createXml(Section section, XElement sectionXml)
        {
            // Writing follows the same order and keys as reading, so a section written here reads
            // back through createFromXml with the same values.
            base.createXml(section, sectionXml);
            sectionXml.SetValue("AppName", section.AppName);
            sectionXml.SetValue("Label", section.Label);
            sectionXml.SetValue("VideoLink", section.VideoLink);
            sectionXml.SetValue("Overview", section.Overview);
            sectionXml.SetValue("Instructions", section.Instructions);
            sectionXml.SetValue("ImageSourceUri", section.ImageSourceUri);
        }
    }
}
