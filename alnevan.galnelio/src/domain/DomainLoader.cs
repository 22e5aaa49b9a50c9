/*
 * Maps a Domain to and from XML through the createXml and createFromXml overrides of LoaderBase,
 * reading and writing one child element per property. CreatedDateTime is the only value with
 * custom handling. It is written in the invariant round-trip format, and when read it is parsed in
 * that format first and in the current culture's format as a fallback.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.session;

namespace alnevan.galnelio.domain
{
    public class DomainLoader : LoaderBase<Domain>
    {
        //constructors
        public DomainLoader() : this(null) { }
        /// <summary>
        /// The parameterless constructor chains here with a null session; "Domain" and "Domains"
        /// are the names handed to LoaderBase.
        /// </summary>
        public DomainLoader(SessionInstance session) : base("Domain", "Domains", session) { }

        protected override void createFromXml(XElement domainXml, Domain domain)
        {
            domain.Key = domainXml.GetElementString("Key");
            domain.Label = domainXml.GetElementString("Label");
            domain.ResourceUri = domainXml.GetElementString("ResourceUri");
            domain.Uri = domainXml.GetElementString("Uri");
            domain.ServiceUri = domainXml.GetElementString("ServiceUri");
            // Type is written with ToString(), so the stored text is the enum member name;
            // DomainType.Default is the fallback given to the helper here.
            domain.Type = domainXml.GetElementEnum<DomainType>("Type", DomainType.Default);
            domain.Cluster = domainXml.GetElementLong("Cluster");
            domain.Code = domainXml.GetElementString("Code");
            domain.EnableHostServiceLog = domainXml.GetElementBool("EnableHostServiceLog");
            string createDateTime = domainXml.GetElementString("CreatedDateTime");

            // An empty or missing date element skips the parse, and so does a string that neither
            // format accepts, so in both cases domain.CreatedDateTime keeps whatever value it had
            // before this call.
            if(!string.IsNullOrEmpty(createDateTime))
            {
                DateTime dateconverted;
                // The value is written in the invariant round-trip format by createXml; values
                // stored earlier in the current culture's format are still accepted as a fallback.
                if (DateTime.TryParseExact(createDateTime, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dateconverted)
                    || DateTime.TryParse(createDateTime, out dateconverted))
                {
                    domain.CreatedDateTime = dateconverted;
                }
            }

        }

        protected override void createXml(Domain domain, XElement domainXml)
        {
            domainXml.SetElementValue("Key", domain.Key);
            domainXml.SetElementValue("Label", domain.Label);
            domainXml.SetElementValue("ResourceUri", domain.ResourceUri);
            domainXml.SetElementValue("Uri", domain.Uri);
            domainXml.SetElementValue("ServiceUri", domain.ServiceUri);
            // Written in the culture-invariant round-trip format; see the parse in createFromXml.
            domainXml.SetElementValue("CreatedDateTime", domain.CreatedDateTime.ToString("o", CultureInfo.InvariantCulture));
            domainXml.SetElementValue("Type", domain.Type.ToString());
            domainXml.SetElementValue("Cluster", domain.Cluster);
            domainXml.SetElementValue("Code", domain.Code);
            domainXml.SetElementValue("EnableHostServiceLog", domain.EnableHostServiceLog);
        }
    }
}
