/*
 * String names used to read and write contacts in XML. The flat constants list each name once, and
 * every nested member is defined from one of them, so each name has one spelling. A caller can use
 * either form and get the same string.
 */
namespace alnevan.galnelio.contact.loader
{
    public static class GalnelioConstants
    {
        /// <summary>
        /// Each value equals the name of its constant, so the XML name is spelled the same as the
        /// C# identifier.
        /// </summary>
        public const string Contacts = "Contacts";
        public const string Company = "Company";
        /// <summary>
        /// CompanyName, MiddleName and Suffix have no entry in the nested Names classes, so code
        /// that uses only Names cannot reach them.
        /// </summary>
        public const string CompanyName = "CompanyName";
        public const string Contact = "Contact";
        public const string ContactCompanyLabel = "ContactCompanyLabel";
        public const string CompanyContactLabel = "CompanyContactLabel";
        public const string EmailAddress = "EmailAddress";
        public const string FirstName = "FirstName";
        public const string Groups = "Groups";
        public const string IsPersonal = "IsPersonal";
        public const string IsPublished = "IsPublished";
        public const string Key = "Key";
        public const string LastName = "LastName";
        public const string MiddleName = "MiddleName";
        public const string ProfilePhoto = "ProfilePhoto";
        public const string PersonId = "PersonId";
        public const string Suffix = "Suffix";
        public const string Title = "Title";
        public const string AccountInvitationSentDateTime = "AccountInvitationSentDateTime";
        /// <summary>
        /// CommunityKey is grouped with the element names, not with Custom.
        /// </summary>
        public const string CommunityKey = "CommunityKey";
        public const string IsInSyncWithCommunity = "IsInSyncWithCommunity";
        public const string ShortLabel = "ShortLabel";
        public const string LongLabel = "LongLabel";
        public const string DetailLabel = "DetailLabel";

        /// <summary>
        /// The same names grouped as the loader reads them: element names, and the names shared by
        /// the contact's attributes and its entity attributes.
        /// </summary>
        public static class Names
        {
            public static class XmlNames
            {
                /// <summary>
                /// Nested members are defined from the flat constants, so changing a value at the
                /// top changes it here too, and both stay compile-time constants that can be used
                /// in switch cases and attributes.
                /// </summary>
                public const string Contact = GalnelioConstants.Contact;
                public const string Contacts = GalnelioConstants.Contacts;
                public const string Key = GalnelioConstants.Key;
                public const string CommunityKey = GalnelioConstants.CommunityKey;
                /// <summary>
                /// Company appears both here and in Custom, and both resolve to the same string.
                /// </summary>
                public const string Company = GalnelioConstants.Company;
                public const string Groups = GalnelioConstants.Groups;
            }

            public static class Custom
            {
                public const string EmailAddress = GalnelioConstants.EmailAddress;
                public const string FirstName = GalnelioConstants.FirstName;
                public const string LastName = GalnelioConstants.LastName;
                public const string Title = GalnelioConstants.Title;
                public const string IsPublished = GalnelioConstants.IsPublished;
                public const string IsPersonal = GalnelioConstants.IsPersonal;
                public const string IsInSyncWithCommunity = GalnelioConstants.IsInSyncWithCommunity;
                public const string ShortLabel = GalnelioConstants.ShortLabel;
                public const string LongLabel = GalnelioConstants.LongLabel;
                public const string DetailLabel = GalnelioConstants.DetailLabel;
                public const string ContactCompanyLabel = GalnelioConstants.ContactCompanyLabel;
                public const string CompanyContactLabel = GalnelioConstants.CompanyContactLabel;
                public const string AccountInvitationSentDateTime = GalnelioConstants.AccountInvitationSentDateTime;
                public const string ProfilePhoto = GalnelioConstants.ProfilePhoto;
                public const string PersonId = GalnelioConstants.PersonId;
                public const string Company = GalnelioConstants.Company;
            }
        }
    }
}
