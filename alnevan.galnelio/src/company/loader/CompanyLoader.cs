/*
 * Converts Company to and from a "Company" XML element and builds a Company from a generic Entity.
 * It does not derive from LoaderBase. Keys are delegated to EntityKeyLoader. The community key is
 * wrapped in a "CommunityKey" element that is written only when the company is in a community, and
 * CreateFromXml reads it back from inside that wrapper.
 */
using System.Xml.Linq;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company.loader
{
    public class CompanyLoader
    {
        #region Constructors

        #endregion

        public Company CreateFromXml(XElement companyXml)
        {
            var company = new Company()
            {
                Name = companyXml.GetString("Name")
            };

            XElement companyKeyXml = companyXml.Element("Key");

            // When the Key element is missing, company.Key keeps its default.
            if (companyKeyXml != null)
                company.Key = new EntityKeyLoader().CreateFromXml(companyKeyXml);

            XElement communityKeyXml = companyXml.Element(XName.Get("CommunityKey"));

            if (communityKeyXml != null)
            {
                // This expects the key inside the CommunityKey wrapper, matching CreateXml, which
                // nests the output of EntityKeyLoader in that wrapper.
                XElement keyXml = communityKeyXml.Element(XName.Get("Key"));
                company.CommunityKey = new EntityKeyLoader().CreateFromXml(keyXml);
            }

            company.IsInSyncWithCommunity = companyXml.GetBool("IsInSyncWithCommunity");
            company.IsPublished = companyXml.GetBool("IsPublished");

            return company;
        }

        public XElement CreateXml(Company company)
        {
            var companyXml = new XElement("Company");

            // Companies that are not in a community write no CommunityKey, so reading the XML back
            // leaves CommunityKey at its default.
            if (company.IsInCommunity)
            {
                var communityKeyXml = new XElement("CommunityKey");
                communityKeyXml.Add(new EntityKeyLoader().CreateXml(company.CommunityKey));
                companyXml.Add(communityKeyXml);
            }

            // The flags and Name are written as attributes, but Key is always added as a child
            // element, even when it was never set.
            companyXml.SetAttributeValue("IsInSyncWithCommunity", company.IsInSyncWithCommunity);
            companyXml.SetAttributeValue("IsPublished", company.IsPublished);

            companyXml.Add(new EntityKeyLoader().CreateXml(company.Key));
            companyXml.SetAttributeValue("Name", company.Name);

            return companyXml;
        }

        /// <summary>
        /// A null entity returns null. Name must be a string or null, otherwise the cast throws
        /// InvalidCastException. IsPublished is assigned only when the attribute is present and
        /// must then hold a bool; if it is absent, the default stays.
        /// </summary>
        public Company CreateFromEntity(Entity entity)
        {
            if (entity == null)
                return null;

            var company = new Company
                {
                    Key = entity.Key,
                    Name = (string)entity.GetAttributeValue("Name", null)
                };

            object isPublished = entity.GetAttributeValue("IsPublished", null);
            if (isPublished != null)
                company.IsPublished = (bool)isPublished;

            return company;
        }
    }
}
