/*
 * Turns an entity attribute into display text. The caller passes an EntityData and a path. The
 * path is resolved to a set of entities, getEntity picks the first (or the last, when the
 * parameters ask for it), and the last part of the path names the attribute. The data type, either
 * given by the caller or taken from the entity, then selects a conversion: times shifted from UTC,
 * localized booleans, trimmed numbers, currency, lookup labels, or linked entities joined into
 * text. A missing or empty attribute gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.entity;
using alnevan.galnelio.formatter;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.formatter
{
    public class AttributeFormatter
    {
        #region Fields
        /// <summary>
        /// Optional collaborators, each possibly null. Without _conversionProvider, times stay as
        /// stored. Without _currencyFormatter, a new CurrencyFormatter(null) is built for each
        /// currency value.
        /// </summary>
        private IConversionProvider   _conversionProvider = null;
        private ILocalize             _localize           = null;
        private CurrencyFormatter     _currencyFormatter  = null;
        #endregion

        #region Constructor
        /// <summary>
        /// No localization: booleans print as True/False and times are not converted.
        /// </summary>
        public AttributeFormatter() : this(null)
        {
        }

        /// <summary>
        /// Only the localizer is set; currency formatting and time conversion use their fallbacks.
        /// </summary>
        public AttributeFormatter(ILocalize localize)
        {
            _localize = localize;
        }

        /// <summary>
        /// Chains to the localizer constructor first, then adds the currency formatter and
        /// conversion provider.
        /// </summary>
        public AttributeFormatter(CurrencyFormatter currencyFormatter, ILocalize localize, IConversionProvider conversionProvider) : this(localize)
        {
            this._currencyFormatter  = currencyFormatter;
            this._conversionProvider = conversionProvider;
        }
        #endregion

        /// <summary>
        /// Maps hub attribute types to display data types. Only seven types have a match; anything
        /// else becomes Default, which the formatter prints with entity.String. Date, Time,
        /// Currency and Lookup never come from this mapping, so they are reached only when a caller
        /// names them explicitly.
        /// </summary>
        private alnevan.galnelio.entity.EntityAttributeDataType AttributeTypeToEntityAttributeDataType(alnevan.galnelio.hub.entity.AttributeType attributeType)
        {
            switch (attributeType)
            {
                case AttributeType.String:      return EntityAttributeDataType.Text;
                case AttributeType.Entity:      return EntityAttributeDataType.Entity;
                case AttributeType.Decimal:     return EntityAttributeDataType.Number;
                case AttributeType.Boolean:     return EntityAttributeDataType.Boolean;
                case AttributeType.DateTime:    return EntityAttributeDataType.DateTime;
                case AttributeType.Integer:     return EntityAttributeDataType.Integer;
                case AttributeType.Guid:        return EntityAttributeDataType.Guid;
                default:                        return EntityAttributeDataType.Default;
             }
        }

        #region AttributeToString overrides

        /// <summary>
        /// Shorthand overloads. Each forwards to the full path overload with null parameters and an
        /// empty format where these are not given, and discards the data type when no out parameter
        /// is asked for.
        /// </summary>
        public string AttributeToString(EntityData entityData, string path)
        {
            EntityAttributeDataType attributeDataType;
            return this.AttributeToString(entityData, path, null, string.Empty, out attributeDataType);
        }

        public string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format)
        {
            EntityAttributeDataType attributeDataType;
            return this.AttributeToString(entityData, path, parameters, format, out attributeDataType);
        }

        public string AttributeToString(EntityData entityData, string path, out EntityAttributeDataType attributeDataType)
        {
            return this.AttributeToString(entityData, path, null, string.Empty, out attributeDataType);
        }

        public string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, out EntityAttributeDataType attributeDataType)
        {
            return this.AttributeToString(entityData, path, parameters, string.Empty, out attributeDataType);
        }

        /// <summary>
        /// Resolves the path and, when the picked entity has a non-empty attribute, records its
        /// mapped data type and formats the value through the attribute-name overload. If nothing
        /// matches, for example because the entity is null or the attribute is missing,
        /// attributeDataType stays Default and the result stays empty.
        /// </summary>
        public string AttributeToString(EntityData entityData, string path, IDictionary<string, string> parameters, string format, out EntityAttributeDataType attributeDataType)
        {
            var localDataType = EntityAttributeDataType.Default;
            var result = string.Empty;

            // The lambda writes to locals because C# lambdas cannot capture out parameters; the
            // locals are copied out after Resolve returns. If the callback runs more than once,
            // the last match wins.
            entityData.Resolve(path, entities =>
            {
                var entity = getEntity(entities, parameters);
                var attribute = ObjectNameHelper.GetLastNamedPart(path);

                if (entity != null && entity.HasAttribute(attribute) && !entity.IsEmpty(attribute, false))
                {
                    var attType = entity.AttributeType(attribute);
                    localDataType = AttributeTypeToEntityAttributeDataType(attType);
                    // Passes the single resolved entity as the EntityData together with the bare
                    // attribute name, and the overload below resolves that name again on it.
                    result = AttributeToString(entity, attribute, localDataType, parameters, format);
                }
            }, true);

            attributeDataType = localDataType;
            return result;
        }

        /// <summary>
        /// These overloads fill in the missing format, parameters or lookup list and forward to the
        /// full attribute-name overload. The AttributeType overload maps the type first.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType)
        {
            return AttributeToString(entityData, attributeName, dataType, string.Empty);
        }

        /// <summary>
        /// Lookup overload: the stored string is shown as the label of the matching list value,
        /// where one exists.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, LookupList lookupList)
        {
            return AttributeToString(entityData, attributeName, EntityAttributeDataType.Lookup, null, string.Empty, lookupList);
        }

        public string AttributeToString(EntityData entityData, string attributeName, AttributeType attributeType)
        {
            EntityAttributeDataType attType = AttributeTypeToEntityAttributeDataType(attributeType);
            return AttributeToString(entityData, attributeName, attType);
        }

        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, string format)
        {
            return AttributeToString(entityData, attributeName, dataType, null, format, null);
        }

        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters)
        {
            return AttributeToString(entityData, attributeName, dataType, parameters, string.Empty, null);
        }

        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format)
        {
            return AttributeToString(entityData, attributeName, dataType, parameters, format, null);
        }

        /// <summary>
        /// Full formatter. A null or empty attribute name returns an empty string at once.
        /// Otherwise the name is resolved on entityData, getEntity chooses an entity, and the value
        /// is converted according to dataType. Default is first replaced by the entity's own
        /// attribute type.
        /// </summary>
        public string AttributeToString(EntityData entityData, string attributeName, EntityAttributeDataType dataType, IDictionary<string, string> parameters, string format, LookupList lookupList)
        {
            var result = string.Empty;
            if(String.IsNullOrEmpty(attributeName)) { return result; }

            entityData.Resolve(attributeName, entities =>
            {
                var entity = getEntity(entities, parameters);
                var attribute = ObjectNameHelper.GetLastNamedPart(attributeName);

                // Missing or empty attributes leave the result empty, so callers get an empty
                // string rather than a default such as 0 or False.
                if (entity != null && entity.HasAttribute(attribute) && !entity.IsEmpty(attribute, false))
                {
                    // dataType is a captured parameter, so once it is replaced here the new type
                    // also holds for any later callback invocation.
                    if (dataType == EntityAttributeDataType.Default)
                    {
                        var attributeType = entity.AttributeType(attribute);
                        dataType = AttributeTypeToEntityAttributeDataType(attributeType);
                    }
                    switch (dataType)
                    {
                        // Date values skip the conversion provider, unlike Time and DateTime, so
                        // they are shown as stored.
                        case EntityAttributeDataType.Date:
                            {
                                var value = entity.DateTime(attribute);
                                result = DateToString(value, format);
                                break;
                            }
                        case EntityAttributeDataType.Time:
                            {
                                var value = entity.DateTime(attribute);
                                // UTC-to-local conversion applies only when a provider is present.
                                // The format argument is ignored and the short time pattern is
                                // always used.
                                var convertedValue = this._conversionProvider == null ? value : _conversionProvider.ConvertUtcDateTimeToLocal(value);
                                result = convertedValue.ToShortTimeString();
                                break;
                            }
                        case EntityAttributeDataType.DateTime:
                            {
                                var value = entity.DateTime(attribute);
                                var convertedValue = this._conversionProvider == null ? value : _conversionProvider.ConvertUtcDateTimeToLocal(value);
                                // An empty format falls back to the short date-time text in
                                // DateTimeToString.
                                result = DateTimeToString(convertedValue, format);
                                break;
                            }
                        case EntityAttributeDataType.Boolean:
                            {
                                bool value = entity.Boolean(attribute);
                                result = BoolToString(value);
                                break;
                            }
                        case EntityAttributeDataType.Number:
                            {
                                var value = entity.Decimal(attribute);
                                result = NumberValueToString(value, format);
                                // Trailing zeros are trimmed only when the text contains the
                                // current culture's decimal separator, so whole numbers keep their
                                // zeros. With "." as separator, "12.500" becomes "12.5", "12.000"
                                // becomes "12" once the dangling separator is removed, and "1200"
                                // is left as is.
                                if (result.Contains(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]))
                                {
                                    result = result.TrimEnd('0').TrimEnd(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0]);
                                }
                                break;
                            }
                        case EntityAttributeDataType.Currency:
                            {
                                // With no injected formatter, a CurrencyFormatter built with a
                                // null argument formats each value.
                                decimal value = entity.Currency(attribute);
                                result = this._currencyFormatter == null ? 
                                                           new CurrencyFormatter(null).CurrencyToString(value) : 
                                                           this._currencyFormatter.CurrencyToString(value);
                                break;
                            }
                        case EntityAttributeDataType.Integer:
                            {
                                var value = entity.Integer(attribute);
                                result = IntegerToString(value);
                                break;
                            }
                        case EntityAttributeDataType.Guid:
                            {
                                var value = entity.Guid(attribute);
                                result = GuidToString(value);
                                break;
                            }
                        case EntityAttributeDataType.Lookup:
                            {
                                var lookupValue = entity.String(attribute);
                                result = lookupValue;
                                // Without a lookup list, the raw stored value is shown. With one,
                                // the first list value equal to the stored value supplies the
                                // label; if none matches or its label is null, the raw value
                                // stays.
                                if (lookupList != null)
                                {
                                    var listValue = lookupList.Values().FirstOrDefault(v => v.Value() == lookupValue);
                                    result = listValue == null ? lookupValue : listValue.Label() ?? lookupValue;
                                }
                                break;
                            }
                        case EntityAttributeDataType.Entity:
                            {
                                // Linked entities are rendered by EntityToString from the same
                                // entity and attribute.
                                result = EntityToString(entity, attribute);
                                break;
                            }
                        // All text-like types print the stored string unchanged.
                        case EntityAttributeDataType.EmailAddress:
                        case EntityAttributeDataType.Encrypted:
                        case EntityAttributeDataType.PhoneNumber:
                        case EntityAttributeDataType.SocialNetwork:
                        case EntityAttributeDataType.Text:
                        case EntityAttributeDataType.TextTokenized:
                        case EntityAttributeDataType.UnlimitedText:
                        case EntityAttributeDataType.RichText:
                        case EntityAttributeDataType.Url:
                        case EntityAttributeDataType.AutoNumber:
                            {
                                result = entity.String(attribute);
                                break;
                            }
                        case EntityAttributeDataType.Xml:
                            {
                                result = entity.String(attribute);
                                break;
                            }
                        // Any other type, Default included, prints the stored string.
                        default:
                            {
                                result = entity.String(attribute);
                                break;
                            }
                    }
                }
            }, true);
            
            return result;
        }

        #endregion

        #region DataType Conversions
        private string IntegerToString(long value)
        {
            return value.ToString();
        }

        private string GuidToString(Guid value)
        {
            return value.ToString();
        }

        private string BoolToString(bool value)
        {
            // With a localizer, the text comes from the Label_Yes and Label_No keys instead of
            // bool.ToString().
            if(this._localize == null) { return value.ToString(); }

            return value == false ? this._localize.Localize("Label_No") : this._localize.Localize("Label_Yes");
        }

        /// <summary>
        /// Joins the entities linked by the attribute into one string. Address entities, recognised
        /// by their entity definition string, become multi-line text: each address line on its own
        /// line, then the city with ", ", the state or province code with two spaces, and the
        /// postal code, leaving out empty parts. Other entities with a ShortLabel or
        /// ContactCompanyLabel string are joined with ", ", and ContactCompanyLabel is preferred
        /// when it is non-empty; two contacts labelled A and B give "A, B". Entities with neither
        /// are skipped.
        /// </summary>
        private string EntityToString(EntityData entityData, string attributeName)
        {
            var sb = new StringBuilder();

            foreach (var e in entityData.Entities(attributeName, true, true))
            {
                if (e.EntityDef() == "alnevan_Address.Address")
                {
                    StringBuilder sb1 = new StringBuilder();

                    if (!string.IsNullOrEmpty(e.String("Address1"))) { sb1.AppendLine(e.String("Address1")); }
                    if (!string.IsNullOrEmpty(e.String("Address2"))) { sb1.AppendLine(e.String("Address2")); }
                    if (!string.IsNullOrEmpty(e.String("City"))) { sb1.Append(e.String("City") + ", "); }
                    if (!string.IsNullOrEmpty(e.String("StateProvinceCode"))) { sb1.Append(e.String("StateProvinceCode") + "  "); }
                    if (!string.IsNullOrEmpty(e.String("PostalCode"))) { sb1.Append(e.String("PostalCode")); }

                    sb.Append(sb1.ToString());
                }
                else if (e.IsString("ShortLabel") || e.IsString("ContactCompanyLabel"))
                {
                    // A comma is added only when the builder already holds text, so there is no
                    // leading separator.
                    if(sb.Length > 0) { sb.Append(", "); }
                    var s = e.IsString("ContactCompanyLabel") && !string.IsNullOrEmpty(e.String("ContactCompanyLabel")) ? e.String("ContactCompanyLabel") : e.String("ShortLabel");
                    sb.Append(s);
                }
            }
            return sb.ToString();
        }

        private string NumberValueToString(decimal number, string format)
        {
            // Uses the current culture; a null or empty format gives the general numeric format.
            return number.ToString(format);
        }
        #endregion

        #region DateTime Formatting
        /// <summary>
        /// An empty format means the culture's short date pattern; otherwise format is used as a
        /// standard or custom DateTime format string.
        /// </summary>
        public string DateToString(DateTime dateTime, string format)
        {
            return string.IsNullOrEmpty(format) ? dateTime.ToShortDateString() : dateTime.ToString(format);
        }

        public string DateTimeToString(DateTime dateTime, string format)
        {
            // An empty format falls back to ToShortDateTimeString, an extension method on DateTime
            // rather than a built-in member.
            return string.IsNullOrEmpty(format) ? dateTime.ToShortDateTimeString() : dateTime.ToString(format);
        }

        /// <summary>
        /// Returns the short date and the short time joined by one space; no time-zone conversion
        /// is applied here.
        /// </summary>
        public string TimeToString(DateTime dateTime)
        {
            return string.Format("{0} {1}", dateTime.ToShortDateString(), dateTime.ToShortTimeString());
        }
        #endregion

        #region Private Helper methods
        /// <summary>
        /// Picks one entity from the resolved set: the last when parameters holds an "entity" key
        /// whose value is "last" in any letter case, otherwise the first. For example, {"entity":
        /// "Last"} selects the last, while {"entity": "first"} or no parameters select the first.
        /// An empty set yields null.
        /// </summary>
        private static EntityData getEntity(IEnumerable<EntityData> entities, IDictionary<string, string> parameters)
        {
            string entityStr = null;

            // A null dictionary or a missing key leaves entityStr null, so the first entity is
            // used.
            if (parameters != null) { parameters.TryGetValue("entity", out entityStr); }

            if (!String.IsNullOrEmpty(entityStr))
            {
                var testString = entityStr.ToLower();
                if (testString == "last")
                {
                    return entities == null ? null : entities.LastOrDefault();
                }
            }

            return entities.FirstOrDefault();
        }
        #endregion
    }
}
