/*
 * Plain holder that pairs an AppService with two strings for an authentication user and token. It
 * has no logic; each property only reads or replaces its backing field.
 */
namespace alnevan.galnelio.appservice
{
    public class AppServiceItem
    {
        private AppService _appService;
        private string _authenticationUser;
        private string _authenticationToken;

        public AppService AppService
        {
            get { return _appService; }
            set { _appService = value; }
        }

        public string AuthenticationUser
        {
            get { return _authenticationUser; }
            set { _authenticationUser = value; }
        }

        public string AuthenticationToken
        {
            get { return _authenticationToken; }
            set { _authenticationToken = value; }
        }
    }
}
