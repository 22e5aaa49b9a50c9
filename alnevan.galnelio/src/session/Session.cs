/*
 * Mutable record of one signed-in session: token, domain keys and URIs, culture, time zone,
 * service and domain lists, and account flags. Each is a get/set property over a private field,
 * except MinimumRequiredVersion, which is auto-implemented. SessionInstance reads these values
 * live to resolve the current domain's settings, and falls back to the default and personal domain
 * fields here when no domain is chosen. The constructor pre-creates the time zone and the three
 * lists, so a fresh instance never returns null for them. PersonalDomain, CommunityDomain and
 * DomainFontData start null until assigned.
 */
using System.Collections.Generic;
using alnevan.galnelio.domain;
using alnevan.galnelio.service;

namespace alnevan.galnelio.session
{
    public class Session
    {
        /// <summary>
        /// The Default* fields are the fallback SessionInstance uses for the key, URI and resource
        /// URI when its Domain is null.
        /// </summary>
        private string _defaultDomainKey;
        private string _defaultDomainResourceUri;
        private string _defaultDomainUri;
        private string _gatewayUri;
        private string _gatewayServiceUri;
        private string _domainNotificationUri;
        private bool _passwordIsExpired;
        private string _personalDomainKey;
        private string _personalDomainResourceUri;
        private string _personalDomainUri;
        private string _sessionToken;
        private string _cultureCode;
        /// <summary>
        /// Written as timezone.TimeZone because this file has no using for that namespace; it
        /// resolves against the enclosing alnevan.galnelio namespace.
        /// </summary>
        private timezone.TimeZone _timeZone;
        private string _platformBuild;
        private List<Domain> _companyDomains;
        private List<ServiceUri> _serviceUris;
        private int _serviceVersion;
        /// <summary>
        /// PersonalDomain must be set before SessionInstance reads CurrentServiceUri or
        /// CurrentCluster with no Domain selected, because those getters dereference it directly.
        /// </summary>
        private Domain _personalDomain;
        private Domain _communityDomain;
        private List<DomainProfile> _domainProfiles;
        private string _environment;
        private string _username;
        /// <summary>
        /// Stored exactly as given, with no range check, so zero or negative values pass through
        /// unchanged.
        /// </summary>
        private int _inActivityLockMinutes;
        private DomainFontData _domainFontData;

        public string DefaultDomainKey
        {
            get { return _defaultDomainKey; }
            set { _defaultDomainKey = value; }
        }

        public string DefaultDomainResourceUri
        {
            get { return _defaultDomainResourceUri; }
            set { _defaultDomainResourceUri = value; }
        }

        public string DefaultDomainUri
        {
            get { return _defaultDomainUri; }
            set { _defaultDomainUri = value; }
        }

        public string GatewayUri
        {
            get { return _gatewayUri; }
            set { _gatewayUri = value; }
        }

        public string GatewayServiceUri
        {
            get { return _gatewayServiceUri; }
            set { _gatewayServiceUri = value; }
        }

        public string DomainNotificationUri
        {
            get { return _domainNotificationUri; }
            set { _domainNotificationUri = value; }
        }

        public bool PasswordIsExpired
        {
            get { return _passwordIsExpired; }
            set { _passwordIsExpired = value; }
        }

        public string PersonalDomainKey
        {
            get { return _personalDomainKey; }
            set { _personalDomainKey = value; }
        }

        public string PersonalDomainResourceUri
        {
            get { return _personalDomainResourceUri; }
            set { _personalDomainResourceUri = value; }
        }

        public string PersonalDomainUri
        {
            get { return _personalDomainUri; }
            set { _personalDomainUri = value; }
        }

        public string SessionToken
        {
            get { return _sessionToken; }
            set { _sessionToken = value; }
        }

        public string CultureCode
        {
            get { return _cultureCode; }
            set { _cultureCode = value; }
        }

        public timezone.TimeZone TimeZone
        {
            get { return _timeZone; }
            set { _timeZone = value; }
        }

        public string PlatformBuild
        {
            get { return _platformBuild; }
            set { _platformBuild = value; }
        }

        /// <summary>
        /// Each setter replaces the whole list and accepts null, which undoes the constructor's
        /// empty-list default.
        /// </summary>
        public List<Domain> CompanyDomains
        {
            get { return _companyDomains; }
            set { _companyDomains = value; }
        }

        public List<ServiceUri> ServiceUris
        {
            get { return _serviceUris; }
            set { _serviceUris = value; }
        }

        public int ServiceVersion
        {
            get { return _serviceVersion; }
            set { _serviceVersion = value; }
        }

        public Domain PersonalDomain
        {
            get { return _personalDomain; }
            set { _personalDomain = value; }
        }

        public Domain CommunityDomain
        {
            get { return _communityDomain; }
            set { _communityDomain = value; }
        }

        public List<DomainProfile> DomainProfiles
        {
            get { return _domainProfiles; }
            set { _domainProfiles = value; }
        }

        public string Environment
        {
            get { return _environment; }
            set { _environment = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public int InactivityLockMinutes
        {
            get { return _inActivityLockMinutes; }
            set { _inActivityLockMinutes = value; }
        }

        /// <summary>
        /// Not touched by the constructor, so it stays null until assigned.
        /// </summary>
        public string MinimumRequiredVersion { get; set; }

        public DomainFontData DomainFontData
        {
            get { return _domainFontData; }
            set { _domainFontData = value; }
        }

        /// <summary>
        /// The four initialisations are independent, so their order does not matter, and callers
        /// can add to the lists straight away without null checks.
        /// </summary>
        public Session()
        {
            TimeZone = new timezone.TimeZone();
            CompanyDomains = new List<Domain>();
            ServiceUris = new List<ServiceUri>();
            DomainProfiles = new List<DomainProfile>();
        }
    }
}
