/*
 * Defines domain and license error codes, enums for domain registration, domain type and domain
 * user data commands, and the Domain class. Domain holds one domain's key, label, service
 * addresses and settings as plain properties with no logic. DomainXml in the loader namespace
 * names the same fields.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.option;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.domain
{
	/// <summary>
	/// Domain codes use the 5000s and license codes the 7000s, apart from the API 1000s and entity
	/// 6000s, so a code's thousands range shows its group. CommandNotImplemented (5004) sits
	/// between the key codes and UserAlreadyHasAnAccount (5005).
	/// </summary>
	public static class DomainErrorCode
	{
		public const int DomainErrorGeneral = 5000;
		public const int DomainKeyInUse = 5002;
		public const int DomainKeyInvalid = 5001;
		public const int EmailNotFound = 5003;
		public const int UserAlreadyHasAnAccount = 5005;

		public const int CommandNotImplemented = 5004;
	}

	public enum DomainRegistrationType
	{
		New = 0,
		Join = 1,
		Invite = 2
	}

	public enum DomainType
	{
		Default = 0,
		Personal = 1,
		Company = 2,
		Community = 3
	}

	public enum DomainUserDataCommand
	{
		Remove,
		Save,
		Get
	}

	public enum DomainUserDataKey
	{
		RecentAppGroups
	}

	public static class LicenseErrorCode
	{
		public const int LicenseErrorGeneral = 7000;
		public const int LicenseRevokeAdminError = 7001;
		public const int LicenseGrantAccessDenied = 7010;
		public const int LicenseRevokeAccessDenied = 7020;
		public const int LicenseViewAccessDenied = 7030;
	}

	/// <summary>
	/// A domain the user can work in, with the addresses of its services.
	/// </summary>
	public class Domain
	{
		public string Key { get; set; }

		public string Label { get; set; }

		public string Uri { get; set; }

		public string ResourceUri { get; set; }

		public string ServiceUri { get; set; }

		public string Code { get; set; }

		/// <summary>
		/// Unset, this holds DomainType.Default (0).
		/// </summary>
		public DomainType Type { get; set; }

		public long Cluster { get; set; }

		public bool EnableHostServiceLog { get; set; }

		/// <summary>
		/// A DateTime that is never set holds DateTime.MinValue.
		/// </summary>
		public DateTime CreatedDateTime { get; set; }
	}
}
