/*
 * Carries data between calls as plain settable properties: NewDomainUser gathers contact, company,
 * registration and initiator details, and SsoSettingsData holds an SSO flag and a connection name.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.domain
{
    public class NewDomainUser
    {
        public EntityKey CommunityContactKey { get; set; }
        public EntityKey CommunityCompanyKey { get; set; }
        public string OriginatingCompanyName { get; set; }
        public string CompanyName { get; set; }
        public string CultureCode { get; set; }
        public long DomainContactDomainId { get; set; }
        public long DomainContactId { get; set; }
        public long InviteDomainContactId { get; set; }
        public long DomainId { get; set; }
        public string DomainKey { get; set; }
        public long DomainUserId { get; set; }
        public string EmailAddress { get; set; }
        public string ErrorContent { get; set; }
        public string FirstName { get; set; }
        public string FooterContent { get; set; }
        public string HeaderContent { get; set; }
        public bool InDomainCompany { get; set; }
        public string InitiatorContactName { get; set; }
        public long InitiatorDomainUserId { get; set; }
        public string InitiatorEmailAddress { get; set; }
        public string LastName { get; set; }
        public long PendingDomainUserId { get; set; }
        public long ProfileDomainUserId { get; set; }
        public Guid PersonId { get; set; }
        public long RegisteredAccountId { get; set; }
        public long RegisteredDomainId { get; set; }
        public string RegisteredEmailAddress { get; set; }
        public string RegisteredFirstName { get; set; }
        public string RegisteredLastName { get; set; }
        public Guid RegisteredPersonId { get; set; }
        public bool RegistrationIsNew { get; set; }
        public EntityKey WorkflowKey { get; set; }
        public string AssignmentToken { get; set; }
        public CompanyRegistration RegisteredCompany { get; set; }
        public DomainRegistrationType RegistrationType { get; set; }

        public NewDomainUser()
        {
            // Starting with a CompanyRegistration lets callers set RegisteredCompany members right
            // after construction without a null check; the setter can still replace it with null.
            this.RegisteredCompany = new CompanyRegistration();
        }

        public bool HasCommunityCompany
        {
            // True only when a key is set and that key does not report itself empty; a null key
            // and an empty key both give false, so callers can use this instead of checking
            // CommunityCompanyKey themselves.
            get { return this.CommunityCompanyKey != null && !this.CommunityCompanyKey.IsEmpty(); }
        }

    }

    /// <summary>
    /// Two-field holder whose properties just read and write their backing fields; a new instance
    /// has SSO off and a null connection name.
    /// </summary>
    public class SsoSettingsData
    {
        private bool _ssoEnabled;
        private string _ssoConnectionName;

        public bool SsoEnabled
        {
            get { return this._ssoEnabled; }
            set { this._ssoEnabled = value; }
        }

        public string SsoConnectionName
        {
            get { return this._ssoConnectionName; }
            set { this._ssoConnectionName = value; }
        }
    }
}
