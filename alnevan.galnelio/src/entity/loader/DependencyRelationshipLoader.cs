/*
 * Maps a DependencyRelationship's DependentPath and DependencyProviderPath to and from XML
 * attributes through the LoaderBase hooks. The parameterless constructor uses
 * DependencyRelationship and DependencyRelationships as element names. The other constructor
 * applies the same mapping under element names the caller chooses. Both hooks return without
 * effect when handed a null relationship, so no attributes are read or written for it.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class DependencyRelationshipLoader : LoaderBase<DependencyRelationship>
    {
        public DependencyRelationshipLoader()
            : base("DependencyRelationship", "DependencyRelationships")
        {
            
        }

        /// <summary>
        /// Lets the same path mapping run under other singular and plural element names.
        /// </summary>
        public DependencyRelationshipLoader(string singularXmlName, string pluralXmlName)
            : base(singularXmlName, pluralXmlName)
        {

        }

        protected override void createFromXml(XElement dependencyRelationshipXml, DependencyRelationship dependencyRelationship)
        {
            if (dependencyRelationship == null)
                return;

            // Both paths are read as plain strings; no check is made that they are present or
            // related.
            dependencyRelationship.DependentPath = dependencyRelationshipXml.GetString("DependentPath");
            dependencyRelationship.DependencyProviderPath = dependencyRelationshipXml.GetString("DependencyProviderPath");

        }

        protected override void createXml(DependencyRelationship dependencyRelationship, XElement dependencyRelationshipXml)
        {
            if (dependencyRelationship == null)
                return;

            dependencyRelationshipXml.SetValue("DependentPath", dependencyRelationship.DependentPath);
            dependencyRelationshipXml.SetValue("DependencyProviderPath", dependencyRelationship.DependencyProviderPath);

        }
    }
}
