/*
 * Maps an Annotation to and from XML by copying five child values one-to-one in both directions:
 * Id, Page, CreationDate, ModDate and Author.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.file.loader
{
    public class AnnotationLoader : LoaderBase<Annotation>
    {
        public AnnotationLoader()
            : base("Annotation", "Annotations")
        {

        }
        /// <summary>
        /// Lets a caller choose other element names for a single item and for the list.
        /// </summary>
        public AnnotationLoader(string singular, string plural)
            : base(singular, plural)
        {

        }

        /// <summary>
        /// Dates stay as the raw strings from the XML and are not parsed, so any format passes
        /// through unchanged; the key ModDate fills ModifiedDateString.
        /// </summary>
        protected override void createFromXml(XElement annotationXml, Annotation annotation)
        {
            annotation.Id = annotationXml.GetString("Id");
            annotation.Page = annotationXml.GetString("Page");
            annotation.CreationDateString = annotationXml.GetString("CreationDate");
            annotation.ModifiedDateString = annotationXml.GetString("ModDate");
            annotation.Author = annotationXml.GetString("Author");
        }
        protected override void createXml(Annotation annotation, XElement annotationXml)
        {
            annotationXml.SetValue("Id", annotation.Id);
            annotationXml.SetValue("Page", annotation.Page);
            annotationXml.SetValue("CreationDate", annotation.CreationDateString);
            annotationXml.SetValue("ModDate", annotation.ModifiedDateString);
            annotationXml.SetValue("Author", annotation.Author);
        }
    }
}
