/*
 * Reads Conditional trees from XML and writes them back, one element per node. The element's local
 * name is the node type. Group nodes (And, Or, Parentheses) hold their children as child elements,
 * while a leaf holds one operator element whose name is the operator and whose text is the
 * XML-encoded Value. Optional HostScript and PlatformScript children are handled by one
 * ScriptSettingsLoader, shared by every instance through a static field. CreateXml adds the
 * operator element before the script elements, so CreateFromXml finds it as the first child.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.condition.loader
{
    public class ConditionalLoader
    {
        static ScriptSettingsLoader _scriptSettingsLoader;

        /// <summary>
        /// The shared loader is built once, before the class is first used.
        /// </summary>
        static ConditionalLoader()
        {
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        /// <summary>
        /// Creates a Conditional from an XML parent element.
        /// </summary>
        /// <param name="conditionalXml">The conditional XML.</param>
        /// <returns></returns>
        public Conditional CreateFromXml(XElement conditionalXml)
        {
            Conditional conditional = new Conditional();
            // Type comes from the element's own local name with Attribute passed as the fallback.
            // Name, ComparisonType and the date settings are read with GetString and parsed with
            // their Default values as fallbacks.
            conditional.Type = EnumHelper<ConditionalType>.Parse(conditionalXml.Name.LocalName, ConditionalType.Attribute);
            conditional.Name = conditionalXml.GetString("Name");
            conditional.ComparisonType = EnumHelper<ComparisonType>.Parse(conditionalXml.GetString("ComparisonType"), ComparisonType.Default);
            conditional.DateType = EnumHelper<DateType>.Parse(conditionalXml.GetString("DateType"), DateType.Default);
            conditional.DateOffsetType = EnumHelper<DateOffsetType>.Parse(conditionalXml.GetString("DateOffsetType"), DateOffsetType.Default);
            if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.Or || conditional.Type == ConditionalType.Parentheses)
            {
                // Every child except the script elements becomes a nested Conditional, recursively
                // and in document order.
                foreach (XElement subConditionalXml in conditionalXml.Elements().Where(e => e.Name != "HostScript" && e.Name != "PlatformScript"))
                {
                    conditional.Conditionals.Add(CreateFromXml(subConditionalXml));
                }
            }
            else
            {
                conditional.Target = conditionalXml.GetString("Target");
                // First throws InvalidOperationException when a leaf element has no children. If
                // the first child is a script element, the operator is taken from the next child;
                // when there is none, Operator, Parameter and Value are not set from the XML.
                XElement operatorXml = conditionalXml.Elements().First();

                if (operatorXml.Name == "HostScript" || operatorXml.Name == "PlatformScript")
                    operatorXml = conditionalXml.Elements().Skip(1).FirstOrDefault();

                if (operatorXml != null)
                {
                    // Operator is parsed with Equals as the fallback, Parameter defaults to an
                    // empty string, and Value is set only from non-empty text, after XML decoding.
                    conditional.Operator = EnumHelper<OperatorType>.Parse(operatorXml.Name.LocalName, OperatorType.Equals);
                    conditional.Parameter = operatorXml.GetString("Parameter", string.Empty);
                    if (!string.IsNullOrEmpty(operatorXml.Value))
                    {
                        conditional.Value = StringHelper.XmlDecode(operatorXml.Value);
                    }
                }
            }
            // DataType, HostScript and PlatformScript are read for every node type, groups
            // included.
            conditional.DataType = conditionalXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
            conditional.HostScript = _scriptSettingsLoader.CreateFromParentXml(conditionalXml, "HostScript");
            conditional.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(conditionalXml, "PlatformScript");
            return conditional;
        }

        /// <summary>
        /// Creates a conditional XML element from a conditional.
        /// </summary>
        /// <param name="conditional">The conditional.</param>
        /// <returns></returns>
        public XElement CreateXml(Conditional conditional)
        {
            // The node type becomes the element name, so CreateFromXml can map it back.
            XElement conditionalXml = new XElement(conditional.Type.ToString());
            conditionalXml.SetValue("Name", conditional.Name, null);
            conditionalXml.SetValue("ComparisonType", conditional.ComparisonType);
            conditionalXml.SetValue("DateType", conditional.DateType);
            conditionalXml.SetValue("DateOffsetType", conditional.DateOffsetType);
            if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.Or || conditional.Type == ConditionalType.Parentheses)
            {
                foreach (Conditional subConditional in conditional.Conditionals)
                {
                    conditionalXml.Add(CreateXml(subConditional));
                }
            }
            else
            {
                conditionalXml.SetValue("Target", conditional.Target, null);
                XElement operatorXml = new XElement(conditional.Operator.ToString());
                operatorXml.SetValue("Parameter", conditional.Parameter, null);
                // Value is written only when it is non-empty and differs from Parameter, so a
                // Value equal to Parameter is not stored and loading does not restore it from the
                // text.
                if (!string.IsNullOrEmpty(conditional.Value) && conditional.Parameter != conditional.Value)
                    operatorXml.Value = StringHelper.XmlEncode(conditional.Value);
                conditionalXml.Add(operatorXml);
                // DataType is written only for leaves, while reading accepts it on any node.
                conditionalXml.SetValue("DataType", conditional.DataType, EntityAttributeDataType.Default);
            }
            _scriptSettingsLoader.CreateInParentXml(conditionalXml, "HostScript", conditional.HostScript);
            _scriptSettingsLoader.CreateInParentXml(conditionalXml, "PlatformScript", conditional.PlatformScript);
            return conditionalXml;
        }

        /// <summary>
        /// Creates a list of Conditionals from the child elements of a parent XML element.
        /// </summary>
        /// <param name="parentXml">The parent XML.</param>
        /// <returns></returns>
        public List<Conditional> CreateListFromXml(XElement parentXml)
        {
            // Each child element of parentXml is parsed, in order, as one top-level Conditional.
            return parentXml.Elements().Select(CreateFromXml).ToList();
        }

        /// <summary>
        /// Creates a collection of Conditional XML elements wrapped in a parent XML element based on a list of Conditionals.
        /// </summary>
        /// <param name="conditionals">The Conditionals.</param>
        /// <param name="parentElementName">Name of the parent element.</param>
        /// <returns></returns>
        public XElement CreateXmlFromList(IEnumerable<Conditional> conditionals, string parentElementName)
        {
            // The parent element gets one child per conditional, in enumeration order.
            XElement parentXml = new XElement(parentElementName);
            foreach (Conditional conditional in conditionals)
            {
                parentXml.Add(CreateXml(conditional));
            }
            return parentXml;
        }
    }
}
