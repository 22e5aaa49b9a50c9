/*
 * An app tour topic made of a label and an ordered list of sections, with a copy constructor that
 * copies each section instead of sharing them.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.apptour
{
    [Loader(typeof(alnevan.galnelio.apptour.loader.TopicLoader))]
    public class Topic : AppResourceBase
    {
        private string _label;
        private List<Section> _sections;

        public Topic()
        {
            // The parameterless constructor creates an empty list so that TopicLoader can append
            // sections directly.
            Sections = new List<Section>();
        }

        public Topic(Topic topic)
            : base(topic)
        {
            Name = topic.Name;
            Label = topic.Label;

            // A source whose list is null or empty leaves Sections null in the copy. A Topic made
            // by the parameterless constructor instead starts with an empty list.
            if (topic.Sections != null && topic.Sections.Count > 0)
            {
                Sections = new List<Section>();

                foreach (Section section in topic.Sections)
                {
                    Sections.Add(new Section(section));
                }
            }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public List<Section> Sections
        {
            get { return _sections; }
            set { _sections = value; }
        }
    }
}
