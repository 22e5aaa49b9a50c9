/*
 * Holds the string names of session XML elements as constants, each value equal to its own
 * constant name.
 */
using System;

namespace alnevan.galnelio.session.loader
{
	public class SessionXml
	{
		/// <summary>
		/// Many values match the literal names SessionLoader reads and writes, such as
		/// SessionToken, CompanyDomains and DomainNotificationUri. SessionLoader uses its own
		/// literals, so changing a value here alone does not change what it produces.
		/// </summary>
		public const string DomainNotificationUri = "DomainNotificationUri";
        public const string CompanyDomains = "CompanyDomains";
        public const string PersonalDomain = "PersonalDomain";
        public const string CommunityDomain = "CommunityDomain";
        public const string CultureCode = "CultureCode";
        public const string DomainProfiles = "DomainProfiles";
		/// <summary>
		/// Matches the root element name that SessionLoader.CreateXml creates.
		/// </summary>
		public const string Session = "Session";
		public const string UserLabel = "UserLabel";
		public const string UserCommunityContactEntityKey = "UserCommunityContactEntityKey";
		public const string DomainContactEntityKey = "DomainContactEntityKey";
		public const string UserCommunityContactEntityId = "UserCommunityContactEntityId";
		public const string DomainContactEntityId = "DomainContactEntityId";
		public const string Environment = "Environment";
		public const string SessionToken = "SessionToken";
		public const string DefaultDomainKey = "DefaultDomainKey";
		public const string DefaultDomainResourceUri = "DefaultDomainResourceUri";
		public const string DefaultDomainUri = "DefaultDomainUri";
		public const string PersonalDomainKey = "PersonalDomainKey";
		public const string PersonalDomainResourceUri = "PersonalDomainResourceUri";
		public const string PersonalDomainUri = "PersonalDomainUri";
		public const string PasswordIsExpired = "PasswordIsExpired";
		public const string PlatformBuild = "PlatformBuild";
		public const string GatewayUri = "GatewayUri";
		public const string GatewayServiceUri = "GatewayServiceUri";
		/// <summary>
		/// TimeZoneId and ServiceUri name single values. The TimeZone element that SessionLoader
		/// reads has no constant here, while ServiceUris does.
		/// </summary>
		public const string TimeZoneId = "TimeZoneId";
		public const string ServiceUri = "ServiceUri";
		public const string ServiceUris = "ServiceUris";
		public const string ServiceVersion = "ServiceVersion";
		public const string InactivityLockMinutes = "InactivityLockMinutes";
		public const string Username = "Username";
		public const string MinimumRequiredVersion = "MinimumRequiredVersion";
		/// <summary>
		/// SessionLoader reads the font data section from an element with this name.
		/// </summary>
		public const string DomainFontData = "DomainFontData";
	}
}
