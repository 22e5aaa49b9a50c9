/*
 * Sign-in request type that adds no members of its own. Its three constructors pass their
 * arguments unchanged to the matching CreateSessionRequest constructors, and the longest also
 * forwards a time zone key and an EULA acceptance flag.
 */
namespace alnevan.galnelio.session
{
    public class SignInRequest : CreateSessionRequest
    {
        public SignInRequest() { }

        public SignInRequest(string authServer, string appHostKey, string appHostVersion, string username, string password,
            string cultureCode) : base(authServer, appHostKey, appHostVersion, username, password, cultureCode) { }

        public SignInRequest(string authServer, string appHostKey, string appHostVersion, string username, string password,
            string cultureCode, string timeZoneKey, bool acceptEula) : base(authServer, appHostKey, appHostVersion, username,
                password, cultureCode, timeZoneKey, acceptEula) { }
    }
}
