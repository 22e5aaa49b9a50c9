/*
 * Holds a company's descriptive fields, social links, logo and offices as a CommunityEntity, and
 * can build a copy of another Company. The copy constructor copies the plain string fields one by
 * one and builds a new Office for each source office through Office's own copy constructor. It
 * then points PrimaryOffice at the copy that stands for the source's primary office. Key and
 * Offices are set before any copying, so even a company built with no source has a non-null key
 * and an empty office list. ExternalRefs, DBNo and IsDomainCompany are not taken from the source.
 */
using System.Collections.Generic;
using alnevan.galnelio.community;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;

namespace alnevan.galnelio.company
{
    public class Company : CommunityEntity
    {
        private string _companyEmail;
        private string _companyOverview;
        private string _companyEntryType;
        private List<EntityExternalRef> _externalRefs;
        private string _facebook;
        private string _governmentId;
        private string _dbno;
        private bool _isDomainCompany;
        private alnevan.galnelio.entity.EntityKey _key;
        private string _legalName;
        private string _linkedIn;
        private alnevan.galnelio.file.FileItem _logo;
        private string _minorityStatus;
        private string _name;
        private string _notes;
        private List<Office> _offices;
        private Office _primaryOffice;

        private string _twitter;

        private string _vendorNumber;
        private string _website;

        public string CompanyEmail
        {
            get { return _companyEmail; }
            set { _companyEmail = value; }
        }

        public string CompanyOverview
        {
            get { return _companyOverview; }
            set { _companyOverview = value; }
        }

        public string CompanyEntryType
        {
            get { return _companyEntryType; }
            set { _companyEntryType = value; }
        }

        public List<EntityExternalRef> ExternalRefs
        {
            get { return _externalRefs; }
            set { _externalRefs = value; }
        }        

        public string Facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }

        public string GovernmentId
        {
            get { return _governmentId; }
            set { _governmentId = value; }
        }

        public string DBNo
        {
            get { return _dbno; }
            set { _dbno = value; }
        }

        public bool IsDomainCompany
        {
            get { return _isDomainCompany; }
            set { _isDomainCompany = value; }
        }

        /// <summary>
        /// A company counts as empty when it has no key or its key Id is below 1; for example a Key
        /// with Id 0 counts as empty, while Id 1 does not.
        /// </summary>
        public bool IsEmpty
        {
            get { return Key == null || Key.Id < 1; }
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string LegalName
        {
            get { return _legalName; }
            set { _legalName = value; }
        }

        public string LinkedIn
        {
            get { return _linkedIn; }
            set { _linkedIn = value; }
        }

        public FileItem Logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        public string MinorityStatus
        {
            get { return _minorityStatus; }
            set { _minorityStatus = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public List<Office> Offices
        {
            get { return _offices; }
            set { _offices = value; }
        }

        public Office PrimaryOffice
        {
            get { return _primaryOffice; }
            set { _primaryOffice = value; }
        }

        public string Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }

        public string VendorNumber
        {
            get { return _vendorNumber; }
            set { _vendorNumber = value; }
        }

        public string Website
        {
            get { return _website; }
            set { _website = value; }
        }


        /// <summary>
        /// Chains to the copy constructor with null, which passes null on to the base constructor
        /// and returns right after setting up Key and Offices.
        /// </summary>
        public Company()
            : this(null)
        {

        }

        public Company(Company company)
            : base(company)
        {
            // The copy gets a new EntityKey instead of the source's key, so the source's identity
            // is not carried over.
            Key = new EntityKey();
            Offices = new List<Office>();

            // With no source, the object keeps only the new key and the empty office list.
            if (company == null)
                return;

            CompanyEmail = company.CompanyEmail;

            CompanyEntryType = company.CompanyEntryType;

            CompanyOverview = company.CompanyOverview;

            Facebook = company.Facebook;

            GovernmentId = company.GovernmentId;

            LegalName = company.LegalName;

            LinkedIn = company.LinkedIn;

            MinorityStatus = company.MinorityStatus;

            Name = company.Name;

            Notes = company.Notes;

            Twitter = company.Twitter;

            VendorNumber = company.VendorNumber;

            Website = company.Website;

            // A logo is rebuilt only when it has a non-empty FileName; a source logo without one
            // leaves Logo null. The new FileItem takes the same FileName and FileData values.
            if (company.Logo != null && !string.IsNullOrEmpty(company.Logo.FileName))
            {
                Logo = new FileItem
                {
                    FileName = company.Logo.FileName,
                    FileData = company.Logo.FileData
                };
            }

            // Stays null unless one of the source offices matches the source's PrimaryOffice, so a
            // primary office that is not in the Offices list leaves the copy's PrimaryOffice null.
            Office primaryOffice = null;

            foreach (Office office in company.Offices)
            {
                Office officeCopy = new Office(office);

                if (company.PrimaryOffice != null)
                {
                    // The match uses == between the source's PrimaryOffice and each source office.
                    // On a match, the copy points at the Office copy built in this same pass, not
                    // at the source instance.
                    if (company.PrimaryOffice == office)
                        primaryOffice = officeCopy;
                }

                Offices.Add(officeCopy);
            }


            // PrimaryOffice is assigned only when the source has one; otherwise it keeps its
            // default.
            if (company.PrimaryOffice != null)
                PrimaryOffice = primaryOffice;
        }
    }
}
