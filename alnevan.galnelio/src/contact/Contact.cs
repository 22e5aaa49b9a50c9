using System;
using System.Collections.Generic;
using alnevan.galnelio.community;
using alnevan.galnelio.company;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.group;

namespace alnevan.galnelio.contact
{
    /// <summary>
    /// Definition for a Contact class
    /// </summary>
    public class Contact : CommunityEntity
    {
        /// <summary>
        /// The company the contanct is a part of
        /// </summary>s
        private Company _company;

        /// <summary>
        /// Office of contact
        /// </summary>
        private Office _office;

        /// <summary>
        /// A collection of groups that the contact is a part of
        /// </summary>
        private List<Group> _groups;

        /// <summary>
        /// The email address for the contact.
        /// </summary>
        private string _emailAddress;

        /// <summary>
        /// A collection of external references for the contact from different sources.
        /// </summary>
        private List<EntityExternalRef> _externalRefs;

        /// <summary>
        /// The first name of a contact
        /// </summary>
        private string _firstName;

        /// <summary>
        /// Provides whether or not the contact is personal
        /// </summary>
        private bool _isPersonal;

        /// <summary>
        /// The last name of the contanct
        /// </summary>
        private string _lastName;

        /// <summary>
        /// The middle name of the contact
        /// </summary>
        private string _middleName;

        /// <summary>
        /// The prefix for the contact
        /// </summary>
        private string _prefix;

        /// <summary>
        /// The profile photo of contact - used in icon rendering
        /// </summary>
        private FileItem _profilePhoto;
        
        /// <summary>
        /// Provides the short label for a contanct
        /// </summary>
        private string _shortLabel;

        /// <summary>
        /// Provides the contact company label for the contact
        /// </summary>
        private string _contactCompanyLabel;

        /// <summary>
        /// Provides the company contact label for the company.
        /// </summary>
        private string _companyContactLabel;
             
        /// <summary>
        /// Provides the long/normal label for a contanct
        /// </summary>
        private string _longLabel;

        /// <summary>
        /// Provides the detail label for a contact
        /// </summary>
        private string _detailLabel;

        /// <summary>
        /// The suffix for the contanct
        /// </summary>
        private string _suffix;

        /// <summary>
        /// The title for the contact
        /// </summary>
        private string _title;

        /// <summary>
        /// The identifier of the contact
        /// This is a unique key that allows us to find a contact in the database
        /// </summary>
        private EntityKey _key;

        /// <summary>
        /// Defaults to Guid.Empty. The copy constructor does not carry it over, so a copied contact
        /// starts with Guid.Empty.
        /// </summary>
        private Guid _personId;

        /// <summary>
        /// The direct contact number for a contact.
        /// </summary>
        private string _direct;

        /// <summary>
        /// The mobile contact number for a contact.
        /// </summary>
        private string _mobile;

        /// <summary>
        /// The fax number for a contact
        /// </summary>
        private string _fax;

        /// <summary>
        /// The Skype ID for the contact.
        /// </summary>
        private string _skype;

        /// <summary>
        /// The AIM ID for the contact.
        /// </summary>
        private string _aIM;

        /// <summary>
        /// The Yahoo messenger ID for the contact.
        /// </summary>
        private string _yahooMessenger;

        /// <summary>
        /// The Live messenger ID for the contact.
        /// </summary>
        private string _liveMessenger;

        /// <summary>
        /// The Twitter handle for the contact.
        /// </summary>
        private string _twitter;

        /// <summary>
        /// The Facebook username for the contact.
        /// </summary>
        private string _facebook;

        /// <summary>
        /// The LinkedIn ID for the contact.
        /// </summary>
        private string _linkedIn;

        /// <summary>
        /// The date/time that the account invitation was sent.
        /// </summary>
        private DateTime _accountInvitationSentDateTime;

        #region Properties

        /// <summary>
        /// The company the contanct is a part of
        /// </summary>s
        public Company Company
        {
            // A null set here replaces the Company that both constructors create, so callers
            // cannot assume it is non-null after that.
            get { return _company; }
            set { _company = value; }
        }

        /// <summary>
        /// Office of contact
        /// </summary>
        public Office Office
        {
            get { return _office; }
            set { _office = value; }
        }

        /// <summary>
        /// A collection of groups that the contact is a part of
        /// </summary>
        public List<Group> Groups
        {
            // Neither constructor creates this list, so it stays null until assigned, and a copied
            // contact does not get the source's groups.
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// The email address for the contact.
        /// </summary>
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        /// <summary>
        /// A collection of external references for the contact from different sources.
        /// </summary>
        public List<EntityExternalRef> ExternalRefs
        {
            // Neither constructor creates this list. It is null until assigned and is not carried
            // over by the copy constructor.
            get { return _externalRefs; }
            set { _externalRefs = value; }
        }

        /// <summary>
        /// The first name of a contact
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        /// <summary>
        /// A value indicating if the current object was created with the 
        /// default constructor.
        /// </summary>
        public bool IsEmpty
        {
            // Both constructors assign a new EntityKey, so Key is null only if null is set later.
            // Any Id of 0 or below also counts as empty.
            get { return Key == null || Key.Id < 1; }
        }

        /// <summary>
        /// Provides whether or not the contact is personal
        /// </summary>
        public bool IsPersonal
        {
            get { return _isPersonal; }
            set { _isPersonal = value; }
        }

        /// <summary>
        /// The last name of the contanct
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// The middle name of the contact
        /// </summary>
        public string MiddleName
        {
            get { return _middleName; }
            set { _middleName = value; }
        }

        /// <summary>
        /// The prefix for the contact
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        /// <summary>
        /// The profile photo of contact - used in icon rendering
        /// </summary>
        public FileItem ProfilePhoto
        {
            // Null until assigned. The copy constructor sets it only when the source photo has a
            // non-empty file name.
            get { return _profilePhoto; }
            set { _profilePhoto = value; }
        }
        
        /// <summary>
        /// Provides the short label for a contanct
        /// </summary>
        public string ShortLabel
        {
            get { return _shortLabel; }
            set { _shortLabel = value; }
        }

        /// <summary>
        /// Provides the contact company label for the contact. "Company - Contact"
        /// </summary>
        public string ContactCompanyLabel
        {
            get { return _contactCompanyLabel; }
            set { _contactCompanyLabel = value; }
        }

        /// <summary>
        /// Provides the company contact label for the company. "Contact - Company"
        /// </summary>
        public string CompanyContactLabel
        {
            get { return _companyContactLabel; }
            set { _companyContactLabel = value; }
        }

        /// <summary>
        /// Provides the long/normal label for a contanct
        /// </summary>
        public string LongLabel
        {
            get { return _longLabel; }
            set { _longLabel = value; }
        }

        /// <summary>
        /// Provides the detail label for a contact
        /// </summary>
        public string DetailLabel
        {
            get { return _detailLabel; }
            set { _detailLabel = value; }
        }

        /// <summary>
        /// The suffix for the contanct
        /// </summary>
        public string Suffix
        {
            get { return _suffix; }
            set { _suffix = value; }
        }
 
        /// <summary>
        /// The title for the contact
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The identifier of the contact
        /// This is a unique key that allows us to find a contact in the database
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// User Guid that could be used to cross reference with app-specific people tables
        /// </summary>
        public Guid PersonId
        {
            // This property never sets Key, and the copy constructor does not copy this value.
            get { return _personId; }
            set { _personId = value; }
        }

        /// <summary>
        /// The direct contact number for a contact.
        /// </summary>
        public string Direct
        {
            get { return _direct; }
            set { _direct = value; }
        }

        /// <summary>
        /// The mobile contact number for a contact.
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// The fax number for a contact
        /// </summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }

        /// <summary>
        /// The Skype ID for the contact.
        /// </summary>
        public string Skype
        {
            get { return _skype; }
            set { _skype = value; }
        }

        /// <summary>
        /// The AIM ID for the contact.
        /// </summary>
        public string AIM
        {
            get { return _aIM; }
            set { _aIM = value; }
        }

        /// <summary>
        /// The Yahoo messenger ID for the contact.
        /// </summary>
        public string YahooMessenger
        {
            get { return _yahooMessenger; }
            set { _yahooMessenger = value; }
        }

        /// <summary>
        /// The Live messenger ID for the contact.
        /// </summary>
        public string LiveMessenger
        {
            get { return _liveMessenger; }
            set { _liveMessenger = value; }
        }

        /// <summary>
        /// The Twitter handle for the contact.
        /// </summary>
        public string Twitter
        {
            get { return _twitter; }
            set { _twitter = value; }
        }

        /// <summary>
        /// The Facebook username for the contact.
        /// </summary>
        public string Facebook
        {
            get { return _facebook; }
            set { _facebook = value; }
        }

        /// <summary>
        /// The LinkedIn ID for the contact.
        /// </summary>
        public string LinkedIn
        {
            get { return _linkedIn; }
            set { _linkedIn = value; }
        }

        /// <summary>
        /// The date/time that the account invitation was sent.
        /// </summary>
        public DateTime AccountInvitationSentDateTime
        {
            get { return _accountInvitationSentDateTime; }
            set { _accountInvitationSentDateTime = value; }
        }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public Contact()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor taking a contact object and creating a new one
        /// </summary>
        /// <param name="contact">Contact to be copied</param>
        public Contact(Contact contact)
            : base(contact)
        {
            // These run after base(contact), so the empty CommunityLinkedEntities list replaces
            // whatever the base constructor set. The key is always new, so a copy never shares the
            // source's identity.
            Key = new EntityKey();
            Company = new Company();
            Office = new Office();
            CommunityLinkedEntities = new List<Entity>();

            // With no source, the contact keeps only the new key, company, office and
            // linked-entity list. Every name, label and contact field stays null.
            if (contact == null)
            {
                return;
            }

            // We need to make sure we don't copy the contact's files - this would result in a doubling SYNC of the files.
            if ((contact.ProfilePhoto != null) && !string.IsNullOrEmpty(contact.ProfilePhoto.FileName))
            {
                // Only FileName and FileData are taken, and every other FileItem member keeps its
                // default. A photo with a null or empty file name is not copied at all.
                ProfilePhoto = new FileItem { FileName = contact.ProfilePhoto.FileName, FileData = contact.ProfilePhoto.FileData };
            }

            // This constructor never copies Office, Groups, ExternalRefs, IsPersonal, PersonId, or
            // the short, long, detail and company labels. Those keep the values set above or stay
            // at their defaults.
            Prefix = contact.Prefix;
            FirstName = contact.FirstName;
            MiddleName = contact.MiddleName;
            LastName = contact.LastName;
            EmailAddress = contact.EmailAddress;
            Suffix = contact.Suffix;
            Title = contact.Title;
            // The copy gets its own Company, built through Company's copy constructor, instead of
            // holding the source's reference.
            Company = new Company(contact.Company);

            EmailAddress = contact.EmailAddress;
            Direct = contact.Direct;
            Mobile = contact.Mobile;
            Fax = contact.Fax;
            Skype = contact.Skype;
            AIM = contact.AIM;
            YahooMessenger = contact.YahooMessenger;
            LiveMessenger = contact.LiveMessenger;
            Twitter = contact.Twitter;
            Facebook = contact.Facebook;
            LinkedIn = contact.LinkedIn;
            // DateTime is a value type, so the copy holds its own value. A source that never set
            // it passes on DateTime.MinValue.
            AccountInvitationSentDateTime = contact.AccountInvitationSentDateTime;
        }
    }
}
