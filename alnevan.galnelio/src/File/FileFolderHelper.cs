/*
 * Scopes controllers and sessions to a domain when a given name matches a domain's label. Both
 * public methods call isDomainRoot, which fetches all domains and compares their labels with the
 * trimmed name. On a match, CreateController builds new settings around a domain-scoped session
 * from CreateSessionInstance, which repeats the lookup. Otherwise both return their inputs
 * unchanged.
 */
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using System;
using System.Collections.Generic;


namespace alnevan.galnelio.file
{
    public static class FileFolderHelper
    {
        private const int _timeout = 10;

        public static CommandController CreateController(ControllerSettings controllerSettings, ControllerState state, string domainName)
        {
            Domain d = null;
            if (isDomainRoot(controllerSettings, state, domainName, out d))
            {
                if (d == null)
                    throw new Exception("Domain is null");

                // Only the session is replaced; threading, error handlers, timeout and the
                // suppression flag are copied from the incoming settings.
                return new CommandController(new ControllerSettings(new ServiceSettings(CreateSessionInstance(controllerSettings.Session, domainName),
                    controllerSettings.ServiceSettings.Threading, controllerSettings.ServiceSettings.ErrorHandler, controllerSettings.ServiceSettings.Timeout),
                    controllerSettings.ErrorHandler, controllerSettings.SuppressDefaultErrorHandling), state);
            }
            else
            {
                return new CommandController(controllerSettings, state);
            }
        }


        public static SessionInstance CreateSessionInstance(SessionInstance sessionInstance, string domainName)
        {
            Domain d = null;
            if (isDomainRoot(new ControllerSettings(sessionInstance), null, domainName, out d))
            {
                if (d == null)
                    throw new Exception("Domain is null");
                return new SessionInstance(sessionInstance.Session, d, null);
            }
            else
            {
                // No matching label, so the caller's instance is returned unchanged.
                return sessionInstance;
            }
        }

        private static bool isDomainRoot(ControllerSettings controllerSettings, ControllerState state, string path, out Domain foundDomain)
        {
            // Leading and trailing backslashes are removed, so "\\Sales\\" becomes "Sales" and
            // matches label "Sales", while "Sales\\Reports" keeps its inner backslash.
            path = path.Trim('\\');

            // Synchronous threading is requested because found and tmpFoundDomain are read right
            // after GetDomains returns.
            DomainController c = new DomainController(new ControllerSettings(new ServiceSettings(controllerSettings.ServiceSettings, ThreadingType.Synchronous, null, _timeout), null),
                state);
            List<string> domainsLabels = new List<string>();
            bool found = false;
            Domain tmpFoundDomain = null;
            c.GetDomains(result =>
            {
                // path="Domain Name" for domain root; path="Domain Name\\Folder[\\Folder...]" for folder in a domain root
                foreach (Domain d in result.Result)
                {
                    // The comparison is exact and case-sensitive; if several domains share the
                    // label, the last one wins.
                    if (d.Label == path)
                    {
                        found = true;
                        tmpFoundDomain = d;
                    }
                    domainsLabels.Add(d.Label);
                }
            });
            foundDomain = tmpFoundDomain;
            return found;
        }
    }
}
