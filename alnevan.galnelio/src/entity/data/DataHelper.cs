using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data
{
    /// <summary>
    /// Converts attribute values to and from XML by data type. Entity and File values are an
    /// EntitySet written as a nested EntitySet element, Xml values are the first child of a Value
    /// element, and every other value is a Value attribute in invariant form (dates round-trip,
    /// with their kind).
    /// </summary>
    public class DataHelper
    {
        private const string ValueXmlName = "Value";

        public SessionInstance Session { get; private set; }

        public DataHelper(SessionInstance session)
        {
            Session = session;
        }

        /// <summary>
        /// The value held in the element for the data type; null when the element carries none or
        /// it cannot be read as that type.
        /// </summary>
        public object GetDataFromXml(EntityAttributeDataType dataType, XElement xml)
        {
            switch (dataType)
            {
                case EntityAttributeDataType.Entity:
                case EntityAttributeDataType.File:
                    var entitySetXml = xml.Element(EntityXml.EntitySet);
                    return entitySetXml == null ? null : new EntitySetLoader(Session).CreateFromXml(entitySetXml);
                case EntityAttributeDataType.Xml:
                    var valueXml = xml.Element(ValueXmlName);
                    if (valueXml != null)
                    {
                        var first = valueXml.Elements().FirstOrDefault();
                        return first == null ? null : new XElement(first);
                    }
                    break;
            }

            var attribute = xml.Attribute(ValueXmlName);
            if (attribute == null)
            {
                return null;
            }
            var text = attribute.Value;

            switch (dataType)
            {
                case EntityAttributeDataType.Boolean:
                    bool boolValue;
                    return bool.TryParse(text, out boolValue) ? boolValue : null;
                case EntityAttributeDataType.Integer:
                case EntityAttributeDataType.AutoNumber:
                    long longValue;
                    return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue) ? longValue : null;
                case EntityAttributeDataType.Number:
                case EntityAttributeDataType.Currency:
                case EntityAttributeDataType.Percentage:
                    decimal decimalValue;
                    return decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out decimalValue) ? decimalValue : null;
                case EntityAttributeDataType.Date:
                case EntityAttributeDataType.DateTime:
                case EntityAttributeDataType.Time:
                    DateTime dateValue;
                    return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dateValue) ? dateValue : null;
                case EntityAttributeDataType.Guid:
                    Guid guidValue;
                    return Guid.TryParse(text, out guidValue) ? guidValue : null;
                case EntityAttributeDataType.Xml:
                    return string.IsNullOrEmpty(text) ? null : XElement.Parse(text);
                default:
                    return text;
            }
        }

        /// <summary>
        /// Writes value into the element for the data type; a null value writes nothing.
        /// </summary>
        public void SetXmlFromData(EntityAttributeDataType dataType, object value, XElement xml)
        {
            if (value == null)
            {
                return;
            }

            if (value is EntitySet)
            {
                xml.Add(new EntitySetLoader(Session).CreateXml((EntitySet)value));
                return;
            }

            if (value is XElement)
            {
                xml.Add(new XElement(ValueXmlName, new XElement((XElement)value)));
                return;
            }

            string text;
            if (value is DateTime)
            {
                text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            else if (value is IFormattable)
            {
                text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            }
            else
            {
                text = value.ToString();
            }

            xml.SetAttributeValue(ValueXmlName, text);
        }

        /// <summary>
        /// A date value is empty when it is null, not a date, or DateTime.MinValue.
        /// </summary>
        public static bool IsDateValueEmpty(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value == DateTime.MinValue;
            }

            if (value is string)
            {
                return string.IsNullOrEmpty((string)value);
            }

            return value == null;
        }

        /// <summary>
        /// Reads a named field of an object that is not an Entity: a dictionary entry by key, else
        /// a public property or field (dotted paths follow nested objects).
        /// </summary>
        public static object GetFieldValueFromObject(object obj, string fieldName)
        {
            if (obj == null || string.IsNullOrEmpty(fieldName))
            {
                return null;
            }

            var dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                return dictionary.Contains(fieldName) ? dictionary[fieldName] : null;
            }

            return ObjectHelper.GetPropertyValue(obj, fieldName);
        }
    }
}
