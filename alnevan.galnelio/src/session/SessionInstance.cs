/*
 * Pairs a Session with an optionally selected Domain and DomainProfile, and resolves "current"
 * values from them. Each Current* getter that has a choice reads the Domain when it is non-null
 * and otherwise falls back to the Session. Nothing is copied, so assigning a new Domain or Session
 * changes every derived value at once. All other getters simply forward to the Session, so they
 * need it to be non-null.
 */
using alnevan.galnelio.domain;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.session
{
    public class SessionInstance
    {
        private Session _session;
        private Domain _domain;
        private string _domainShareId;
        private DomainProfile _domainProfile;

        public Session Session
        {
            get { return _session; }
            set { _session = value; }
        }

        public Domain Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        public DomainProfile DomainProfile
        {
            get { return _domainProfile; }
            set { _domainProfile = value; }
        }

        public string Environment
        {
            get { return Session.Environment; }
        }

        public string CurrentSessionToken
        {
            get { return Session.SessionToken; }
        }

        public string CurrentCultureCode
        {
            get { return Session.CultureCode; }
        }

        /// <summary>
        /// With Domain null, this getter, CurrentDomainUri and CurrentDomainKey return the
        /// Session's Default* values. For example, a null Domain with DefaultDomainKey set makes
        /// CurrentDomainKey return that default.
        /// </summary>
        public string CurrentDomainResourceUri
        {
            get { return Domain != null ? Domain.ResourceUri : Session.DefaultDomainResourceUri; }
        }

        public string CurrentDomainUri
        {
            get { return Domain != null ? Domain.Uri : Session.DefaultDomainUri; }
        }

        /// <summary>
        /// Unlike the key and URI getters, this getter and CurrentCluster fall back to
        /// Session.PersonalDomain, which must then be non-null.
        /// </summary>
        public string CurrentServiceUri
        {
            get { return Domain != null ? Domain.ServiceUri : Session.PersonalDomain.ServiceUri; }
        }

        public long CurrentCluster
        {
            get { return Domain != null ? Domain.Cluster : Session.PersonalDomain.Cluster; }
        }

        public string PersonalDomainKey
        {
            get { return Session.PersonalDomainKey; }
        }

        public string CurrentDomainKey
        {
            get { return Domain != null ? Domain.Key : Session.DefaultDomainKey; }
        }
        public string CurrentGatewayUri
        {
            get { return Session.GatewayUri; }
        }

        public string CurrentDomainNotificationUri
        {
            get { return Session.DomainNotificationUri; }
        }

        public TimeZone TimeZone
        {
            get { return Session.TimeZone; }
        }

        /// <summary>
        /// There are no null checks. A null session fails only later, when a forwarding getter is
        /// read. A null domain is allowed and selects the fallbacks.
        /// </summary>
        public SessionInstance(Session session, Domain domain, DomainProfile domainProfile)
        {
            DomainProfile = domainProfile;
            Session = session;
            Domain = domain;
        }

        /// <summary>
        /// Runs the three-argument constructor first and then records the share id; the other
        /// constructor leaves it null.
        /// </summary>
        public SessionInstance(Session session, Domain domain, DomainProfile domainProfile, string domainShareId)
            : this(session, domain, domainProfile)
        {
            DomainShareId = domainShareId;
        }
    }
}
