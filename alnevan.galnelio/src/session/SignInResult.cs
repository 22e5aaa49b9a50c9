/*
 * Sign-in result that pairs the created Session with a list of Domains; both are plain settable
 * properties that stay null until assigned.
 */
using System.Collections.Generic;
using alnevan.galnelio.domain;

namespace alnevan.galnelio.session
{
    public class SignInResult
    {
        private List<Domain> _domains;
        private Session _session;
        
        public List<Domain> Domains
        {
            get { return _domains; }
            set { _domains = value; }
        }

        public Session Session
        {
            get { return _session; }
            set { _session = value; }
        }
    }
}
