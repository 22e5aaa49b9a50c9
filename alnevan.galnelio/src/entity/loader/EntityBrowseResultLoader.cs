/*
 * Serialises a browse result holding one optional entity. Both directions create a fresh
 * EntityLoader on the loader's Session and delegate the entity's XML to it. When the entity is
 * absent, nothing is read or written for it.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.loader
{
    public class EntityBrowseResultLoader : LoaderBase<EntityBrowseResult>
    {
        public EntityBrowseResultLoader(SessionInstance sessionInstance) : base("EntityBrowseResult", "EntityBrowseResults", sessionInstance)
        {
            
        }

        protected override void createFromXml(XElement entityBrowseResultXml, EntityBrowseResult entityBrowseResult)
        {
            var entityXml = entityBrowseResultXml.Element("Entity");
            // With no Entity child, the result's Entity is left as it was rather than causing a
            // failure.
            if (entityXml != null)
            {
                var entityLoader = new EntityLoader(Session);
                entityBrowseResult.Entity = entityLoader.CreateFromXml(entityXml);
            }
        }

        protected override void createXml(EntityBrowseResult entityBrowseResult, XElement entityBrowseResultXml)
        {
            // A null Entity adds no child element.
            if (entityBrowseResult.Entity != null)
            {
                var entityLoader = new EntityLoader(Session);
                entityBrowseResultXml.Add(entityLoader.CreateXml(entityBrowseResult.Entity));
            }
        }
    }
}
