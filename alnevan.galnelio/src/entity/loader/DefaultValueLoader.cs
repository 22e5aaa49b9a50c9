/*
 * Converts defaults of the DefaultValueBase kinds to and from a DefaultValue element with one
 * child element that names the kind. CreateFromXml checks the child elements in a fixed order and
 * takes the first one present. CreateXml chooses a writer by DataType. Both throw
 * NotImplementedException for a kind they don't know. CultureCode is carried on the outer element
 * for every kind.
 */
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader
{
    public class DefaultValueLoader
    {
        /// <summary>
        /// The order of checks is Entity, Boolean, Integer, Date, Text, Currency, Number. If both
        /// DefaultBoolean and DefaultText are present, Boolean wins and the rest are ignored.
        /// </summary>
        public DefaultValueBase CreateFromXml(XElement defaultValueXml)
        {
            DefaultValueBase defaultValue = null;

            XElement defaultEntityXml = defaultValueXml.Element("DefaultEntity");
            if (defaultEntityXml != null)
            {
                defaultValue = createDefaultEntityFromXml(defaultEntityXml);
            }

            if (defaultValue == null)
            {
                XElement defaultBooleanXml = defaultValueXml.Element("DefaultBoolean");
                if (defaultBooleanXml != null)
                {
                    defaultValue = createDefaultBooleanFromXml(defaultBooleanXml);
                }
            }

            if (defaultValue == null)
            {
                XElement defaultIntegerXml = defaultValueXml.Element("DefaultInteger");
                if (defaultIntegerXml != null)
                {
                    defaultValue = createDefaultIntegerFromXml(defaultIntegerXml);
                }
            }

            if (defaultValue == null)
            {
                XElement defaultDateXml = defaultValueXml.Element("DefaultDate");
                if (defaultDateXml != null)
                {
                    defaultValue = createDefaultDateFromXml(defaultDateXml);
                }
            }

            if (defaultValue == null)
            {
                XElement defaultTextXml = defaultValueXml.Element("DefaultText");
                if (defaultTextXml != null)
                {
                    defaultValue = createDefaultTextFromXml(defaultTextXml);
                }
            }

            if (defaultValue == null)
            {
                XElement defaultCurrencyXml = defaultValueXml.Element("DefaultCurrency");
                if (defaultCurrencyXml != null)
                {
                    defaultValue = createDefaultCurrencyFromXML(defaultCurrencyXml);
                }
            }

            if (defaultValue == null)
            {
                XElement defaultNumberXml = defaultValueXml.Element("DefaultNumber");
                if (defaultNumberXml != null)
                {
                    defaultValue = createDefaultNumberFromXml(defaultNumberXml);
                }
            }

            if (defaultValue == null)
            {
                // Reached when none of the seven child elements is present.
                throw new NotImplementedException();
            }
            // CultureCode is read from the outer element after the kind-specific object is built,
            // matching where CreateXml writes it.
            defaultValue.CultureCode = defaultValueXml.GetString("CultureCode");
            return defaultValue;
        }

        /// <summary>
        /// Accepts two forms: an embedded EntitySet, or a reference made of an EntityDef name and
        /// an optional Key.
        /// </summary>
        private DefaultValueBase createDefaultEntityFromXml(XElement defaultEntityXml)
        {
            var EntityKeyLoader = new EntityKeyLoader();
            var entitySetXml = defaultEntityXml.Element("EntitySet");
            var text = defaultEntityXml.GetString("Text");
            if (entitySetXml != null)
            {
                // When an EntitySet element is present it takes precedence, and any EntityDef or
                // Key on the same element is ignored.
                return new DefaultEntity(new EntitySetLoader().CreateFromXml(entitySetXml), "")
                {
                    DataType = EntityAttributeDataType.Entity,
                    Text = text,
                };
            }

            XElement keyXml = defaultEntityXml.Element("Key");
            EntityKey key = null;
            // With no Key element the reference keeps a null key.
            if (keyXml != null)
            {
                key = EntityKeyLoader.CreateFromXml(keyXml);
            }

            var entityDef = defaultEntityXml.GetString("EntityDef");
            return new DefaultEntity(text, entityDef, key)
            {
                DataType = EntityAttributeDataType.Entity,
            };
        }

        private DefaultValueBase createDefaultTextFromXml(XElement defaultTextXml)
        {
            var text = defaultTextXml.GetString("Text");
            return new DefaultText(text);
        }

        private DefaultValueBase createDefaultDateFromXml(XElement defaultDateXml)
        {
            // All four date attributes are read whatever IsRelativeDate says; DefaultDate gets
            // both the relative and absolute parts.
            var isRelativeDate = defaultDateXml.GetBool("IsRelativeDate");
            var offsetEnum = defaultDateXml.GetString("OffsetEnum");
            var offsetValue = defaultDateXml.GetInt("OffsetValue");
            var absoluteDate = defaultDateXml.GetString("AbsoluteDate");

            return new DefaultDate(isRelativeDate, offsetEnum, offsetValue, absoluteDate);
        }

        private DefaultValueBase createDefaultIntegerFromXml(XElement defaultIntegerXml)
        {
            return new DefaultInteger(defaultIntegerXml.GetLong("Value"));
        }

        private DefaultValueBase createDefaultNumberFromXml(XElement defaultNumberXml)
        {
            var value = defaultNumberXml.GetDecimal("Value");
            return new DefaultNumber(value);
        }

        private DefaultValueBase createDefaultCurrencyFromXML(XElement defaultCurrencyXml)
        {
            var value = defaultCurrencyXml.GetDecimal("Value");
            return new DefaultCurrency(value);
        }

        private DefaultValueBase createDefaultBooleanFromXml(XElement defaultBooleanXml)
        {
            var boolValue = defaultBooleanXml.GetBool("Value");
            return new DefaultBoolean(boolValue);
        }

        /// <summary>
        /// The DataType decides the cast, so an object whose class doesn't match its DataType
        /// throws InvalidCastException. Date is the only date type listed; DateTime and Time fall
        /// through to the default case and throw.
        /// </summary>
        public XElement CreateXml(DefaultValueBase defaultValue)
        {
            XElement defaultValueXml = null;
            switch (defaultValue.DataType)
            {
                case EntityAttributeDataType.Date:
                    defaultValueXml = createXml((DefaultDate)defaultValue);
                    break;
                case EntityAttributeDataType.Text:
                    defaultValueXml = createXml((DefaultText)defaultValue);
                    break;
                case EntityAttributeDataType.Entity:
                    defaultValueXml = createXml((DefaultEntity)defaultValue);
                    break;
                case EntityAttributeDataType.Boolean:
                    defaultValueXml = createXml((DefaultBoolean)defaultValue);
                    break;
                case EntityAttributeDataType.Integer:
                    defaultValueXml = createXml((DefaultInteger)defaultValue);
                    break;
                case EntityAttributeDataType.Number:
                    defaultValueXml = createXml((DefaultNumber)defaultValue);
                    break;
                case EntityAttributeDataType.Currency:
                    defaultValueXml = createXml((DefaultCurrency)defaultValue);
                    break;
                default:
                    throw new NotImplementedException();
            }

            // Every writer returns a fresh DefaultValue element, and CultureCode is set on it here
            // in one place.
            defaultValueXml.SetValue("CultureCode", defaultValue.CultureCode);
            return defaultValueXml;
        }

        private XElement createXml(DefaultDate defaultDate)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultDateXml = new XElement("DefaultDate");
            defaultValueXml.Add(defaultDateXml);
            // These values are written with ToString, so the boolean appears as "True" or "False".
            // The later writers pass values straight to XAttribute, which formats a boolean as
            // "true".
            defaultDateXml.Add(new XAttribute("IsRelativeDate", defaultDate.IsRelativeDate.ToString()));
            defaultDateXml.Add(new XAttribute("OffsetEnum", defaultDate.OffSetEnum.ToString()));
            defaultDateXml.Add(new XAttribute("OffsetValue", defaultDate.OffsetValue.ToString()));
            // A null AbsoluteDate is written as an empty attribute instead of being left out.
            defaultDateXml.Add(defaultDate.AbsoluteDate == null
                                    ? new XAttribute("AbsoluteDate", string.Empty)
                                    : new XAttribute("AbsoluteDate", defaultDate.AbsoluteDate.Value.ToString()));
            return defaultValueXml;
        }

        private XElement createXml(DefaultText defaultText)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultTextXml = new XElement("DefaultText");
            // Null Text writes the DefaultText element with no attribute, which keeps the kind
            // readable.
            if (defaultText.Text != null)
            {
                defaultTextXml.Add(new XAttribute("Text", defaultText.Text));
            }
            defaultValueXml.Add(defaultTextXml);
            return defaultValueXml;
        }

        private static XElement createXml(DefaultBoolean defaultBoolean)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultDateXml = new XElement("DefaultBoolean");
            // XAttribute formats the bool, long and decimal values in XML style, independent of
            // culture.
            defaultDateXml.Add(new XAttribute("Value", defaultBoolean.Boolean));
            defaultValueXml.Add(defaultDateXml);
            return defaultValueXml;
        }

        private static XElement createXml(DefaultInteger defaultBoolean)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultDateXml = new XElement("DefaultInteger");
            defaultDateXml.Add(new XAttribute("Value", defaultBoolean.Integer));
            defaultValueXml.Add(defaultDateXml);
            return defaultValueXml;
        }

        private static XElement createXml(DefaultNumber defaultNumber)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultDateXml = new XElement("DefaultNumber");
            defaultDateXml.Add(new XAttribute("Value", defaultNumber.Number));
            defaultValueXml.Add(defaultDateXml);
            return defaultValueXml;
        }
        private static XElement createXml(DefaultCurrency defaultCurrency)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var DefaultCurrencyXml = new XElement("DefaultCurrency");
            DefaultCurrencyXml.Add(new XAttribute("Value", defaultCurrency.Amount));
            defaultValueXml.Add(DefaultCurrencyXml);
            return defaultValueXml;
        }

        private XElement createXml(DefaultEntity defaultEntity)
        {
            var defaultValueXml = new XElement("DefaultValue");
            var defaultEntityXml = new XElement("DefaultEntity");
            // Mirrors createDefaultEntityFromXml: an entity set writes an EntitySet child;
            // otherwise the EntityDef name and Key are written.
            if (defaultEntity.Text != null)
            {
                defaultEntityXml.Add(new XAttribute("Text", defaultEntity.Text));
            }

            if (defaultEntity.Entities != null)
            {
                var entitySetLoader = new EntitySetLoader();
                var entityXml = entitySetLoader.CreateXml(defaultEntity.Entities);
                // The element from the set loader is copied by the XElement copy constructor
                // before it is added.
                defaultEntityXml.Add(new XElement(entityXml));
            }
            else
            {
                // An empty EntityDef is left out, so a later read gets whatever GetString returns
                // for a missing attribute.
                if (!string.IsNullOrEmpty(defaultEntity.EntityDef))
                {
                    defaultEntityXml.Add(new XAttribute("EntityDef", defaultEntity.EntityDef));
                }
                if (defaultEntity.Key != null)
                {
                    var entityKeyLoader = new EntityKeyLoader();
                    defaultEntityXml.Add(entityKeyLoader.CreateXml(defaultEntity.Key));
                }
            }
            defaultValueXml.Add(defaultEntityXml);

            return defaultValueXml;
        }
    }
}
