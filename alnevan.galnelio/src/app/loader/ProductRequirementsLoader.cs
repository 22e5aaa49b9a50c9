/*
 * Reads and writes a product's Requirements: two boolean flags, a list of named software
 * requirements and a list of app host types. createFromXml fills the ProductRequirements it is
 * given, and createXml appends matching children, with host-type lists handled by
 * AppHostTypeLoader in both directions. ProductInfoLoader creates a new instance each time it
 * reads or writes a Requirements subtree.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{

    public class ProductRequirementsLoader : LoaderBase<ProductRequirements>
    {        
        public ProductRequirementsLoader(SessionInstance session) : base("Requirements", "Requirements", session)
        {
        }

        /// <summary>
        /// SoftwareRequirements is only appended to, so it must be non-null on the object passed
        /// in, whereas AppHostTypes is replaced outright by a new list from ToList, discarding
        /// anything it held.
        /// </summary>
        protected override void createFromXml(XElement productRequirementsXml, ProductRequirements appRequirements)
        {
            appRequirements.Browser = productRequirementsXml.GetBool("Browser");
            appRequirements.PlatformLicense = productRequirementsXml.GetBool("PlatformLicense");

            //Software
            var softwareXml = productRequirementsXml.Element("SoftwareRequirements");
            if (softwareXml != null)
            {
                foreach (var softwareReqXml in softwareXml.Elements("SoftwareRequirement"))
                {
                    string reqName = softwareReqXml.GetString("Name");
                    var softwareReq = new ProductSoftwareRequirement()
                    {
                        Name = reqName
                    };
                    appRequirements.SoftwareRequirements.Add(softwareReq);
                }
            }

            //AppHostTypes
            var hostTypesXml = productRequirementsXml.Element("AppHostTypes");
            if (hostTypesXml != null)
            {
                // AppHostTypeLoader is created without a session, unlike the loaders
                // ProductInfoLoader creates.
                appRequirements.AppHostTypes = new AppHostTypeLoader().CreateListFromXml(hostTypesXml).ToList();
            }
        }

        protected override void createXml(ProductRequirements productRequirements, XElement productRequirementsXml)
        {
            productRequirementsXml.SetValue("Browser", productRequirements.Browser, false);
            productRequirementsXml.SetValue("PlatformLicense", productRequirements.PlatformLicense, false);

            // Both lists are written only when non-null and non-empty, so an empty list produces
            // no wrapper element, and reading that output leaves the target list untouched.
            if (productRequirements.SoftwareRequirements != null && productRequirements.SoftwareRequirements.Count > 0)
            {
                var softwareRequirementXml = new XElement("SoftwareRequirements");
                foreach (ProductSoftwareRequirement softwareRequirement in productRequirements.SoftwareRequirements)
                {
                    var softwareReqXml = new XElement("SoftwareRequirement");
                    softwareReqXml.SetValue("Name", softwareRequirement.Name);
                    softwareRequirementXml.Add(softwareReqXml);
                }
                productRequirementsXml.Add(softwareRequirementXml);
            }

            if (productRequirements.AppHostTypes != null && productRequirements.AppHostTypes.Count > 0)
            {
                productRequirementsXml.Add(new AppHostTypeLoader().CreateListXml(productRequirements.AppHostTypes));
            }
        }
    }
}
