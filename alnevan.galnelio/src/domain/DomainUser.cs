/*
 * Describes one user of a domain as plain mutable properties, with no validation or behavior. The
 * constructor only creates the Groups list. Every other member starts at its type default: strings
 * are null, flags false, numbers zero and LastLoginDate is default(DateTime) until set.
 */
namespace alnevan.galnelio.domain
{
  public class DomainUser
  {
    private System.Collections.Generic.List<alnevan.galnelio.group.Group> _groups;

    #region Constructors
    public DomainUser()
    {
      // Groups is set through the property rather than the field, giving each new user an empty
      // list; a caller can still assign null through the setter.
      Groups = new System.Collections.Generic.List<alnevan.galnelio.group.Group>();
    }
    #endregion Constructors

    #region Domain User Properties
    private string _companyName;
    public string CompanyName
    {
      get { return this._companyName; }
      set { _companyName = value; }
    }

    private string _emailAddress;
    public string EmailAddress
    {
      get { return this._emailAddress; }
      set { _emailAddress = value; }
    }

    private string _firstName;
    public string FirstName
    {
      get { return this._firstName; }
      set { _firstName = value; }
    }

    public System.Collections.Generic.List<alnevan.galnelio.group.Group> Groups
    {
      get { return this._groups; }
      set { this._groups = value; }
    }

    private bool _hasLicense;
    public bool HasLicense
    {
      get { return this._hasLicense; }
      set { this._hasLicense = value; }
    }

    /// <summary>
    /// The explicit zero matches the default for long, so Id, like SubscriptionId, reads as zero on
    /// a user whose value was never assigned.
    /// </summary>
    private long _id = 0;
    public long Id
    {
      get { return this._id; }
      set { _id = value; }
    }

    private bool _isActive;
    public bool IsActive
    {
      get { return this._isActive; }
      set { this._isActive = value; }
    }
        
    private bool _isDomainLicense;
    public bool IsDomainLicense
    {
      get { return this._isDomainLicense; }
      set { this._isDomainLicense = value; }
    }

    private bool _isEmployee;
    public bool IsEmployee
    {
      get { return this._isEmployee; }
      set { this._isEmployee = value; }
    }

    private bool _isPending;
    public bool IsPending
    {
      get { return this._isPending; }
      set { this._isPending = value; }
    }

    /// <summary>
    /// LastLoginDate is a non-nullable DateTime, so an unset login cannot be null and shows up as
    /// the type default until a value is assigned.
    /// </summary>
    private System.DateTime _lastLoginDate;
    public System.DateTime LastLoginDate
    {
      get { return this._lastLoginDate; }
      set { this._lastLoginDate = value; }
    }

    private string _lastName;
    public string LastName
    {
      get { return this._lastName; }
      set { _lastName = value; }
    }

    private string _licenseState;
    public string LicenseState
    {
      get { return this._licenseState; }
      set { this._licenseState = value; }
    }

    /// <summary>
    /// Status, LicenseState and UserType are free-form strings; no set of allowed values is
    /// enforced here.
    /// </summary>
    private string _status;
    public string Status
    {
      get { return this._status; }
      set { _status = value; }
    }

    private long _subscriptionId = 0;
    public long SubscriptionId
    {
      get { return this._subscriptionId; }
      set { this._subscriptionId = value; }
    }

    private string _userType;
    public string UserType
    {
      get { return this._userType; }
      set { this._userType = value; }
    }

    #endregion Domain User Properties
  }
}
