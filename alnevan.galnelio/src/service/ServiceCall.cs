/*
 * Builds and sends one HTTP GET or POST to a server method, then turns the reply into a typed
 * result. A caller chains Query, Form, Data or AddBasicAuthentication to fill private state, then
 * ends with a Get or Post variant. getAsync and postAsync assemble the URL and body,
 * sendRequestAsync adds headers and turns a failed status into an exception, and buildResult reads
 * the body as bytes or JSON. The blocking variants wait on the async path with context capture
 * turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using alnevan.galnelio.utility;
using Newtonsoft.Json;

namespace alnevan.galnelio.service {
	/// <summary>
	/// Fluent builder for one call to "{serverUrl}/{method}"; requests share one HttpClient
	/// with a five-minute timeout and ask for JSON back.
	/// </summary>
	public class ServiceCall {
		private const int ServiceCallTimeOutInMinutes = 5;
		private static readonly HttpClient SharedHttpClient = new HttpClient {
			Timeout = TimeSpan.FromMinutes(ServiceCallTimeOutInMinutes)
		};
		private string _serverUrl;
		private string _method;
		private Dictionary<string, string> _queryParameters;
		private Dictionary<string, string> _formData;
		private byte[] _formByteData;
		private string _formStringData;
		private AuthenticationHeaderValue _authenticationHeaderValue;

		/// <summary>
		/// The query dictionary is created here so the URL builders can read its Count without a
		/// null check; form data stays null until Form is called.
		/// </summary>
		public ServiceCall(string serverUrl, string method) {
			_serverUrl = serverUrl;
			_method = method;
			_queryParameters = new Dictionary<string, string>();
		}

		public ServiceCall AddBasicAuthentication(string username, string password) {
			// The header value is "username:password" run through EncodeString; it is applied to
			// the request only in sendRequestAsync.
			_authenticationHeaderValue = new AuthenticationHeaderValue("Basic", string.Format("{0}:{1}", username, password).EncodeString());

			return this;
		}

		public ServiceCall Query(string key, object value) {
			// Dictionary.Add throws on a repeated key, so each key may be added only once; a null
			// value is sent as an empty string, e.g. Query("k", null) gives "k=".
			_queryParameters.Add(key, value == null ? "" : value.ToString());

			return this;
		}

		/// <summary>
		/// A byte[] is kept as raw bytes; any other type is serialized to JSON at this moment, so
		/// later changes to the object are not sent.
		/// </summary>
		public ServiceCall Data<T>(T data) {
			if (typeof(T) == typeof(byte[])) {
				_formByteData = (byte[])(object)data;
			}
			else {
				var serializedPayload = JsonConvert.SerializeObject(data);
				_formStringData = serializedPayload;
			}

			return this;
		}

		/// <summary>
		/// Replaces any form fields set earlier, and the dictionary is used as given rather than
		/// copied.
		/// </summary>
		public ServiceCall Form(Dictionary<string, string> dictionary) {
			_formData = dictionary;

			return this;
		}

		public ServiceCall Form(string key, string value) {
			if (_formData == null) {
				_formData = new Dictionary<string, string>();
			}

			// The indexer overwrites an existing key, so the last value set for a key wins.
			_formData[key] = value;

			return this;
		}

		public void Get() {
			get();
		}

		public Task GetAsync() {
			return getAsync();
		}

		public T Get<T>() {
			var response = get();
			var result = buildResult<T>(response);

			return result;
		}

        public async Task<T> GetAsync<T>()
        {
            var response = await getAsync(); 
            var result = buildResult<T>(response);

            return result;
        }

		public void Post() {
			post();
		}

		public Task PostAsync() {
            return postAsync();
		}

		public T Post<T>() {
			var response = post();
			var result = buildResult<T>(response);

			return result;
		}

        public async Task<T> PostAsync<T>()
        {
            var response = await postAsync();
            var result = buildResult<T>(response);

            return result;
        }

		/// <summary>
		/// Returns the body text without JSON parsing, for callers that parse the reply themselves.
		/// </summary>
		public string PostAndReturnRawString() {
			var response = post();
			var jsonString = response.Content.ReadAsStringAsync().Result;

			return jsonString;
		}

		/// <summary>
		/// ConfigureAwait(false) lets the awaited send finish without the caller's captured
		/// context, which this thread blocks on while it waits for Result.
		/// </summary>
		private HttpResponseMessage get() {
            return getAsync(false).Result;
		}

		private HttpResponseMessage post() {
            return postAsync(false).Result;
		}

		private Task<HttpResponseMessage> postAsync(bool continueOnCapturedContext = true) {
			// Keys and values are URL-encoded and joined in dictionary enumeration order, e.g. a=1
			// and b=2 give "{serverUrl}/{method}?a=1&b=2".
			var url = new StringBuilder(string.Format("{0}/{1}", _serverUrl, _method));
			if (_queryParameters.Count > 0) {
				bool first = true;

				foreach (var queryParameter in _queryParameters) {
					var key = StringHelper.UrlEncode(queryParameter.Key);
					var value = StringHelper.UrlEncode(queryParameter.Value);
					var rowValue = string.Format("{0}={1}", key, value);

					if (first) {
						url.Append("?");
						first = false;
					}
					else {
						url.Append("&");
					}

					url.Append(rowValue);
				}
			}

			var request = new HttpRequestMessage(HttpMethod.Post, url.ToString());

			// Body precedence is form fields, then JSON from Data, then raw bytes; if more than
			// one is set, only the first present is sent, and with none the POST has no body.
			if (_formData != null) {
				var data = new StringBuilder();
				foreach (var dataPiece in _formData) {
					if (data.Length > 0) {
						data.Append("&");
					}

                    // URL encode the form data properly
                    data.Append(string.Format("{0}={1}", StringHelper.UrlEncode(dataPiece.Key), StringHelper.UrlEncode(dataPiece.Value)));
				}

				var payload = data.ToString();
				request.Content = new StringContent(payload, Encoding.UTF8, "application/x-www-form-urlencoded");
			}
			else if (_formStringData != null) {
				request.Content = new StringContent(_formStringData, Encoding.UTF8, "application/json");
			}
			else if (_formByteData != null) {
				request.Content = new ByteArrayContent(_formByteData);
			}

			return sendRequestAsync(url, request, continueOnCapturedContext);
		}

		private Task<HttpResponseMessage> getAsync(bool continueOnCapturedContext = true) {
			var url = new StringBuilder(string.Format("{0}/{1}", _serverUrl, _method));
			if (_queryParameters.Count > 0) {				
				bool first = true;

				foreach (var queryParameter in _queryParameters) {
					var key = StringHelper.UrlEncode(queryParameter.Key);
					var value = StringHelper.UrlEncode(queryParameter.Value);
					var rowValue = string.Format("{0}={1}", key, value);

					if (first) {
						url.Append("?");
						first = false;
					}
					else {
						url.Append("&");
					}

					url.Append(rowValue);
				}
			}

			var request = new HttpRequestMessage(HttpMethod.Get, url.ToString());

			return sendRequestAsync(url, request, continueOnCapturedContext);
		}

		/// <summary>
		/// Both the auth header and the JSON Accept header go on every request here; only a success
		/// status is returned.
		/// </summary>
		private async Task<HttpResponseMessage> sendRequestAsync(StringBuilder url, HttpRequestMessage request, bool continueOnCapturedContext) {

			if (_authenticationHeaderValue != null) {
				request.Headers.Authorization = _authenticationHeaderValue;
			}

			request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

			var response = await SharedHttpClient.SendAsync(request).ConfigureAwait(continueOnCapturedContext);

			if (response.IsSuccessStatusCode) {
				return response;
			}

            System.Diagnostics.Trace.WriteLine("Failed Service Call");
            System.Diagnostics.Trace.WriteLine("url: " + url.ToString());
            System.Diagnostics.Trace.WriteLine(request.Method.Method + ": " + response.ToString());
            try
            {
                // Reading the body is best effort for the trace; any failure is swallowed so the
                // exception below is still thrown.
                System.Diagnostics.Trace.WriteLine("content: " + response.Content.ReadAsStringAsync().Result);
            }
            catch { } // we don't care too much about trying to print out the contents but it'd be nice to have.

            throw new PlatformException("Request Failed");
		}

		/// <summary>
		/// byte[] results are read raw; every other type is parsed from the body text as JSON, so a
		/// non-JSON reply fails here.
		/// </summary>
		private static T buildResult<T>(HttpResponseMessage response) {
			if (typeof(T) == typeof(byte[])) {
				return (T)(object)response.Content.ReadAsByteArrayAsync().Result;
			}

			var jsonString = response.Content.ReadAsStringAsync().Result;
			var result = JsonConvert.DeserializeObject<T>(jsonString);

			return result;
		}
	}
}
