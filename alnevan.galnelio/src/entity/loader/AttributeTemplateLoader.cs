/*
 * Reads and writes an AttributeTemplate as XML through the LoaderBase hooks, using
 * AttributeTemplate and AttributeTemplates as element names. The template's name is a plain value.
 * Its attribute definitions go through the EntityDefAttributeLoader that the constructor creates.
 * Reading takes each Attribute element under Attributes; writing adds that list only when it holds
 * at least one definition.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class AttributeTemplateLoader : LoaderBase<AttributeTemplate>
    {
        protected EntityDefAttributeLoader _entityDefAttributeLoader;
        
        public AttributeTemplateLoader()
            : base("AttributeTemplate", "AttributeTemplates")
        {
            _entityDefAttributeLoader = new EntityDefAttributeLoader();
        }

        protected override void createFromXml(XElement attributeTemplateXml, AttributeTemplate attributeTemplate)
        {
            attributeTemplate.Name = attributeTemplateXml.GetString("Name");

            XElement attributes = attributeTemplateXml.Element("Attributes");
            // A template without an Attributes element reads without error and leaves the list as
            // constructed.
            if (attributes != null)
            {
                foreach (XElement attributeXml in attributes.Elements("Attribute"))
                {
                    // Definitions are appended in document order to the template's existing
                    // Attributes list.
                    attributeTemplate.Attributes.Add(_entityDefAttributeLoader.CreateFromXml(attributeXml));
                }
            }
        }

        protected override void createXml(AttributeTemplate attributeTemplate, XElement attributeTemplateXml)
        {
            attributeTemplateXml.SetValue("Name", attributeTemplate.Name);
            
            // A null or empty list writes no Attributes element at all.
            if (attributeTemplate.Attributes != null && attributeTemplate.Attributes.Count > 0)
            {
                attributeTemplateXml.Add(_entityDefAttributeLoader.CreateListXml(attributeTemplate.Attributes));
            }
        }

    }
}
