/*
 * Turns an entity attribute's stored value into display text, choosing the conversion by the
 * attribute's declared data type. AttributeToString is the entry point: it unboxes the value to
 * the type that data type implies and passes it to a small per-type helper, while the date helpers
 * are also public for direct use. Currency values go to the IFormatter given at construction when
 * there is one, otherwise to a culture-based CurrencyFormatter. An empty format string selects
 * each type's default: short date, short date-time, or general numeric text.
 */
using System;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.formatter
{
    public class AttributeFormatter
    {
        /// <summary>
        /// Optional; stays null with the parameterless constructor, which sends currency values to
        /// the fallback path in AttributeToString.
        /// </summary>
        private IFormatter _currencyFormatter;

        public AttributeFormatter()
        { }

        public AttributeFormatter(IFormatter currencyFormatter)
        {
            _currencyFormatter = currencyFormatter;
        }

        public string AttributeToString(EntityAttribute attribute)
        {
            return AttributeToString(attribute, string.Empty);
        }
        
        /// <summary>
        /// A null attribute or null value returns an empty string before any cast, so the cases
        /// below never see null. Each cast is an unboxing, so the stored value must be exactly that
        /// type: a boxed int under Integer or a double under Number throws InvalidCastException.
        /// </summary>
        public string AttributeToString(EntityAttribute attribute, string format)
        {
            if (attribute == null || attribute.Value == null)
                return string.Empty;
            object attributeValue = attribute.Value;
            switch (attribute.DataType)
            {
                case EntityAttributeDataType.Date:
                    var dt = (DateTime)attributeValue;
                    return DateToString(dt, format);
                
                // Time ignores the format argument and uses the culture's short time pattern.
                case EntityAttributeDataType.Time:
                    return ((DateTime) attributeValue).ToShortTimeString();

                case EntityAttributeDataType.DateTime:
                    var dtm = (DateTime)attributeValue;
                    return DateTimeToString(dtm, format);
                
                case EntityAttributeDataType.Number:
                    var num = (decimal)attributeValue;
                    return NumberValueToString(num, format);

                case EntityAttributeDataType.Currency:
                    var currency = (decimal)attributeValue;
                    // Without an injected formatter, a CurrencyFormatter with no definition
                    // applies the current culture's "C" pattern, so 12.5 becomes "$12.50" under
                    // en-US and the format argument is ignored.
                    if (_currencyFormatter != null)
                        return _currencyFormatter.Format(format, currency, _currencyFormatter);
                    return new CurrencyFormatter(null).CurrencyToString(currency);

                case EntityAttributeDataType.Entity:
                    // Yields the label of the first entity in the set, or an empty string when the
                    // set is empty.
                    return EntityToString(attributeValue as EntitySet);

                case EntityAttributeDataType.Boolean:
                    return BoolToString(attributeValue != null && (Boolean)attributeValue);

                case EntityAttributeDataType.Guid:
                    return GuidToString(attributeValue == null ? Guid.Empty : (Guid)attributeValue);

                case EntityAttributeDataType.Integer:
                    return IntegerToString(attributeValue == null ? 0 : (long)attributeValue);
                
                case EntityAttributeDataType.AutoNumber:
                case EntityAttributeDataType.Encrypted:
                case EntityAttributeDataType.EmailAddress:
                case EntityAttributeDataType.Lookup:
                case EntityAttributeDataType.PhoneNumber:
                case EntityAttributeDataType.SocialNetwork:
                case EntityAttributeDataType.Text:
                case EntityAttributeDataType.TextTokenized:
                case EntityAttributeDataType.UnlimitedText:
                case EntityAttributeDataType.RichText:
                case EntityAttributeDataType.Url:
                    // A value under these types that is not a string yields an empty string rather
                    // than its ToString text.
                    return attributeValue as string ?? string.Empty;

                case EntityAttributeDataType.Xml:
                    if (attributeValue != null)
                        return attributeValue.ToString();
                    return string.Empty;

                default:
                    // Data types not listed above fall back to the value's own ToString.
                    return attributeValue.ToString();
            }
        }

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
            return value.ToString();
        }

        private string EntityToString(EntitySet entitySet)
        {
            if (entitySet.Any())
                return entitySet.First().Label;
            return  string.Empty;
        }

        /// <summary>
        /// An empty format behaves like "G", so 1234.50 stays "1234.50", while "N2" gives
        /// "1,234.50" under en-US.
        /// </summary>
        private string NumberValueToString(decimal number, string format)
        {
            return number.ToString(format);
        }

        public string DateToString(DateTime dateTime,string format)
        {
            if (!string.IsNullOrEmpty(format))
                return dateTime.ToString(format);
            return dateTime.ToShortDateString();
        }
        
        public string DateTimeToString(DateTime dateTime,string format)
        {
            if (!string.IsNullOrEmpty(format))
                return dateTime.ToString(format);
            return dateTime.ToShortDateTimeString();
        }

        /// <summary>
        /// Not called by AttributeToString; returns the short date and the short time joined by one
        /// space.
        /// </summary>
        public string TimeToString(DateTime dateTime)
        {
            return string.Format("{0} {1}",
                dateTime.ToShortDateString(), dateTime.ToShortTimeString());
        }
    }
}
