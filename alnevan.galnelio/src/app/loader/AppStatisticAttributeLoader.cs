/*
 * Converts a single AppStatisticAttribute to and from an element named AppStatisticAttribute, the
 * child name AppStatisticLoader uses inside its AppStatisticAttributes wrapper. The four values
 * are read with GetString, and Type passes through EnumHelper in both directions.
 */
using alnevan.galnelio.utility;
using System;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppStatisticAttributeLoader
    {
        public AppStatisticAttribute CreateFromXml(XElement appStatAttributeXml)
        {
            // Type is read as plain text and handed to EnumHelper.Parse with no default supplied
            // here, so a missing Type is handled only by that parser.
            return new AppStatisticAttribute()
            {
                Value = appStatAttributeXml.GetString("Value"),
                ValueDescription = appStatAttributeXml.GetString("ValueDescription"),
                ValueLabel = appStatAttributeXml.GetString("ValueLabel"),
                Type = EnumHelper<AppStatisticAttributeType>.Parse(appStatAttributeXml.GetString("Type"))
            };
        }

        public XElement CreateXml(AppStatisticAttribute appStatAttribute)
        {
            XElement appStatAttributeXml = new XElement("AppStatisticAttribute");
            appStatAttributeXml.SetValue("Value", appStatAttribute.Value);
            appStatAttributeXml.SetValue("ValueDescription", appStatAttribute.ValueDescription);
            appStatAttributeXml.SetValue("ValueLabel", appStatAttribute.ValueLabel);
            appStatAttributeXml.SetValue("Type", EnumHelper<AppStatisticAttributeType>.ToString(appStatAttribute.Type));

            return appStatAttributeXml;
        }
    }
}
