/*
 * Builds and sends a single HTTP POST to serverUrl/method through a fluent API. Query, Header,
 * Data and Form calls fill private fields, and one of the Post methods then has post() build the
 * URL, body and headers and send them. A non-success status turns into a ServiceException carrying
 * the response body. A success response is returned as a raw string, as bytes, or as JSON
 * deserialized with ResponseJsonSettings. The instance keeps its state between calls, and
 * ContentLength reports the size from the latest successful response.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using alnevan.galnelio.service.json;

namespace alnevan.galnelio.service
{
    public class AsyncServiceCall : ServiceRequest
    {
        private string _serviceUrl;
        /// <summary>
        /// Applied as HttpClient.Timeout on every send, so a request running longer than five
        /// minutes is cancelled by the client.
        /// </summary>
        private const int ServiceCallTimeOutInMinutes = 5;
        private string _serverUrl;
        private string _method;
        private Dictionary<string, string> _queryParameters;
        private Dictionary<string, string> _formData;
        private Dictionary<string, string> _headers;
        private byte[] _formByteData;
        private string _formStringData;
        private long _contentLength;

        public override string Label
        {
            get
            {
                return string.Format("Hub-{0}",_method);
            }
        }

        /// <summary>
        /// Used when Data serializes a request body. TypeNameHandling.Objects writes type names
        /// into object JSON, unlike the response settings below, which use None. Subclasses may
        /// replace it through the protected setter, and the change affects every instance.
        /// </summary>
        public static JsonSerializerSettings JsonSettings
        {
            get;
            protected set;
        }

        private static readonly HttpClientHandler FallbackHttpClientHandler = new HttpClientHandler() { AutomaticDecompression = System.Net.DecompressionMethods.None };

        private static readonly JsonSerializerSettings ResponseJsonSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            TypeNameHandling = TypeNameHandling.None,
            ContractResolver = new PropertyNameContractResolver()
        };

        /// <summary>
        /// Only a JSON body from Data is reported here; byte or form bodies yield an empty string.
        /// </summary>
        public override string GetPayload(bool allowPackingAndCompressing)
        {
            if (_formStringData != null)
            {
                return _formStringData;
            }
            return "";
        }

        static AsyncServiceCall()
        {
            JsonSettings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Objects,
                ContractResolver = new PropertyNameContractResolver()
            };
        }
        

        public AsyncServiceCall(string serverUrl, string method)
        {
            _serverUrl = serverUrl;
            _method = method;
            _queryParameters = new Dictionary<string, string>();
            _headers = new Dictionary<string, string>();
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each query name can be given only once per
        /// call object. Null values become empty strings.
        /// </summary>
        public AsyncServiceCall Query(string key, object value)
        {
            _queryParameters.Add(key, value == null ? "" : value.ToString());
            return this;
        }

        public AsyncServiceCall Header(string key, string value)
        {
            _headers.Add(key, value == null ? "" : value.ToString());
            return this;
        }

        /// <summary>
        /// The branch follows the static type T, so a byte array passed as object is serialized to
        /// JSON rather than sent as bytes. Calling Data again replaces the earlier body of the same
        /// kind. A JSON body and a byte body can both be set, and post() then sends the JSON one.
        /// </summary>
        public AsyncServiceCall Data<T>(T data)
        {
            if (typeof(T) == typeof(byte[]))
            {
                _formByteData = (data as byte[]);
            }
            else
            {
                var json = JsonConvert.SerializeObject(data, JsonSettings);
                _formStringData = json;
            }
            return this;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, so later Form(key, value) calls write into it.
        /// Any form data makes post() send a url-encoded form and ignore the bodies set by Data.
        /// </summary>
        public AsyncServiceCall Form(Dictionary<string, string> dictionary)
        {
            _formData = dictionary;
            return this;
        }

        /// <summary>
        /// The indexer overwrites an existing key, unlike Query and Header, which throw on a
        /// repeat.
        /// </summary>
        public AsyncServiceCall Form(string key, string value)
        {
            if (_formData == null)
            {
                _formData = new Dictionary<string, string>();
            }
            _formData[key] = value;
            return this;
        }

        /// <summary>
        /// A ServiceException from the server is ignored here. Other exceptions cannot be awaited
        /// or caught by the caller, because this method is async void.
        /// </summary>
        public async void Post()
        {
            try
            {
                await post();
            }
            catch (ServiceException)
            {
            }
        }

        /// <summary>
        /// Stays zero until a call succeeds, and is zero when the response carries no
        /// Content-Length header.
        /// </summary>
        public long ContentLength()
        {
            return _contentLength;
        }

        /// <summary>
        /// For T of byte[] the body is returned unchanged; any other T is read as text and
        /// deserialized with the response settings.
        /// </summary>
        public async Task<T> Post<T>()
        {
            var result = await post();

            if (typeof(T) == typeof(byte[]))
            {
                var bytes = await result.Content.ReadAsByteArrayAsync();
                return (T)((object)bytes);
            }
            var stringResult = await result.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<T>(stringResult, ResponseJsonSettings);
        }

        public async Task<string> PostAndReturnRawString()
        {
            var result = await post();
            var data = await result.Content.ReadAsStringAsync();
            return data;
        }

        private async Task<HttpResponseMessage> post()
        {
            // Example: query pairs a=1 and b=2 give serverUrl/method?a=1&b=2, because the first
            // pair gets '?' and each later pair '&'.
            StringBuilder builder = new StringBuilder(string.Format("{0}/{1}", _serverUrl, _method));
            if (_queryParameters.Count > 0)
            {
                bool first = true;
                foreach (var p in _queryParameters)
                {
                    var key = alnevan.galnelio.utility.StringHelper.UrlEncode(p.Key);
                    var value = alnevan.galnelio.utility.StringHelper.UrlEncode(p.Value);

                    var pair = string.Format("{0}={1}", key, value);

                    if (first)
                    {
                        builder.Append("?");
                        first = false;
                    }
                    else 
                        builder.Append("&");
                    
                    builder.Append(pair);
                }
            }

            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, builder.ToString());

            // Body precedence is form data first, then the JSON string, then bytes; with none of
            // these the POST has no content.
            if (_formData == null)
            {
                if (_formStringData != null)
                {
                    httpRequestMessage.Content = new StringContent(_formStringData, Encoding.UTF8, "application/json");
                }
                else if (_formByteData != null)
                {
                    httpRequestMessage.Content = new ByteArrayContent(_formByteData);
                }
            }
            else
            {
                var templateBuilder = new StringBuilder();
                foreach (var p in _formData)
                {
                    if (templateBuilder.Length > 0)
                    {
                        templateBuilder.Append("&");
                    }
                    templateBuilder.Append(string.Format("{0}={1}", alnevan.galnelio.utility.StringHelper.UrlEncode(p.Key), alnevan.galnelio.utility.StringHelper.UrlEncode(p.Value)));
                }
                var strBody = templateBuilder.ToString();
                httpRequestMessage.Content = new StringContent(strBody, Encoding.UTF8, "application/x-www-form-urlencoded");
            }

            HttpMessageHandler messageHandler;
            if(ServiceBase.DefaultHttpClientHandler != null)
            {
                messageHandler = ServiceBase.DefaultHttpClientHandler;
            }
            else
            {
                // A new HttpClient is made on every call. Without a configured handler, the
                // fallback handler is shared by all calls.
                messageHandler = FallbackHttpClientHandler;
            }
            var httpClient = new HttpClient(messageHandler) {Timeout = TimeSpan.FromMinutes(ServiceCallTimeOutInMinutes) };
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Headers go onto this call's own HttpClient, so they do not carry over to other
            // calls. HttpHeaders.Add throws for content headers such as Content-Type.
            foreach (var p in _headers)
            {
                httpClient.DefaultRequestHeaders.Add(p.Key, p.Value);
            }

            if (ActivityId != Guid.Empty)
            {
                httpClient.DefaultRequestHeaders.Add("ActivityId", this.ActivityId.ToString());
            }

            DateTime start = DateTime.Now;

            var response = await httpClient.SendAsync(httpRequestMessage);

            DateTime end = DateTime.Now;
            TimeSpan duration = end.Subtract(start);
            double ms = duration.TotalMilliseconds;

            // Only a success status records the content length. The response is returned unread,
            // and reading it is left to the Post variant that called.
            if (response.IsSuccessStatusCode)
            {
                _contentLength = response.Content.Headers.ContentLength.GetValueOrDefault();
                return response;
            }
            // The error body is read synchronously. If reading fails, the exception is still
            // thrown, with an empty message.
            var sb = new StringBuilder();
            try
            {
                sb.AppendLine(response.Content.ReadAsStringAsync().Result);
            }
            catch { }
            throw new ServiceException(sb.ToString());

        }
    }
}
