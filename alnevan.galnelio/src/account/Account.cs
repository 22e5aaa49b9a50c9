/*
 * Defines serializable data-contract types for user accounts: the account itself, its activation
 * status, and its challenge questions. Only properties marked [DataMember] are written and read by
 * a DataContractSerializer, so a new property needs that attribute to travel with the object. The
 * types hold plain data; the only logic is the copy constructor on Account.
 */
using System;
using System.Runtime.Serialization;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;

namespace alnevan.galnelio.account
{
  [DataContract]
  public class Account
  {
    public Account() { }
    /// <summary>
    /// Copies the login, status, domain, person, culture and time-zone values from source into a
    /// new instance. Source must not be null, because it is dereferenced at once.
    /// </summary>
    public Account(Account source)
    {
      this.DefaultDomainId = source.DefaultDomainId;
      this.Id = source.Id;
      this.IsActive = source.IsActive;
      this.Password = source.Password;
      this.PasswordIsExpired = source.PasswordIsExpired;
      this.PersonalDomainId = source.PersonalDomainId;
      // PersonId is rebuilt from the Guid's string form, which parses back to an equal value.
      this.PersonId = new System.Guid(source.PersonId.ToString());
      this.DefaultCultureCode = source.DefaultCultureCode;
      this.Username = source.Username;
      this.TimeZoneId = source.TimeZoneId;
    }
    [DataMember]
    public string DefaultCultureCode { get; set; }
    [DataMember]
    public long DefaultDomainId { get; set; }
    [DataMember]
    public long Id { get; set; }
    [DataMember]
    public bool IsActive { get; set; }
    [DataMember]
    public string Password { get; set; }
    [DataMember]
    public bool PasswordIsExpired { get; set; }
    [DataMember]
    public Guid PersonId { get; set; }
    [DataMember]
    public long PersonalDomainId { get; set; }
    [DataMember]
    public string Username { get; set; }
    [DataMember]
    public byte TimeZoneId { get; set; }
    [DataMember]
    public string Label { get; set; }
    [DataMember]
    public bool LatestPlatformEulaAccepted { get; set; }
    [DataMember]
    public string AcceptedPlatformEulaName { get; set; }
    [DataMember]
    public int AcceptedPlatformEulaVersion { get; set; }
    [DataMember]
    public DateTime AcceptedPlatformEulaDate { get; set; }
    /// <summary>
    /// This is nullable, so the value can be absent, whereas AcceptedPlatformEulaDate defaults to
    /// DateTime.MinValue when unset.
    /// </summary>
    [DataMember]
    public DateTime? ActivationDateTime { get; set; }

  }

  [DataContract]
  public class AccountActivationStatus
  {

    [DataMember]
    public bool IsPending { get; set; }

    [DataMember]
    public Guid ActivationLinkGuid { get; set; }

  }

  [DataContract]
  public class AccountChallengeQuestion
  {
    [DataMember]
    public long AccountId { get; set; }
    [DataMember]
    public string Answer { get; set; }
    [DataMember]
    public long Id { get; set; }
    [DataMember]
    public string QuestionText { get; set; }
  }
}
