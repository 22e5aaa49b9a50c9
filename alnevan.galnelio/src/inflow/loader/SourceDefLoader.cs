/*
 * Reads and writes a SourceDef, a name and a list of attribute definitions, as XML. Element names
 * come from the nested Xml constants. Each attribute becomes an Attribute element with Name,
 * DataType and IsRequired values inside one Attributes element. Reading appends to the SourceDef's
 * existing attribute list, and writing leaves out the Attributes element when there are no
 * attributes.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class SourceDefLoader : LoaderBase<SourceDef>
    {
        /// <summary>
        /// Element names used by the constructor and by both overrides, so reading and writing stay
        /// in step.
        /// </summary>
        public static class Xml
        {
            public const string SourceDef = "SourceDef";
            public const string SourceDefs = "SourceDefs";
            public const string Name = "Name";
            public const string Attributes = "Attributes";
            public const string Attribute = "Attribute";
            public const string LineageAttributes = "LineageAttributes";
            public const string LineageAttribute = "LineageAttribute";
            public const string DataType = "DataType";
            public const string IsRequired = "IsRequired";
            public const string Type = "Type";
        }

        public SourceDefLoader()
            : base(Xml.SourceDef, Xml.SourceDefs)
        {
        }

        protected override void createFromXml(XElement sourceDefXml, SourceDef sourceDef)
        {
            sourceDef.Name = sourceDefXml.GetString(Xml.Name);
            var attributesXml = sourceDefXml.Element(Xml.Attributes);
            // A missing Attributes element leaves the attribute list untouched.
            if (attributesXml != null)
            {
                foreach (var attributeXml in attributesXml.Elements(Xml.Attribute))
                {
                    // EntityAttributeDataType.Default is passed as the fallback for DataType.
                    var attribute = new SourceDefAttribute
                    {
                        Name = attributeXml.GetString(Xml.Name),
                        DataType = attributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.Default),
                        IsRequired = attributeXml.GetBool(Xml.IsRequired)
                    };
                    // Appends, so the passed SourceDef must already have a non-null Attributes
                    // list.
                    sourceDef.Attributes.Add(attribute);
                }
            }
        }

        protected override void createXml(SourceDef sourceDef, XElement sourceDefXml)
        {
            sourceDefXml.SetValue(Xml.Name, sourceDef.Name);

            // No Attributes element is written for a null or empty list, and reading such XML adds
            // nothing.
            if (sourceDef.Attributes != null && sourceDef.Attributes.Count > 0)
            {
                var attributesXml = new XElement(Xml.Attributes);
                foreach (var attribute in sourceDef.Attributes)
                {
                    var attributeXml = new XElement(Xml.Attribute);
                    attributeXml.SetValue(Xml.Name, attribute.Name);
                    // Each value is written with its default alongside:
                    // EntityAttributeDataType.Default for DataType and false for IsRequired.
                    attributeXml.SetValue(Xml.DataType, attribute.DataType, EntityAttributeDataType.Default);
                    attributeXml.SetValue(Xml.IsRequired, attribute.IsRequired, false);
                    attributesXml.Add(attributeXml);
                }
                sourceDefXml.Add(attributesXml);
            }
        }
    }
}
