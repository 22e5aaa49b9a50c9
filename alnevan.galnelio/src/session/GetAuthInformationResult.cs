/*
 * Plain data holder with four settable properties, each backed by its own private field: a profile
 * image URL, a user's full name, an SSO flag and an SSO connection name, with no validation or
 * defaults.
 */
namespace alnevan.galnelio.session
{
    public class GetAuthInformationResult
    {
        private string _profileImageUrl;
        private string _userFullName;
        private bool _ssoEnabled;
        private string _ssoConnectionName;

        public string ProfileImageUrl
        {
            get { return _profileImageUrl; }
            set { _profileImageUrl = value; }
        }

        public string UserFullName
        {
            get { return _userFullName; }
            set { _userFullName = value; }
        }

        public bool SsoEnabled
        {
            get { return _ssoEnabled; }
            set { _ssoEnabled = value; }
        }

        public string SsoConnectionName
        {
            get { return _ssoConnectionName; }
            set { _ssoConnectionName = value; }
        }
    }
}
