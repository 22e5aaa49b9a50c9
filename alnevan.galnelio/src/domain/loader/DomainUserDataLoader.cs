/*
 * Converts DomainUserData to and from XML by hand, without LoaderBase, nesting DataXml as real
 * child markup inside a DataXml wrapper element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    class DomainUserDataLoader
    {
        public DomainUserData CreateFromXml(XElement domainUserDataXml)
        {
            var domainUserData = new DomainUserData();
            domainUserData.DataKey = domainUserDataXml.GetString("DataKey");

            var dataXmlXml = domainUserDataXml.Element("DataXml");
            if (dataXmlXml != null) 
            {
                // Only the first child of the wrapper is kept; an empty wrapper gives null and
                // extra children are dropped.
                domainUserData.DataXml = dataXmlXml.Elements().FirstOrDefault();
            }

            return domainUserData;
        }

        public XElement CreateXml(DomainUserData domainUserData)
        {
            var domainUserDataXml = new XElement("DomainUserData");

            domainUserDataXml.SetValue("DataKey", domainUserData.DataKey);
            if (domainUserData.DataXml != null)
            {
                var dataXmlXml = new XElement("DataXml");
                // XElement.Add copies an element that already has a parent, so the source tree is
                // left where it is.
                dataXmlXml.Add(domainUserData.DataXml);
                domainUserDataXml.Add(dataXmlXml);
            }
            return domainUserDataXml;
        }
    }
}
