/*
 * Converts a Session to and from XML. CreateFromXml copies scalar fields from same-named children.
 * It builds time zone, domains, service URIs, domain profiles and font data only when their child
 * elements exist, delegating each to a shared loader. CreateXml writes the same fields back
 * through those loaders. Because elements are looked up by name, the order in which CreateXml
 * writes them does not matter to CreateFromXml.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using alnevan.galnelio.domain;
using alnevan.galnelio.domain.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.@get;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.save;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.timezone.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;

namespace alnevan.galnelio.session.loader
{
	public class SessionLoader
	{
		/// <summary>
		/// Created once in the static constructor and shared by every SessionLoader instance.
		/// </summary>
		private static DomainLoader _domainLoader;
		private static TimeZoneLoader _timeZoneLoader;
		private static ServiceUriLoader _serviceUriLoader;
		private static DomainProfileLoader _domainProfileLoader;

		static SessionLoader()
		{
			_domainLoader = new DomainLoader();
			_timeZoneLoader = new TimeZoneLoader();
			_serviceUriLoader = new ServiceUriLoader();
			_domainProfileLoader = new DomainProfileLoader();
		}

		public Session CreateFromXml(XElement sessionXml)
		{
			// Scalars are read through the GetString, GetBool and GetInt helpers, and only
			// InactivityLockMinutes passes an explicit default of 0.
			Session session = new Session
			{
				SessionToken = sessionXml.GetString("SessionToken"),
				DefaultDomainKey = sessionXml.GetString("DefaultDomainKey"),
				DefaultDomainUri = sessionXml.GetString("DefaultDomainUri"),
				DefaultDomainResourceUri = sessionXml.GetString("DefaultDomainResourceUri"),
				PersonalDomainKey = sessionXml.GetString("PersonalDomainKey"),
				PersonalDomainUri = sessionXml.GetString("PersonalDomainUri"),
				PersonalDomainResourceUri = sessionXml.GetString("PersonalDomainResourceUri"),
				PasswordIsExpired = sessionXml.GetBool("PasswordIsExpired"),
				GatewayUri = sessionXml.GetString("GatewayUri"),
				GatewayServiceUri = sessionXml.GetString("GatewayServiceUri"),
				CultureCode = sessionXml.GetString("CultureCode"),
				DomainNotificationUri = sessionXml.GetString("DomainNotificationUri"),
				PlatformBuild = sessionXml.GetString("PlatformBuild"),
				ServiceVersion = sessionXml.GetInt("ServiceVersion"),
				Environment = sessionXml.GetString("Environment"),
				InactivityLockMinutes = sessionXml.GetInt("InactivityLockMinutes", 0),
				Username = sessionXml.GetString("Username"),
				MinimumRequiredVersion = sessionXml.GetString("MinimumRequiredVersion"),
			};

			// Each optional section below is skipped when its element is missing, leaving whatever
			// the new Session already holds for that member.
			var timeZoneXml = sessionXml.Element("TimeZone");
			if (timeZoneXml != null)
			{
				session.TimeZone = _timeZoneLoader.CreateFromXml(timeZoneXml);
			}

			var companyDomainsXml = sessionXml.Element("CompanyDomains");
			if (companyDomainsXml != null)
			{
				// Lists are appended with AddRange to the collections the Session already owns,
				// not replaced.
				session.CompanyDomains.AddRange(_domainLoader.CreateListFromXml(companyDomainsXml));
			}

			var personalDomainXml = sessionXml.Element("PersonalDomain");
			if (personalDomainXml != null)
			{
				session.PersonalDomain = _domainLoader.CreateFromXml(personalDomainXml);
			}

			var communityDomainXml = sessionXml.Element("CommunityDomain");
			if (communityDomainXml != null)
			{
				session.CommunityDomain = _domainLoader.CreateFromXml(communityDomainXml);
			}

			XElement serviceUrisXml = sessionXml.Element("ServiceUris");
			if (serviceUrisXml != null)
			{
				session.ServiceUris.AddRange(_serviceUriLoader.CreateListFromXml(serviceUrisXml));
			}

			var domainProfileXml = sessionXml.Element("DomainProfiles");
			if (domainProfileXml != null)
			{
				session.DomainProfiles.AddRange(_domainProfileLoader.CreateListFromXml(domainProfileXml));
			}

			var domainFontDataXml = sessionXml.Element("DomainFontData");
			if (domainFontDataXml != null)
			{
				// The DomainFontData element is wrapped as a property collection before the font
				// data object is built from it.
				PropertyCollection propertyCollection = new PropertyCollection(domainFontDataXml, "");
				session.DomainFontData = new alnevan.galnelio.domain.DomainFontData(propertyCollection);
			}

			return session;
		}

		public XElement CreateXml(Session session)
		{
			var xmlElem = new XElement("Session");

			xmlElem.SetValue("SessionToken", session.SessionToken);
			xmlElem.SetValue("DefaultDomainKey", session.DefaultDomainKey);
			xmlElem.SetValue("DefaultDomainUri", session.DefaultDomainUri);
			xmlElem.SetValue("DefaultDomainResourceUri", session.DefaultDomainResourceUri);
			xmlElem.SetValue("PersonalDomainKey", session.PersonalDomainKey);
			xmlElem.SetValue("PersonalDomainUri", session.PersonalDomainUri);
			xmlElem.SetValue("PersonalDomainResourceUri", session.PersonalDomainResourceUri);
			xmlElem.SetValue("PasswordIsExpired", session.PasswordIsExpired, false);
			xmlElem.SetValue("GatewayUri", session.GatewayUri);
			xmlElem.SetValue("GatewayServiceUri", session.GatewayServiceUri);
			xmlElem.SetValue("CultureCode", session.CultureCode);
			xmlElem.SetValue("DomainNotificationUri", session.DomainNotificationUri);
			xmlElem.SetValue("PlatformBuild", session.PlatformBuild);
			xmlElem.SetValue("ServiceVersion", session.ServiceVersion, 0);
			xmlElem.SetValue("Environment", session.Environment);
			xmlElem.SetValue("InactivityLockMinutes", session.InactivityLockMinutes, 0);
			xmlElem.SetValue("Username", session.Username);
			xmlElem.SetValue("MinimumRequiredVersion", session.MinimumRequiredVersion);

			// The time zone is passed to its loader without a null check, unlike the sections
			// below.
			xmlElem.Add(_timeZoneLoader.CreateXml(session.TimeZone));


			if (session.CommunityDomain != null)
			{
				// The element names passed here match the ones CreateFromXml looks up, so written
				// domains read back into the same members.
				xmlElem.Add(_domainLoader.CreateXml(session.CommunityDomain, "CommunityDomain"));
			}

			if (session.PersonalDomain != null)
			{
				xmlElem.Add(_domainLoader.CreateXml(session.PersonalDomain, "PersonalDomain"));
			}

			// Empty or null lists write no element, which CreateFromXml treats the same as a
			// missing section.
			if (session.CompanyDomains != null && session.CompanyDomains.Count > 0)
			{
				xmlElem.Add(_domainLoader.CreateListXml(session.CompanyDomains, "CompanyDomains"));
			}

			if (session.ServiceUris != null && session.ServiceUris.Count > 0)
			{
				xmlElem.Add(_serviceUriLoader.CreateListXml(session.ServiceUris));
			}

            if (session.DomainProfiles != null && session.DomainProfiles.Count > 0)
            {
                xmlElem.Add(_domainProfileLoader.CreateListXml(session.DomainProfiles, "DomainProfiles"));
            }

			if (session.DomainFontData != null)
			{
				// CreateFromXml reads font data only from an element named DomainFontData, so the
				// round trip relies on the element produced here having that name.
				var domainFontDataXml = session.DomainFontData.Properties.CreateXml();
				xmlElem.Add(domainFontDataXml);
			}
			return xmlElem;
		}
	}
}
