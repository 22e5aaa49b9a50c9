// Stand-in for the platform's server. The real server can't be had here, so this plain loopback
// listener answers the routes the library calls: the authentication, gateway and domain execute
// routes (current and legacy forms), the domain resource upload routes, the Account/, Backend/,
// Store/, Activation/ and hub JSON routes, the launch host's /environment and the domain
// notification long poll. Requests are read and results written with the library's own loaders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace alnevan.platformserver
{
    public partial class PlatformServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _sync = new object();
        private readonly Dictionary<string, string> _commandResults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _jsonResults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<RecordedRequest> _requests = new List<RecordedRequest>();

        public int Port { get; private set; }

        public string BaseUri
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>The configuration XML the launch host's /environment route answers with.</summary>
        public string EnvironmentXml { get; set; }

        /// <summary>Chunk size in KiB handed out by a batch upload start; a chunk download is as long.</summary>
        public long ChunkSize { get; set; } = 64 * 1024;

        public PlatformServer(int port)
        {
            Port = port;
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Every request received so far, oldest first.</summary>
        public IReadOnlyList<RecordedRequest> Requests
        {
            get { lock (_sync) { return _requests.ToList(); } }
        }

        /// <summary>
        /// The ResultXml content an Execute of this command answers with: an XML fragment or plain text.
        /// </summary>
        public void SetCommandResult(string commandName, string resultXml)
        {
            lock (_sync) { _commandResults[commandName] = resultXml; }
        }

        /// <summary>
        /// The JSON a JSON route answers with, keyed by its path after the base, e.g. "Account/GetDomainByKey"
        /// or "hub/SomeEvent".
        /// </summary>
        public void SetJsonResult(string route, string json)
        {
            lock (_sync) { _jsonResults[route.Trim('/')] = json; }
        }

        public void Start()
        {
            _listener.Prefixes.Add(BaseUri + "/");
            _listener.Start();
            Task.Run(acceptLoop);
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
        }

        private async Task acceptLoop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => handle(context));
            }
        }

        private void handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                var recorded = new RecordedRequest
                {
                    Method = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Query = context.Request.Url.Query.TrimStart('?'),
                    Body = body
                };
                lock (_sync) { _requests.Add(recorded); }

                var reply = route(recorded);
                write(response, reply.Status, reply.ContentType, reply.Body, reply.Data);
            }
            catch (Exception e)
            {
                write(response, 500, "text/plain", e.ToString());
            }
        }

        private static void write(HttpListenerResponse response, int status, string contentType, string body, byte[] data = null)
        {
            try
            {
                var bytes = data ?? Encoding.UTF8.GetBytes(body ?? string.Empty);
                response.StatusCode = status;
                response.ContentType = contentType + "; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }

        private Reply route(RecordedRequest request)
        {
            var path = request.Path.TrimEnd('/');
            var query = parseForm(request.Query);
            var lower = path.ToLowerInvariant();

            if (lower.EndsWith("/exec") || lower.EndsWith("/execute"))
            {
                var form = parseForm(request.Body);
                return execute(request, lower, form, query);
            }
            if (lower.EndsWith("/environment"))
            {
                return EnvironmentXml == null ? new Reply(404, "text/plain", "No environment") : Reply.Xml(EnvironmentXml);
            }
            if (query.ContainsKey("o"))
            {
                return notification(query["o"], parseForm(request.Body));
            }
            if (lower.Contains("/domainresource") || lower.Contains("domainresourceservice.svc"))
            {
                return resource(lower, query, request.Body);
            }
            return json(path.TrimStart('/'), query);
        }

        private Reply json(string route, Dictionary<string, string> query)
        {
            var service = route.Split('/')[0];
            string configured;
            lock (_sync) { _jsonResults.TryGetValue(route, out configured); }

            // A licence server always refuses; nothing may set another answer for it.
            if (service.Equals("Activation", StringComparison.OrdinalIgnoreCase))
            {
                return new Reply(403, "text/plain", "Licence refused");
            }
            if (configured != null)
            {
                return new Reply(200, "application/json", configured);
            }
            // A purchase or billing question answers unpaid unless a caller set its answer.
            if (service.Equals("Store", StringComparison.OrdinalIgnoreCase))
            {
                return new Reply(402, "text/plain", "Unpaid");
            }
            if (service.Equals("hub", StringComparison.OrdinalIgnoreCase) || service.Equals("legacyhub", StringComparison.OrdinalIgnoreCase))
            {
                return new Reply(200, "application/json", "{}");
            }
            // These two follow from what the stand-in holds: its live sessions, the user names signed in.
            string value;
            if (route.Equals("Account/IsSessionActive", StringComparison.OrdinalIgnoreCase))
            {
                lock (_sync) { return new Reply(200, "application/json", query.TryGetValue("sessionToken", out value) && _sessionTokens.Contains(value) ? "true" : "false"); }
            }
            if (route.Equals("Account/IsAccountUserNameRegistered", StringComparison.OrdinalIgnoreCase))
            {
                lock (_sync) { return new Reply(200, "application/json", query.TryGetValue("userName", out value) && _passwords.ContainsKey(value) ? "true" : "false"); }
            }
            return new Reply(200, "application/json", "null");
        }

        private static Dictionary<string, string> parseForm(string text)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(text) || text.TrimStart().StartsWith("<"))
            {
                return values;
            }
            foreach (var pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                var at = pair.IndexOf('=');
                var key = WebUtility.UrlDecode(at < 0 ? pair : pair.Substring(0, at));
                values[key] = at < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(at + 1));
            }
            return values;
        }

        private class Reply
        {
            public int Status;
            public string ContentType;
            public string Body;
            public byte[] Data;

            public Reply(int status, string contentType, string body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }

            public static Reply Xml(string body)
            {
                return new Reply(200, "text/xml", body);
            }
        }
    }
}
