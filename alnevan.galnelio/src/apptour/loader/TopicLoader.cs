/*
 * Maps Topic objects to and from XML and hands each nested section to a SectionLoader. Reading
 * fills the name and label, then appends a section for every "Section" child of an optional
 * "Sections" element. Writing does the reverse and emits "Sections" only when there is at least
 * one section.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.apptour;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.apptour.loader
{
    public class TopicLoader : AppResourceLoaderBase<Topic>
    {
        public TopicLoader() : base("Topic", "Topics") { }

        protected override void createFromXml(XElement topicXml, Topic topic)
        {
            base.createFromXml(topicXml, topic);
            topic.Name = topicXml.GetString("Name");
            topic.Label = topicXml.GetString("Label");

            // A topic with no "Sections" element keeps whatever list it already has.
            if (topicXml.Element("Sections") != null)
            {
                XElement sectionsXml = topicXml.Element("Sections");
                SectionLoader sectionLoader = new SectionLoader();

                foreach (XElement sectionXml in sectionsXml.Elements("Section"))
                {
                    // Appends to topic.Sections, so the list must already exist, as it does for a
                    // Topic made by its parameterless constructor.
                    topic.Sections.Add(sectionLoader.CreateFromXml(sectionXml));
                }
            }
        }

        protected override void createXml(Topic topic, XElement topicXml)
        {
            base.createXml(topic, topicXml);
            topicXml.SetValue("Name", topic.Name);
            topicXml.SetValue("Label", topic.Label);

            // A null or empty list writes no "Sections" element at all, and reading that XML back
            // adds no sections.
            if (topic.Sections != null && topic.Sections.Count > 0)
            {
                XElement sectionsXml = new XElement("Sections");
                SectionLoader sectionLoader = new SectionLoader();

                foreach (Section section in topic.Sections)
                {
                    sectionsXml.Add(sectionLoader.CreateXml(section));
                }

                topicXml.Add(sectionsXml);
            }
        }
    }
}
