/*
 * Holds the data sent to and returned from the activation backend for one user's registration,
 * together with the company that user creates or joins. Activation starts with empty license, step
 * and invite lists, so callers can add to them without null checks. ActivationCompany starts as a
 * new company with an empty workflow key. Registration fills one Activation per configured user,
 * saves it, then adds culture and licenses to the returned copy before registering it.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using alnevan.galnelio.account;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.registration
{
	public sealed class Activation
	{
		public ActivationCompany Company { get; set; }

		public List<ActivationLicense> Licenses { get; set; }
		public List<ActivationStep> Steps { get; set; }
		public List<ActivationInvite> Invites { get; set; }

		public long Id { get; set; }
		public bool IsActive { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string EmailAddress { get; set; }
		public string Code { get; set; }
		public string Password { get; set; }
		public string TimeZone { get; set; }
		public string ChallengeQuestion { get; set; }
		public string ChallengeAnswer { get; set; }
		public bool ShowPurchasing { get; set; }
		public long DomainContactId { get; set; }
		public long PendingDomainUserId { get; set; }
		public long ProfileDomainUserId { get; set; }
		public string AssignmentToken { get; set; }

		public string CultureCode { get; set; }
		public bool AutoJoin { get; set; }

		public string ActivationScenarioKey { get; set; }

		public Activation()
		{
			this.Licenses = new List<ActivationLicense>();
			this.Steps = new List<ActivationStep>();
			this.Invites = new List<ActivationInvite>();
		}
    }

    public sealed class ActivationCompany
    {
		public ActivationCompany()
		{
			Type = CompanyType.New;
			JoinDomainWorkflowKey = new EntityKey();
		}

		public long Id { get; set; }
		/// <summary>
		/// Registration sets this to Existing after a domain's first user registers, so every later
		/// user of the same shared company object joins it instead of creating it.
		/// </summary>
		public CompanyType Type { get; set; }
		public string DomainKey { get; set; }
		public string Name { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string Country { get; set; }
		public string StateProvince { get; set; }
		public string StateProvinceCode { get; set; }
		public string PostalCode { get; set; }
		public string TimeZone { get; set; }
		public string CurrencyCode { get; set; }
		public EntityKey JoinDomainWorkflowKey { get; set; }
    }
}
