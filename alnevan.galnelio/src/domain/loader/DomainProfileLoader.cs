/*
 * Maps DomainProfile to and from XML through LoaderBase, taking every element name from the nested
 * Xml class so reader and writer use the same names. Labels and the default flag are copied
 * directly. The key is written as its string form and rebuilt with the DomainProfileKey string
 * constructor.
 */
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain.loader
{
    public class DomainProfileLoader : LoaderBase<DomainProfile>
    {
        /// <summary>
        /// Shared name constants; the first two go to the base constructor, the rest name the child
        /// values.
        /// </summary>
        public static class Xml
        {
            public const string DomainProfile = "DomainProfile";
            public const string DomainProfiles = "DomainProfiles";

            public const string Key = "Key";
            public const string Label = "Label";
            public const string ContactLabel = "ContactLabel";
            public const string CompanyLabel = "CompanyLabel";
            public const string IsDefault = "IsDefault";
        }

        public DomainProfileLoader() 
            : base(Xml.DomainProfile, Xml.DomainProfiles)
        {
        }

        protected override void createFromXml(XElement domainProfileXml, DomainProfile domainProfile)
        {
            domainProfile.Label = domainProfileXml.GetString(Xml.Label);
            domainProfile.ContactLabel = domainProfileXml.GetString(Xml.ContactLabel);
            domainProfile.CompanyLabel = domainProfileXml.GetString(Xml.CompanyLabel);
            domainProfile.IsDefault = domainProfileXml.GetBool(Xml.IsDefault);

            var domainProfileKeyString = domainProfileXml.GetString(Xml.Key);
            // An empty or missing key string leaves Key unset rather than building a key from
            // empty text.
            if (!string.IsNullOrEmpty(domainProfileKeyString))
            {
                domainProfile.Key = new DomainProfileKey(domainProfileKeyString);
            }
        }
        protected override void createXml(DomainProfile domainProfile, XElement domainProfileXml)
        {
            domainProfileXml.SetValue(Xml.Label, domainProfile.Label);
            domainProfileXml.SetValue(Xml.ContactLabel, domainProfile.ContactLabel);
            domainProfileXml.SetValue(Xml.CompanyLabel, domainProfile.CompanyLabel);
            domainProfileXml.SetValue(Xml.IsDefault, domainProfile.IsDefault);

            // A null key writes no Key value, which the reader treats as no key; a round trip
            // needs the DomainProfileKey constructor to accept ToString's output.
            if (domainProfile.Key != null)
            {
                domainProfileXml.SetValue(Xml.Key, domainProfile.Key.ToString());
            }
        }
    }
}
