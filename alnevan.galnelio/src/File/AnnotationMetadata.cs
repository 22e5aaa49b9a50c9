using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Annotations metadata stored persisting with the annotations zip file
    /// </summary>
    public class AnnotationMetadata
    {
        /// <summary>
        /// Annotations and removed annotations are both keyed by string and are never null; only
        /// their contents change.
        /// </summary>
        private DateTime _timeStamp;
        private Dictionary<String, Annotation> _annotations;
        private Dictionary<String, Annotation> _removedAnnotations;

        public AnnotationMetadata()
        {
            _annotations = new Dictionary<string, Annotation>();
            _removedAnnotations = new Dictionary<string, Annotation>();
        }

        /// <summary>
        /// Makes new Annotation objects, so editing the copy does not touch the source.
        /// </summary>
        public AnnotationMetadata(AnnotationMetadata annotationMetadata)
            : this()
        {
            this.TimeStamp = annotationMetadata.TimeStamp;
            if (annotationMetadata.Annotations != null)
            {
                foreach (KeyValuePair<string, Annotation> annotation in annotationMetadata.Annotations)
                {
                    var annotationCopy = new Annotation(annotation.Value);
                    // Add throws on a duplicate key, but the source dictionary's keys are already
                    // unique.
                    this.Annotations.Add(annotation.Key, annotationCopy);
                }

                foreach (KeyValuePair<string, Annotation> annotation in annotationMetadata.RemovedAnnotations)
                {
                    var annotationCopy = new Annotation(annotation.Value);
                    this.RemovedAnnotations.Add(annotation.Key, annotationCopy);
                }
            }
        }

        /// <summary>
        /// Timestamp is the offline time when the file was checked
        /// out. When the file is checked back in, the timestamp stored
        /// in annotation metadata is compared against the latest 
        /// fileitem (update meta data). When a priorVersion is found, the
        /// timestamps should be equal and annotations are copied to 
        /// that priorVersion. If the file has been previously checked-out and 
        /// one or more check-ins have occurred, then all annotations 
        /// are updated in memory and are copied to other prior versions 
        /// having the last offline time equal to the timestamp stored. 
        /// All annotations are then purged, and the last offline time is set 
        /// to DateTime.MinValue
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// There is no setter; change the contents of the returned dictionary instead.
        /// </summary>
        public Dictionary<String, Annotation> Annotations
        {
            get { return _annotations; }
        }

        public Dictionary<String, Annotation> RemovedAnnotations
        {
            get { return _removedAnnotations; }
        }
    
    }
}
