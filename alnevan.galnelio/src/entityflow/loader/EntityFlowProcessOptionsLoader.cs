/*
 * Reads and writes the options for an entity flow process: a list of entity flows, application
 * infos, a partition id and a references entity. Flows go through EntityFlowLoader, app infos
 * through AppInfoLoader built with the session, and references through EntityLoader built without
 * one. The lists and references are optional on read and written only when they are present and
 * non-empty, while the partition id is always passed to SetValue.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entityflow.loader;

namespace alnevan.galnelio.entityflow.loader
{
    public class EntityFlowProcessOptionsLoader : LoaderBase<EntityFlowProcessOptions>
    {

        public EntityFlowProcessOptionsLoader() : base("EntityFlowProcessOptions", "EntityFlowProcessOptions") { }

        protected override void createFromXml(XElement appResourceXml, EntityFlowProcessOptions appResource)
        {
            var entityFlowsElement = appResourceXml.Element("EntityFlows");
            if (entityFlowsElement != null)
            {
                var entityFlowLoader = new EntityFlowLoader();
                // Only direct EntityFlow children of EntityFlows are read, and each one is
                // appended to the options' existing EntityFlows list rather than replacing it.
                foreach (var entityFlowElement in entityFlowsElement.Elements("EntityFlow"))
                {
                    appResource.EntityFlows.Add(entityFlowLoader.CreateFromXml(entityFlowElement));
                }

            }

            var appInfosElement = appResourceXml.Element("AppInfos");
            if (appInfosElement != null)
            {
                var appInfoLoader = new AppInfoLoader(Session);
                var appInfos = appInfoLoader.CreateListFromXml(appInfosElement);
                // A null result leaves AppInfos as it was; otherwise AppInfos is replaced with a
                // copied list.
                if (appInfos != null)
                {
                    appResource.AppInfos = appInfos.ToList();
                }
            }

            appResource.EntityPartitionId = appResourceXml.GetLong("EntityPartitionId");

            var referenceElement = appResourceXml.Element("References");
            if (referenceElement != null)
            {
                var entityLoader = new EntityLoader(null);
                appResource.References = entityLoader.CreateFromXml(referenceElement);
            }
        }

        protected override void createXml(EntityFlowProcessOptions appResource, XElement appResourceXml)
        {
            // An empty flow list writes no EntityFlows element. Each flow's CreateXml is called
            // without a name, and the reader only finds flows whose element is named EntityFlow.
            if (appResource.EntityFlows.Count > 0)
            {
                var entityFlowLoader = new EntityFlowLoader();
                var entityFlowsElement = new XElement("EntityFlows");
                foreach (var entityFlow in appResource.EntityFlows)
                {
                    entityFlowsElement.Add(entityFlowLoader.CreateXml(entityFlow));
                }

                appResourceXml.Add(entityFlowsElement);
            }

            if (appResource.AppInfos != null && appResource.AppInfos.Any())
            {
                var appInfosElement = new AppInfoLoader(Session).CreateListXml(appResource.AppInfos);
                appResourceXml.Add(appInfosElement);
            }

            appResourceXml.SetValue("EntityPartitionId", appResource.EntityPartitionId, 0);

            if (appResource.References != null)
            {
                // Written as the References element itself, the form createFromXml reads.
                var referenceElement = new EntityLoader(null).CreateXml(appResource.References, "References");
                appResourceXml.Add(referenceElement);
            }
        }

    }
}
