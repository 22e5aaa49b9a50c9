/*
 * Reads and writes annotation metadata: a timestamp plus two annotation lists, held under the
 * Annotations and RemovedAnnotations elements, with each item handled by one shared
 * AnnotationLoader. Reading fills the object's keyed collections by annotation Id. Writing emits
 * each list only when it has entries, so an empty collection and a null one produce the same XML.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.file.loader
{
    public class AnnotationMetadataLoader : LoaderBase<AnnotationMetadata>
    {
        /// <summary>
        /// Created once in the constructor and reused for both lists, with its default item name
        /// Annotation.
        /// </summary>
        private AnnotationLoader _annotationLoader;
        public AnnotationMetadataLoader()
            : base("AnnotationMetadata", "AnnotationMetadata")
        {
            _annotationLoader = new AnnotationLoader();
        }

        protected override void createFromXml(XElement annotationMetadataXml, AnnotationMetadata annotationMetadata)
        {
            annotationMetadata.TimeStamp = annotationMetadataXml.GetDateTime("TimeStamp");

            // A missing Annotations element is not an error; the collection is left as
            // constructed.
            var existingAnnotationsElement = annotationMetadataXml.Element("Annotations");

            if (existingAnnotationsElement != null)
            {
                var existingAnnotations = _annotationLoader.CreateListFromXml(existingAnnotationsElement, "Annotation");
                if (existingAnnotations != null && existingAnnotations.Any())
                {
                    foreach (var annotation in existingAnnotations)
                    {
                        // Each annotation is stored under its own Id, so two annotations that
                        // share an Id cannot both be kept.
                        annotationMetadata.Annotations.Add(annotation.Id, annotation);
                    }
                }
            }

            var removedAnnotationsElement = annotationMetadataXml.Element("RemovedAnnotations");

            if (removedAnnotationsElement != null)
            {
                var removedAnnotations = _annotationLoader.CreateListFromXml(removedAnnotationsElement, "Annotation");
                if (removedAnnotations != null && removedAnnotations.Any())
                {
                    var target = annotationMetadata.RemovedAnnotations ?? annotationMetadata.Annotations;
                    foreach (var removedAnnotation in removedAnnotations)
                    {
                        target.Add(removedAnnotation.Id, removedAnnotation);
                    }
                }
            }
        }

        protected override void createXml(AnnotationMetadata annotationMetadata, XElement annotationMetadataXml)
        {
            annotationMetadataXml.SetValue("TimeStamp", annotationMetadata.TimeStamp);

            if (annotationMetadata.Annotations != null && annotationMetadata.Annotations.Any())
            {
                // Only the Values are written, because reading rebuilds the keys from each
                // annotation's Id.
                var annotationsXml = _annotationLoader.CreateListXml(annotationMetadata.Annotations.Values, "Annotations", "Annotation");
                annotationMetadataXml.Add(annotationsXml);
            }

            if (annotationMetadata.RemovedAnnotations != null && annotationMetadata.RemovedAnnotations.Any())
            {
                var removedAnnotationsXml = _annotationLoader.CreateListXml(annotationMetadata.RemovedAnnotations.Values, "RemovedAnnotations", "Annotation");
                annotationMetadataXml.Add(removedAnnotationsXml);
            }
        }
    }
}
