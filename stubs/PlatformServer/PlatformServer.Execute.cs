// Stand-in for the platform's server: the execute envelope (Executes, Saves, Gets) of the
// authentication, gateway and domain routes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;
using alnevan.galnelio.session.loader;
using alnevan.galnelio.utility;

namespace alnevan.platformserver
{
    public partial class PlatformServer
    {
        private readonly HashSet<string> _sessionTokens = new HashSet<string>();
        private readonly HashSet<string> _authTokens = new HashSet<string>();
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<Entity>> _entities = new Dictionary<string, List<Entity>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Tuple<string, long>> _changes = new List<Tuple<string, long>>();
        private long _nextEntityId = 1000;

        private Reply execute(RecordedRequest recorded, string path, Dictionary<string, string> form, Dictionary<string, string> query)
        {
            string requestXml;
            if (!form.TryGetValue("RequestXml", out requestXml))
            {
                return new Reply(400, "text/plain", "RequestXml missing");
            }

            ServiceOptions options;
            var request = new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(requestXml, out options));
            lock (_sync)
            {
                recorded.Commands.AddRange(request.Executes.Select(e => e.CommandName));
                recorded.DataSources.AddRange(request.Saves.Select(s => s.DataSource));
                recorded.DataSources.AddRange(request.Gets.Select(g => g.DataSource != null ? g.DataSource.Name : null));
            }

            // Only the authentication route may be called without a session.
            string token = null;
            var isAuthentication = path.Contains("authentication");
            if (!isAuthentication)
            {
                if (!form.TryGetValue("SessionToken", out token) && !query.TryGetValue("sessionToken", out token))
                {
                    token = null;
                }
                bool known;
                lock (_sync) { known = token != null && _sessionTokens.Contains(token); }
                if (!known)
                {
                    var denied = new XElement("Errors", error("Session", 401, "Session is not valid", "The session token is unknown or ended."));
                    return Reply.Xml(ServiceHelper.WrapResponse(denied.ToString(), true, 0, false));
                }
            }

            var content = new List<XElement>();
            if (request.Executes.Any())
            {
                content.Add(new XElement("Executes", request.Executes.Select(e => executeOne(e, token))));
            }
            if (request.Saves.Any())
            {
                content.Add(new XElement("Saves", request.Saves.Select(saveOne)));
            }
            if (request.Gets.Any())
            {
                content.Add(new XElement("Gets", request.Gets.Select(getOne)));
            }

            var hasErrors = content.Any(c => c.Descendants("Error").Any());
            var text = string.Concat(content.Select(c => c.ToString(SaveOptions.DisableFormatting)));
            return Reply.Xml(ServiceHelper.WrapResponse(text, hasErrors, 1, false));
        }

        private static XElement error(string type, long code, string caption, string detail)
        {
            return new XElement("Error",
                new XAttribute("Type", type),
                new XAttribute("Code", code),
                new XAttribute("ErrorCode", 0),
                new XAttribute("Caption", caption),
                new XAttribute("Detail", detail));
        }

        private XElement executeOne(ExecuteRequest executeRequest, string sessionToken)
        {
            var result = new XElement("Execute", new XAttribute("Id", executeRequest.Id ?? string.Empty));
            var name = executeRequest.CommandName ?? string.Empty;

            // A licence check is always refused, whatever a caller set.
            if (name.StartsWith("License.", StringComparison.OrdinalIgnoreCase))
            {
                result.Add(new XElement("Errors", error("License", 403, "Licence refused", "The licence check was refused.")));
                return result;
            }

            string configured;
            lock (_sync) { _commandResults.TryGetValue(name, out configured); }
            if (configured != null)
            {
                result.Add(resultXml(configured));
                return result;
            }

            switch (name)
            {
                case "Session.Create":
                    return createSession(executeRequest, result);
                case "AuthToken.Create":
                    var userName = executeRequest.Parameters.GetParameterValue("UserName");
                    if (string.IsNullOrEmpty(userName))
                    {
                        result.Add(new XElement("Errors", error("Authentication", 401, "Sign in failed", "A user name is required.")));
                        return result;
                    }
                    var authToken = Guid.NewGuid().ToString("N");
                    lock (_sync) { _authTokens.Add(authToken); }
                    result.Add(new XElement("ResultXml", authToken));
                    return result;
                case "Session.End":
                    lock (_sync) { _sessionTokens.Remove(sessionToken); }
                    break;
                case "Domain.GetDomains":
                    result.Add(new XElement("ResultXml", new DomainLoader().CreateListXml(new List<Domain> { personalDomain(null) }, "Domains")));
                    return result;
            }
            result.Add(new XElement("ResultXml"));
            return result;
        }

        private static XElement resultXml(string configured)
        {
            var trimmed = configured.Trim();
            if (trimmed.StartsWith("<"))
            {
                return XElement.Parse("<ResultXml>" + trimmed + "</ResultXml>");
            }
            return new XElement("ResultXml", configured);
        }

        private Domain personalDomain(string userName)
        {
            return new Domain
            {
                Key = "personal",
                Label = userName ?? "Personal",
                Uri = BaseUri + "/domain",
                ResourceUri = BaseUri + "/domainresource",
                ServiceUri = BaseUri,
                Cluster = 1,
                Type = DomainType.Personal
            };
        }

        private XElement createSession(ExecuteRequest executeRequest, XElement result)
        {
            var parameters = executeRequest.Parameters;
            var userName = parameters.GetParameterValue("UserName");
            var password = parameters.GetParameterValue("Password");
            var authToken = parameters.GetParameterValue("AuthToken");
            var token = Guid.NewGuid().ToString("N");
            lock (_sync)
            {
                // The password comes as its MD5: the hash of an empty one, another than the user name first
                // signed in with, and an auth token not handed out here are refused.
                string first;
                var refused = string.IsNullOrEmpty(authToken)
                    ? string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password) || password == HashHelper.GetMd5Hash(string.Empty)
                        || _passwords.TryGetValue(userName, out first) && first != password
                    : !_authTokens.Contains(authToken);
                if (refused)
                {
                    result.Add(new XElement("Errors", error("Authentication", 401, "Sign in failed", "The user name and password, or the auth token, were refused.")));
                    return result;
                }
                if (string.IsNullOrEmpty(authToken))
                {
                    _passwords[userName] = password;
                }
                _sessionTokens.Add(token);
            }

            var domain = personalDomain(userName);
            var session = new Session
            {
                SessionToken = token,
                Username = userName,
                DefaultDomainKey = domain.Key,
                DefaultDomainUri = domain.Uri,
                DefaultDomainResourceUri = domain.ResourceUri,
                PersonalDomainKey = domain.Key,
                PersonalDomainUri = domain.Uri,
                PersonalDomainResourceUri = domain.ResourceUri,
                GatewayUri = BaseUri,
                GatewayServiceUri = BaseUri,
                DomainNotificationUri = BaseUri + "/notification",
                CultureCode = parameters.GetParameterValue("CultureCode") ?? "en-US",
                ServiceVersion = 2,
                PersonalDomain = domain,
                TimeZone = new alnevan.galnelio.timezone.TimeZone { Id = 1, LocalizedDisplayName = "UTC", ResourceKey = "UTC" }
            };
            result.Add(new XElement("ResultXml", new SessionLoader().CreateXml(session)));
            return result;
        }

        private XElement saveOne(SaveRequest saveRequest)
        {
            var result = new XElement("Save", new XAttribute("Id", saveRequest.Id ?? string.Empty));
            var entitySet = saveRequest.EntitySet ?? new EntitySet();
            lock (_sync)
            {
                List<Entity> stored;
                if (!_entities.TryGetValue(saveRequest.DataSource ?? string.Empty, out stored))
                {
                    stored = new List<Entity>();
                    _entities[saveRequest.DataSource ?? string.Empty] = stored;
                }
                foreach (var entity in entitySet.Entities)
                {
                    if (entity.Key.Id == 0)
                    {
                        entity.Key.Id = ++_nextEntityId;
                    }
                    stored.RemoveAll(e => e.Key.Id == entity.Key.Id);
                    if (!entity.Deleted)
                    {
                        stored.Add(entity);
                    }
                    _changes.Add(Tuple.Create(entity.EntityDef, DateTime.UtcNow.Ticks));
                }
            }
            result.Add(new EntitySetLoader(null).CreateXml(entitySet));
            return result;
        }

        private XElement getOne(GetRequest getRequest)
        {
            var name = getRequest.DataSource != null ? getRequest.DataSource.Name : string.Empty;
            var result = new XElement("Get", new XAttribute("Id", getRequest.Id ?? string.Empty), new XAttribute("DataSource", name ?? string.Empty));
            var entitySet = new EntitySet { Name = name };
            lock (_sync)
            {
                List<Entity> stored;
                if (_entities.TryGetValue(name ?? string.Empty, out stored))
                {
                    entitySet.Entities.AddRange(stored.Where(e => matches(e, getRequest)));
                }
            }
            entitySet.TotalRecords = entitySet.Entities.Count;
            entitySet.PageRecords = entitySet.Entities.Count;
            result.Add(new EntitySetLoader(null).CreateXml(entitySet));
            return result;
        }

        // A Get's criteria: the ids of its Id parameter and its data source's Where. An Id that the entity
        // holds as no attribute is its key's id.
        private static bool matches(Entity entity, GetRequest getRequest)
        {
            var ids = getRequest.Criteria != null && getRequest.Criteria.Parameters != null ? getRequest.Criteria.Parameters.GetParameterValue("Id") : null;
            var held = entity.Attributes.Where(a => a.Name == "Id" || a.Name.EndsWith(".Id")).Select(a => Convert.ToString(a.Value)).Concat(new[] { entity.Key.Id.ToString() });
            if (!string.IsNullOrEmpty(ids) && !ids.Split(',').Intersect(held).Any())
            {
                return false;
            }
            return ConditionHelper.ConditionsMet(entity, getRequest.DataSource != null ? getRequest.DataSource.Where : null,
                (e, name) => e.GetAttribute(name) ?? (name.EndsWith(".Id") ? new EntityAttribute(EntityAttributeDataType.Integer, name, e.Key.Id) : null));
        }
    }
}
