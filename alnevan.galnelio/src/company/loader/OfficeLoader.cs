/*
 * Binds Office to LoaderBase under the element names "Office" and "Offices". Its two overrides
 * have empty bodies, so this class maps no office fields between the object and XML.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company.loader
{
    public class OfficeLoader : LoaderBase<Office>
    {
        public OfficeLoader()
            : base("Office", "Offices")
        {
        }

        protected override void createFromXml(XElement appResourceXml, Office appResource)
        {
        }

        protected override void createXml(Office appResource, XElement appResourceXml)
        {
        }
    }
}
