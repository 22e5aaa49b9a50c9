/*
 * Maps an EntityDefDependency to and from XML through its single EntityDefName value;
 * DataSourceLoader uses the list methods inherited from LoaderBase on it.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    public class EntityDefDependencyLoader : LoaderBase<EntityDefDependency>
    {
        public EntityDefDependencyLoader()
            : base("EntityDefDependency", "EntityDefDependencies")
        {
        }

        protected override void createFromXml(XElement entityDefDependencyXml, EntityDefDependency entityDefDependency)
        {
            entityDefDependency.EntityDefName = entityDefDependencyXml.GetString("EntityDefName");
        }

        protected override void createXml(EntityDefDependency entityDefDependency, XElement entityDefDependencyXml)
        {
            entityDefDependencyXml.SetValue("EntityDefName", entityDefDependency.EntityDefName);
        }

        /// <summary>
        /// Constants that repeat the element names used as literals in the constructor and the
        /// field mapping; changing one without the other puts them out of step.
        /// </summary>
        public static class Xml
        {
            public const string EntityDefDependencies = "EntityDefDependencies";
            public const string EntityDefDependency = "EntityDefDependency";
            public const string EntityDefName = "EntityDefName";
        }
    }
}
