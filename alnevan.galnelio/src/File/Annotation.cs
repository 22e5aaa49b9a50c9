using System;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Used for deserialization of Annotation meta data.
    /// As this metadata is persisted on disk in the multifilestore root directory (should be no longer than 260 characters). 
    /// If this object is serialized with json, we get roughly a 488.6% expansion.
    /// Therefore, we short cut the serialization by only storing key attributes of the annotation data.
    /// </summary>
    public class Annotation
    {
        private String _id;
        private String _page;
        private String _creationDateString;
        private String _modifiedDateString;
        private String _author;

        public Annotation() { }

        /// <summary>
        /// Copies every field.
        /// </summary>
        public Annotation(Annotation annotation)
        {
            Id = annotation.Id;
            Page = annotation.Page;
            CreationDateString = annotation.CreationDateString;
            ModifiedDateString = annotation.ModifiedDateString;
            Author = annotation.Author;
        }

        public String Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String Page
        {
            get { return _page; }
            set { _page = value; }
        }
        public String CreationDateString
        {
            get { return _creationDateString; }
            set { _creationDateString = value; }
        }
        public String ModifiedDateString
        {
            get { return _modifiedDateString; }
            set { _modifiedDateString = value; }
        }
        public String Author
        {
            get { return _author; }
            set { _author = value; }
        }
    }
}
