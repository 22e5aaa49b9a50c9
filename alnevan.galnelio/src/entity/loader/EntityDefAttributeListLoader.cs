/*
 * Reads and writes a list of attribute definitions by looping over the direct Attribute children
 * and delegating each one to an EntityDefAttributeLoader. That loader is held in a static field,
 * so every instance of this loader shares it. The names passed to the base match the Attributes
 * and AttributesList constants of the nested Xml class.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity.loader
{
    public class EntityDefAttributeListLoader : LoaderBase<EntityDefAttributeList>
    {
        private static EntityDefAttributeLoader _entityDefAttributeLoader;

        static EntityDefAttributeListLoader()
        {
            _entityDefAttributeLoader = new EntityDefAttributeLoader();
        }

        public EntityDefAttributeListLoader() : base("Attributes", "AttributesList")
        {
            
        }

    	protected override void createFromXml(XElement attributesXml, EntityDefAttributeList attributes)
    	{
    		// Only direct children named Attribute are read; other children are ignored, and
    		// entries are added in document order.
    		foreach (var attributeXml in attributesXml.Elements("Attribute"))
    		{
    			var attributeDef = _entityDefAttributeLoader.CreateFromXml(attributeXml);
                attributes.Add(attributeDef);
    		}
    	}

    	protected override void createXml(EntityDefAttributeList attributes, XElement attributesXml)
    	{
    		foreach (var attributeDef in attributes)
    		{
    			var attributeXml = _entityDefAttributeLoader.CreateXml(attributeDef);
    			attributesXml.Add(attributeXml);
    		}
    	}

    	public static class Xml
		{
			public const string Attribute = "Attribute";
			public const string Attributes = "Attributes";
			public const string AttributesList = "AttributesList";
		}
    }
}
