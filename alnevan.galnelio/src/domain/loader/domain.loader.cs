/*
 * Holds the element names for domain settings data, domain user data, domain records and new
 * domain users. DomainDataXml mixes three app names, setting keys and the names of typed value
 * fields. DomainXml lines up with the properties of the Domain class. NewDomainUserXml covers the
 * user being added plus registration and invitation details. Each value is the exact string that
 * code relying on it reads and writes.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.option;
using alnevan.galnelio.utility;
using System;

namespace alnevan.galnelio.domain.loader
{
	/// <summary>
	/// App names are matched against the app part of full names, such as
	/// "alnevan_DomainSettings.alnevan_DomainSettingsData".
	/// </summary>
	public static class DomainDataXml
	{
		/// <summary>
		/// Each app name matches the part before the dot of a SystemDataSourceName value:
		/// alnevan_UserManagement for DomainUserData, alnevan_DomainSettings for DomainSettingsData
		/// and alnevan_DomainTimeZone for DomainTimeZoneSettingsData.
		/// </summary>
		public const string AdminUserAppName = "alnevan_UserManagement";
		public const string DomainSettingsAppName = "alnevan_DomainSettings";
		public const string DomainTimeZoneAppName = "alnevan_DomainTimeZone";

		/// <summary>
		/// This is a setting name, distinct from DomainTimeZoneAppName, which is the app part of a
		/// full name.
		/// </summary>
		public const string DomainTimeZoneSettings = "DomainTimeZoneSettings";

		public const string DomainDefaultFontName = "DomainDefaultFontName";
		public const string DomainDefaultFontSize = "DomainDefaultFontSize";
		public const string AllowAutoApproval = "AllowAutoApproval";
		public const string AppName = "AppName";
		public const string ApprovedDomainsList = "ApprovedDomainsList";
		public const string DataItem = "DataItem";
		public const string DataType = "DataType";
		public const string DomainData = "DomainData";
		public const string DomainDatas = "DomainDatas";
		public const string DomainSubscriptionPreference = "DomainSubscriptionPreference";
		public const string DomainUserPreference = "DomainUserPreference";
		public const string DomainInactivityLockMinutes = "DomainInactivityLockMinutes";
		public const string Key = "Key";
		public const string Name = "Name";
		/// <summary>
		/// The notification values contain underscores that the constant names omit.
		/// NotifyLHDaysBefore, for example, stands for "Notify_LH_DaysBefore", so matching must use
		/// the value, not the constant's name.
		/// </summary>
		public const string NotifyLH = "Notify_LH";
		public const string NotifyLHDaysBefore = "Notify_LH_DaysBefore";
		public const string NotifySM = "Notify_SM";
		public const string NotifySMAllLicenseUsed = "Notify_SM_AllLicenseUsed";
		public const string NotifySMDaysBefore = "Notify_SM_DaysBefore";
		public const string NotifySMLicenseAutoRenewed = "Notify_SM_LicenseAutoRenewed";
		public const string NotifySMLicenseExpired = "Notify_SM_LicenseExpired";
		public const string NotifySMLicenseQty = "Notify_SM_LicenseQty";
		public const string NotifySMLicenseQtyLessThan = "Notify_SM_LicenseQtyLessThan";
		public const string ReminderInterval = "ReminderInterval";
		public const string UserManager = "UserManager";
		public const string UserManagerFirstName = "UserManagerFirstName";
		public const string UserManagerId = "UserManagerId";
		public const string UserManagerLastName = "UserManagerLastName";
		public const string UserManagerToNotify = "UserManagerToNotify";
		public const string PasswordSettings = "PasswordSettings";
		public const string ValueBoolean = "ValueBoolean";
		public const string ValueInt = "ValueInt";
		public const string ValueString = "ValueString";
		public const string ValueXml = "ValueXml";
	}

	public static class DomainUserDataXml
	{
		public const string DomainUserData = "DomainUserData";
		public const string DataKey = "DataKey";
		public const string DataXml = "DataXml";
	}

	/// <summary>
	/// After Domains, each name matches a Domain property of the same spelling, except
	/// IsPersonalDomain, which has no property of that name there.
	/// </summary>
	public static class DomainXml
	{
		public const string Domain = "Domain";
		public const string Domains = "Domains";
		public const string IsPersonalDomain = "IsPersonalDomain";
		public const string Key = "Key";
		public const string Label = "Label";
		public const string ResourceUri = "ResourceUri";
		public const string Type = "Type";
		public const string Uri = "Uri";
		public const string ServiceUri = "ServiceUri";
		public const string CreatedDateTime = "CreatedDateTime";
		public const string Cluster = "Cluster";
		public const string Code = "Code";
		public const string EnableHostServiceLog = "EnableHostServiceLog";
	}

	/// <summary>
	/// Several names differ only by the party they describe, such as DomainContactId and
	/// InviteDomainContactId, or DomainUserId, InitiatorDomainUserId and PendingDomainUserId. Pick
	/// the one for the right party.
	/// </summary>
	public static class NewDomainUserXml
	{
		public const string NewDomainUser = "NewDomainUser";
		public const string NewDomainUsers = "NewDomainUsers";
		public const string AccountLicenseId = "AccountLicenseId";
		public const string AssignmentToken = "AssignmentToken";
		public const string CommunityContactKey = "CommunityContactKey";
		public const string CommunityCompanyKey = "CommunityCompanyKey";
		public const string CommunityKey = "CommunityKey";
		public const string CompanyName = "CompanyName";
		public const string CultureCode = "CultureCode";
		public const string DomainContactId = "DomainContactId";
		public const string InviteDomainContactId = "InviteDomainContactId";
		public const string DomainContactDomainId = "DomainContactDomainId";
		public const string DomainId = "DomainId";
		public const string DomainKey = "DomainKey";
		public const string DomainUserId = "DomainUserId";
		public const string EmailAddress = "EmailAddress";
		public const string ErrorContent = "ErrorContent";
		public const string FirstName = "FirstName";
		public const string FooterContent = "FooterContent";
		public const string HeaderContent = "HeaderContent";
		public const string InDomainCompany = "InDomainCompany";
		public const string InitiatorContactName = "InitiatorContactName";
		public const string InitiatorDomainUserId = "InitiatorDomainUserId";
		public const string LastName = "LastName";
		public const string OriginatingCompanyName = "OriginatingCompanyName";
		public const string PendingDomainUserId = "PendingDomainUserId";
		public const string PersonId = "PersonId";
		public const string SubscriptionId = "SubscriptionId";
		public const string WorkflowKey = "WorkflowKey";

		//This is specific to Registration
		public const string RegistrationType = "RegistrationType";
		public const string RegistrationInfo = "RegistrationInfo";
		public const string RegistrationIsNew = "RegistrationIsNew";
		public const string RegisteredFirstName = "RegisteredFirstName";
		public const string RegisteredLastName = "RegisteredLastName";
		public const string RegisteredEmailAddress = "RegisteredEmailAddress";
		public const string RegisteredAccountId = "RegisteredAccountId";
		public const string RegisteredAccountHasLicense = "RegisteredAccountHasLicense";
		public const string RegisteredPersonId = "RegisteredPersonId";
		public const string RegisteredDomainId = "RegisteredDomainId";
		public const string RegisteredCompany = "RegisteredCompany";
		public const string CurrencyCode = "CurrencyCode";
		//Invitation
		public const string Name = "Name";
		public const string Id = "Id";
		public const string Key = "Key";
		public const string PrimaryAddress = "PrimaryAddress";
		public const string InitiatorEmailAddress = "InitiatorEmailAddress";
	}
}
