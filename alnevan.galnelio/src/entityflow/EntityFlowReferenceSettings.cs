/*
 * Settings for how references are handled in an entity flow, loaded through
 * EntityFlowReferenceSettingsLoader: a source key, an initiating document view name and three
 * flags. SupressReferenceLinking holds no state of its own. It is a combined view over the two
 * Include flags: reading it combines them, and writing it sets both.
 */
using System.Xml.Serialization;


using alnevan.galnelio.entity;
using alnevan.galnelio.app;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.hub;

namespace alnevan.galnelio.entityflow
{
    [Loader(typeof(EntityFlowReferenceSettingsLoader))]
    public class EntityFlowReferenceSettings
    {
        #region Members
        private EntityKey _sourceKey;
        private bool _useParentAsInitiatingDocument;
        private string _initiatingDocumentViewName;
        private bool _includeInitiatingReference;
        private bool _includeDestinationReference;
        #endregion

        #region Properties
        public EntityKey SourceKey
        {
            get { return _sourceKey; }
            set { _sourceKey = value; }
        }

        /// <summary>
        /// Getter is true only when both Include flags are true; for example, initiating true and
        /// destination false reads false. The setter writes the same value to both flags, so
        /// setting true makes both true.
        /// </summary>
        public bool SupressReferenceLinking
        {
            get { return (_includeInitiatingReference && _includeDestinationReference); }
            set { _includeInitiatingReference = value; _includeDestinationReference = value; }
        }

        public bool UseParentAsInitiatingDocument
        {
            get { return _useParentAsInitiatingDocument; }
            set { _useParentAsInitiatingDocument = value; }
        }

        public string InitiatingDocumentViewName
        {
            get { return _initiatingDocumentViewName; }
            set { _initiatingDocumentViewName = value; }
        }

        public bool IncludeInitiatingReference
        {
            get { return _includeInitiatingReference; }
            set { _includeInitiatingReference = value; }
        }

        public bool IncludeDestinationReference
        {
            get { return _includeDestinationReference; }
            set { _includeDestinationReference = value; }
        }
        #endregion
        /// <summary>
        /// SourceKey starts as a new EntityKey, so it is not null after default construction; the
        /// flags start false and the view name null.
        /// </summary>
        public EntityFlowReferenceSettings()
        {
            this.SourceKey = new EntityKey();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="entityFlowReferenceSettings">Original settings to copy</param>
        public EntityFlowReferenceSettings(EntityFlowReferenceSettings entityFlowReferenceSettings)
        {
            // Builds a new EntityKey from the source's key, so the two settings do not share the
            // key object.
            this.SourceKey = new EntityKey(entityFlowReferenceSettings.SourceKey);
            // Writes both Include flags from the combined value, but the two Include assignments
            // below overwrite them. For example, a source with true and false reads false here and
            // sets both false, then true and false are restored.
            this.SupressReferenceLinking = entityFlowReferenceSettings.SupressReferenceLinking;
            this.UseParentAsInitiatingDocument = entityFlowReferenceSettings.UseParentAsInitiatingDocument;
            this.InitiatingDocumentViewName = entityFlowReferenceSettings.InitiatingDocumentViewName;
            this.IncludeInitiatingReference = entityFlowReferenceSettings.IncludeInitiatingReference;
            this.IncludeDestinationReference = entityFlowReferenceSettings.IncludeDestinationReference;
        }
    }
}
