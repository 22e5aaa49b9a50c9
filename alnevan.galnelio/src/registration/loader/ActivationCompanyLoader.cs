/*
 * Converts an ActivationCompany to and from XML. createFromXml copies each scalar field out of the
 * element, and createXml writes the fields back under the same names from the nested Xml class.
 * The optional JoinDomainWorkflowKey is handed to EntityKeyLoader in both directions: it is read
 * only when its element exists and written only when the key is set.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.registration.loader
{
    /// <summary>
    /// Passes Company and Companies to the base constructor. Company is the same string that
    /// ActivationLoader uses as the name of its nested company child.
    /// </summary>
    public class ActivationCompanyLoader : LoaderBase<ActivationCompany>
    {
        public ActivationCompanyLoader()
            : base(Xml.Company, Xml.Companies)
        {
        }

        /// <summary>
        /// Fills the passed-in company. Id is read as a long, Type as an enum, and every other
        /// scalar as a string.
        /// </summary>
        protected override void createFromXml(XElement activationCompanyXml,
                                              ActivationCompany activationCompany)
        {
            activationCompany.Id = activationCompanyXml.GetLong(Xml.Id);
            // Type is parsed into CompanyType, with CompanyType.New given as the default argument.
            activationCompany.Type = activationCompanyXml.GetEnum<CompanyType>(Xml.Type, CompanyType.New);
            activationCompany.DomainKey = activationCompanyXml.GetString(Xml.DomainKey);
            activationCompany.Name = activationCompanyXml.GetString(Xml.Name);
            activationCompany.City = activationCompanyXml.GetString(Xml.City);
            activationCompany.Country = activationCompanyXml.GetString(Xml.Country);
            activationCompany.StateProvince = activationCompanyXml.GetString(Xml.StateProvince);
            activationCompany.PostalCode = activationCompanyXml.GetString(Xml.PostalCode);
            activationCompany.TimeZone = activationCompanyXml.GetString(Xml.TimeZone);
            activationCompany.CurrencyCode = activationCompanyXml.GetString(Xml.CurrencyCode);

            // The key is a nested element rather than a scalar, so it is found with Element and
            // parsed only when present. Otherwise JoinDomainWorkflowKey keeps whatever value the
            // object already had.
            XElement joinDomainWorkflowKeyXml = activationCompanyXml.Element(Xml.JoinDomainWorkflowKey);
            if( joinDomainWorkflowKeyXml != null )
            {
                EntityKeyLoader loader = new EntityKeyLoader();
                activationCompany.JoinDomainWorkflowKey = loader.CreateFromXml(joinDomainWorkflowKeyXml);
            }
        }

        protected override void createXml(ActivationCompany activationCompany,
                                          XElement activationCompanyXml)
        {
            activationCompanyXml.SetValue(Xml.Id, activationCompany.Id);
            activationCompanyXml.SetValue(Xml.Type, activationCompany.Type);
            activationCompanyXml.SetValue(Xml.DomainKey, activationCompany.DomainKey);
            activationCompanyXml.SetValue(Xml.Name, activationCompany.Name);
            activationCompanyXml.SetValue(Xml.City, activationCompany.City);
            activationCompanyXml.SetValue(Xml.Country, activationCompany.Country);
            activationCompanyXml.SetValue(Xml.StateProvince, activationCompany.StateProvince);
            activationCompanyXml.SetValue(Xml.PostalCode, activationCompany.PostalCode);
            activationCompanyXml.SetValue(Xml.TimeZone, activationCompany.TimeZone);
            activationCompanyXml.SetValue(Xml.CurrencyCode, activationCompany.CurrencyCode);

            if( activationCompany.JoinDomainWorkflowKey != null )
            {
                EntityKeyLoader loader = new EntityKeyLoader();
                // The element name is passed explicitly so the key is written as
                // JoinDomainWorkflowKey, the exact name that createFromXml looks up. Under any
                // other name the key would not be found on the next read.
                activationCompanyXml.Add(loader.CreateXml(activationCompany.JoinDomainWorkflowKey, 
                                                          Xml.JoinDomainWorkflowKey));
            }
        }

        /// <summary>
        /// Public element names shared by both directions of this loader and available to other
        /// code that builds or queries the same XML.
        /// </summary>
        public static class Xml
        {
            public const string Company = "Company";
            public const string Companies = "Companies";
            public const string Id = "Id";
            public const string Type = "Type";
            public const string DomainKey = "DomainKey";
            public const string Name = "Name";
            public const string City = "City";
            public const string Country = "Country";
            public const string StateProvince = "StateProvince";
            public const string PostalCode = "PostalCode";
            public const string JoinDomainWorkflowKey = "JoinDomainWorkflowKey";

            public const string TimeZone = "TimeZone";
            public const string CurrencyCode = "CurrencyCode";
        }
    }
}
