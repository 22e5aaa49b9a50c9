/*
 * Builds an AppStatistic from XML by collecting its attributes, and writes one back as a Statistic
 * element. Only the attribute list is carried, and each entry goes through
 * AppStatisticAttributeLoader.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppStatisticLoader
    {
        /// <summary>
        /// The root element's own name is not checked. A missing AppStatisticAttributes child
        /// yields a statistic with nothing added to Attributes.
        /// </summary>
        public AppStatistic CreateFromXml(XElement appStatXml)
        {
            AppStatistic result = new AppStatistic();

            XElement attributesRoot = appStatXml.Element("AppStatisticAttributes");
            if (attributesRoot != null)
            {
                AppStatisticAttributeLoader loader = new AppStatisticAttributeLoader();
                foreach (XElement attributeXml in attributesRoot.Elements("AppStatisticAttribute"))
                {
                    result.Attributes.Add(loader.CreateFromXml(attributeXml));
                }
            }

            return result;
        }

        public XElement CreateXml(AppStatistic appStat)
        {
            XElement appStatXml = new XElement("Statistic");

            AppStatisticAttributeLoader loader = new AppStatisticAttributeLoader();
            XElement attributesXml = new XElement("AppStatisticAttributes");
            // Attributes is iterated without a null check, and the wrapper is added even when it
            // holds no attributes.
            foreach (var appStatAttr in appStat.Attributes)
            {
                attributesXml.Add(loader.CreateXml(appStatAttr));
            }

            appStatXml.Add(attributesXml);

            return appStatXml;
        }
    }
}
