/*
 * Reads and writes the reference linking settings of an entity flow: an optional source entity
 * key, four flags and an initiating document view name. The SourceKey element goes through
 * EntityKeyLoader, and the other values are read and written by name. The singular and plural
 * loader names are the same.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowReferenceSettingsLoader : LoaderBase<EntityFlowReferenceSettings>
    {
        public EntityFlowReferenceSettingsLoader() : base("EntityFlowReferenceSettings", "EntityFlowReferenceSettings") { }
        protected override void createFromXml(XElement entityFlowReferenceSettingsXml, EntityFlowReferenceSettings entityFlowReferenceSettings)
        {
            var sourceKeyElement = entityFlowReferenceSettingsXml.Element("SourceKey");
            if (sourceKeyElement != null)
            {
                entityFlowReferenceSettings.SourceKey = new EntityKeyLoader().CreateFromXml(sourceKeyElement);
            }

            // The first two flags pass false explicitly as the read default, while the two Include
            // flags use GetBool's one-argument form. Each name, including the
            // SupressReferenceLinking spelling, must match on read and write, or the value is lost
            // on a round trip.
            entityFlowReferenceSettings.SupressReferenceLinking = entityFlowReferenceSettingsXml.GetBool("SupressReferenceLinking", false);
            entityFlowReferenceSettings.UseParentAsInitiatingDocument = entityFlowReferenceSettingsXml.GetBool("UseParentAsInitiatingDocument", false);
            entityFlowReferenceSettings.InitiatingDocumentViewName = entityFlowReferenceSettingsXml.GetString("InitiatingDocumentViewName");
            entityFlowReferenceSettings.IncludeInitiatingReference = entityFlowReferenceSettingsXml.GetBool("IncludeInitiatingReference");
            entityFlowReferenceSettings.IncludeDestinationReference = entityFlowReferenceSettingsXml.GetBool("IncludeDestinationReference");
        }

        protected override void createXml(EntityFlowReferenceSettings entityFlowReferenceSettings, XElement entityFlowReferenceSettingsXml)
        {
            entityFlowReferenceSettingsXml.Add(new EntityKeyLoader().CreateXml(entityFlowReferenceSettings.SourceKey, "SourceKey"));
            entityFlowReferenceSettingsXml.SetValue("SupressReferenceLinking", entityFlowReferenceSettings.SupressReferenceLinking, false);
            entityFlowReferenceSettingsXml.SetValue("UseParentAsInitiatingDocument", entityFlowReferenceSettings.UseParentAsInitiatingDocument, false);
            entityFlowReferenceSettingsXml.SetValue("InitiatingDocumentViewName", entityFlowReferenceSettings.InitiatingDocumentViewName, null);
            entityFlowReferenceSettingsXml.SetValue("IncludeInitiatingReference", entityFlowReferenceSettings.IncludeInitiatingReference, false);
            entityFlowReferenceSettingsXml.SetValue("IncludeDestinationReference", entityFlowReferenceSettings.IncludeDestinationReference, false);
        }
    }
}
