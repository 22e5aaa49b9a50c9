/*
 * Holds a domain's settings as plain get/set properties, with no validation or behavior of its
 * own. Only the three lists are created in the constructor. A new instance therefore starts with
 * empty lists, while PasswordSettings, DomainTimeZone and the font values start null and the
 * numeric values start at zero.
 */
namespace alnevan.galnelio.domain
{
    public class DomainSettingsData
    {
        string _domainDefaultFontName;
        string _domainDefaultFontSize;
        /// <summary>
        /// Backing field for InactivityLockMinutes, declared at the top with the font fields rather
        /// than beside its property; nothing here bounds its value, so zero or negative numbers are
        /// stored as given.
        /// </summary>
        int _domainInactivityLockMinutes;

        #region Constructors
        /// <summary>
        /// Creating the lists here lets callers Add to them right away; the setters still accept
        /// null, so code that replaces a list must not assume it is non-null afterwards.
        /// </summary>
        public DomainSettingsData()
        {
            // ListInitializers for the Lists of strings and longs
            ApprovedDomainsList = new System.Collections.Generic.List<string>();
            UserManagerIDsToNotifyList = new System.Collections.Generic.List<long>();
            UserManagerList = new System.Collections.Generic.List<DomainUser>();
        }
        #endregion Constructors

        #region Domain Setting Properties
        bool _allowAutoApproval;
        public bool AllowAutoApproval { get { return _allowAutoApproval; } set { _allowAutoApproval = value; } }

        System.Collections.Generic.List<string> _approvedDomainsList;
        public System.Collections.Generic.List<string> ApprovedDomainsList { get { return _approvedDomainsList; } set { _approvedDomainsList = value; } }

        long _domainId;
        public long DomainId { get { return _domainId; } set { _domainId = value; } }

        long _reminderInterval;
        public long ReminderInterval { get { return _reminderInterval; } set { _reminderInterval = value; } }

        System.Collections.Generic.List<long> _userManagerIDsToNotifyList;
        public System.Collections.Generic.List<long> UserManagerIDsToNotifyList { get { return _userManagerIDsToNotifyList; } set { _userManagerIDsToNotifyList = value; } }

        System.Collections.Generic.List<DomainUser> _userManagerList;
        public System.Collections.Generic.List<DomainUser> UserManagerList { get { return _userManagerList; } set { _userManagerList = value; } }

        private alnevan.galnelio.account.PasswordSettingData _passwordSettings;
        public alnevan.galnelio.account.PasswordSettingData PasswordSettings
        {
            get { return _passwordSettings; }
            set { _passwordSettings = value; }
        }

        private alnevan.galnelio.timezone.TimeZone _domainTimeZone;

        public alnevan.galnelio.timezone.TimeZone DomainTimeZone { 
          get { return _domainTimeZone; } 
          set { _domainTimeZone = value; } 
        }

        public string DomainDefaultFontName
        {
            get { return _domainDefaultFontName; }
            set { _domainDefaultFontName = value; }
        }

        /// <summary>
        /// The font size is kept as a string, so any unit or numeric check is left to the code that
        /// reads it.
        /// </summary>
        public string DomainDefaultFontSize
        {
          get { return _domainDefaultFontSize; }
          set { _domainDefaultFontSize = value; }
        }

        public int InactivityLockMinutes {
          get { return _domainInactivityLockMinutes; }
          set { _domainInactivityLockMinutes = value; }
        }

        #endregion Domain Setting Properties
    }
}
