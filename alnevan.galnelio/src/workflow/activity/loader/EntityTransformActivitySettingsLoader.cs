/*
 * Maps entity-transform activity settings to and from XML: a transform name, three flags and an
 * optional When block of conditions. The flags carry explicit values on both sides. Writing passes
 * false for IgnoreSource and true for SyncFormData and UpdateEntityHistory. Reading passes true
 * for the latter two and no default for IgnoreSource. Conditions are delegated to
 * ConditionalLoader and are written only when there is at least one.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class EntityTransformActivitySettingsLoader : LoaderBase<EntityTransformActivitySettings>
    {
        public EntityTransformActivitySettingsLoader()
            : base("EntityTransformSettings", "EntityTransformSettings")
        {
        }

        protected override void createFromXml(XElement entityTransformActivitySettingsXml, EntityTransformActivitySettings entityTransformActivitySettings)
        {
            entityTransformActivitySettings.EntityTransformName = entityTransformActivitySettingsXml.GetString("EntityTransformName");
            entityTransformActivitySettings.IgnoreSource = entityTransformActivitySettingsXml.GetBool("IgnoreSource");
            // The second argument, true, is the value used when SyncFormData is not in the XML, so
            // XML without it turns syncing on.
            entityTransformActivitySettings.SyncFormData = entityTransformActivitySettingsXml.GetBool("SyncFormData", true);
            entityTransformActivitySettings.UpdateEntityHistory = entityTransformActivitySettingsXml.GetBool("UpdateEntityHistory", true);

            // The loader is created even when no When element exists; it is used only if one is
            // found, and otherwise Conditions keeps its prior value.
            var conditionalLoader = new ConditionalLoader();
            var activityConditionsXml = entityTransformActivitySettingsXml.Element("When");
            if (activityConditionsXml != null)
            {
                entityTransformActivitySettings.Conditions = conditionalLoader.CreateListFromXml(activityConditionsXml);
            }
        }

        protected override void createXml(EntityTransformActivitySettings entityTransformActivitySettings, XElement entityTransformActivitySettingsXml)
        {
            entityTransformActivitySettingsXml.SetValue("EntityTransformName", entityTransformActivitySettings.EntityTransformName);
            // The third arguments repeat the read-side defaults (false here, true for the next two
            // flags), keeping writer and reader agreed on each flag's default.
            entityTransformActivitySettingsXml.SetValue("IgnoreSource", entityTransformActivitySettings.IgnoreSource, false);
            entityTransformActivitySettingsXml.SetValue("SyncFormData", entityTransformActivitySettings.SyncFormData, true);
            entityTransformActivitySettingsXml.SetValue("UpdateEntityHistory", entityTransformActivitySettings.UpdateEntityHistory, true);

            // Null and empty condition lists are both skipped, so no empty When element is written
            // for them.
            if (entityTransformActivitySettings.Conditions != null && entityTransformActivitySettings.Conditions.Any())
            {
                var conditionLoader = new ConditionalLoader();
                var when = conditionLoader.CreateXmlFromList(entityTransformActivitySettings.Conditions, "When");
                entityTransformActivitySettingsXml.Add(when);
            }
        }
    }
}
