/*
 * Reads and writes one activation license, made up of a product name and a count, using the names
 * in the nested Xml class. Licenses is also the wrapper name that ActivationLoader passes when it
 * nests a list of these.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.registration.loader
{
    public class ActivationLicenseLoader : LoaderBase<ActivationLicense>
    {
        public ActivationLicenseLoader()
            : base(Xml.License, Xml.Licenses)
        {
        }

        protected override void createFromXml(XElement activationLicenseXml ,
                                              ActivationLicense activationLicense)
        {
            activationLicense.ProductName = activationLicenseXml.GetString(Xml.ProductName);
            // Count is a long, so a license total is not limited to int range, unlike
            // Product.Licenses in the configuration model.
            activationLicense.Count = activationLicenseXml.GetLong(Xml.Count);
        }

        protected override void createXml(ActivationLicense activationLicense,
                                          XElement activationLicenseXml)
        {
            activationLicenseXml.SetValue(Xml.ProductName, activationLicense.ProductName);
            activationLicenseXml.SetValue(Xml.Count, activationLicense.Count);
        }

        public static class Xml
        {
            public const string License = "License";
            public const string Licenses = "Licenses";
            public const string ProductName = "ProductName";
            public const string Count = "Count";
        }
    }
}
