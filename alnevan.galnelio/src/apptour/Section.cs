/*
 * An app tour section resource made of plain strings: app name, label, video link, overview text,
 * instructions and an image source URI. SectionLoader reads and writes these fields as XML, and
 * Topic uses the copy constructor to duplicate its sections.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.apptour
{
    [Loader(typeof(alnevan.galnelio.apptour.loader.SectionLoader))]
    public class Section : AppResourceBase
    {
        private string _appName;
        private string _label;
        private string _videoLink;
        private string _overview;
        private string _instructions;
        private string _imageSourceUri;

        public Section()
            : base()
        { }

        /// <summary>
        /// Copies every string field after the base copy. Strings are immutable, so the copy shares
        /// no mutable state with the source through these six fields.
        /// </summary>
        public Section(Section section)
            : base(section)
        {
            AppName = section.AppName;
            Label = section.Label;
            VideoLink = section.VideoLink;
            Overview = section.Overview;
            Instructions = section.Instructions;
            ImageSourceUri = section.ImageSourceUri;
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string VideoLink
        {
            get { return _videoLink; }
            set { _videoLink = value; }
        }

        public string Overview
        {
            get { return _overview; }
            set { _overview = value; }
        }

        public string Instructions
        {
            get { return _instructions; }
            set { _instructions = value; }
        }

        public string ImageSourceUri
        {
            get { return _imageSourceUri; }
            set { _imageSourceUri = value; }
        }
    }
}
