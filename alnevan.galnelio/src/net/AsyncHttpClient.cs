using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.service;
using System.Threading;

namespace alnevan.galnelio.net
{
	/// <summary>
	/// This AsyncHttpClient class should serve as the proper component for network calls in alnevan.galnelio.net.
	/// It uses the HttpClient class internally.
	/// </summary>
	public class AsyncHttpClient
	{
		/// <summary>
		/// Whether or not the client was cancelled.
		/// </summary>
		private bool _cancelled = false;

		/// <summary>
		/// The handler associated with the client.
		/// </summary>
		private HttpClientHandler _clientHandler;

		/// <summary>
		/// The HTTP client.
		/// Specified as static to enable resource sharing.
		/// </summary>
		private static System.Net.Http.HttpClient _httpClient;

		/// <summary>
		/// Gets or sets the threading.
		/// </summary>
		/// <value>
		/// The threading.
		/// </value>
		public ThreadingType Threading
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the timeout.
		/// </summary>
		/// <value>
		/// The timeout.
		/// </value>
		public int Timeout
		{
			get;
			protected set;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AsyncHttpClient"/> class.
		/// </summary>
		/// <param name="threading">The threading.</param>
		/// <param name="timeout">The timeout.</param>
		/// <param name="clientHandler">The client handler.</param>
		public AsyncHttpClient(ThreadingType threading, int timeout, HttpClientHandler clientHandler = null)
		{
			this.Threading = threading;
			this.Timeout = timeout;

			this._clientHandler = clientHandler ?? new HttpClientHandler();
		}

		/// <summary>
		/// Posts the specified server URL.
		/// </summary>
		/// <param name="serverUrl">The server URL.</param>
		/// <param name="data">The data.</param>
		/// <param name="dataResultHandler">The data result handler.</param>
		public void Post(string serverUrl, string data, Action<DataResult<string>, int, long> dataResultHandler)
		{
			// Threading is read on every call, so changing it after construction switches later
			// posts between blocking and background execution.
			if (Threading == ThreadingType.Synchronous)
			{
				postSync(serverUrl, data, dataResultHandler);
			}
			else
			{
				postAsync(serverUrl, data, dataResultHandler);
			}
		}

		/// <summary>
		/// Posts a dictionary of values to the specified server url.
		/// </summary>
		/// <param name="serverUrl">The server URL.</param>
		/// <param name="postValues">Values to be posted in the form of a dictionary.</param>
		/// <param name="dataResultHandler">The data result handler.</param>
		public void Post(string serverUrl, IDictionary<string, string> postValues, Action<DataResult<string>, int, long> dataResultHandler)
		{
			StringBuilder eventDataBuilder = new StringBuilder();
			// Keys and values are each percent-escaped and joined as key=value pairs separated by
			// "&"; a null value reaches getEscapedData and throws there.
			foreach (string eventParameter in postValues.Keys)
			{
				if (eventDataBuilder.Length > 0)
					eventDataBuilder.Append("&");
				eventDataBuilder.Append(Uri.EscapeDataString(eventParameter));
				eventDataBuilder.Append("=");
				eventDataBuilder.Append(getEscapedData(postValues[eventParameter]));
			}

			if (Threading == ThreadingType.Synchronous)
			{
				postSync(serverUrl, eventDataBuilder.ToString(), dataResultHandler);
			}
			else
			{
				postAsync(serverUrl, eventDataBuilder.ToString(), dataResultHandler);
			}
		}

		/// <summary>
		/// Gets the escaped data.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		private string getEscapedData(string value)
		{
			// The value is escaped in chunks of 16364 characters, so long values are never passed
			// to Uri.EscapeDataString in one piece. Example: a 40000-character value is escaped as
			// 16364, 16364 and 7272 characters, and the results are concatenated in order.
			int inChunk = 16364;
			int length = value.Length;
			int position = 0;
			StringBuilder builder = new StringBuilder();
			while (position < value.Length)
			{
				// A chunk boundary can fall between the two halves of a surrogate pair, and each
				// chunk is escaped on its own.
				int remaining = length - position;
				int count = remaining > inChunk ? inChunk : remaining;
				string chunk = value.Substring(position, count);
				builder.Append(Uri.EscapeDataString(chunk));
				position += count;
			}
			return builder.ToString();
		}

		/// <summary>
		/// Posts execution SYNC.
		/// </summary>
		/// <param name="serverUrl">The server URL.</param>
		/// <param name="data">The data.</param>
		/// <param name="dataResultHandler">The data result handler.</param>
		private void postSync(string serverUrl, string data, Action<DataResult<string>, int, long> dataResultHandler)
		{
			var hc = getHttpClient();
			var content = new StringContent(data, Encoding.UTF8, "application/x-www-form-urlencoded");

			var start = DateTime.Now;
			// This blocks the calling thread until the response arrives. A timeout or network
			// failure leaves no response, and its message reaches the handler as the error.
			HttpResponseMessage response;
			string result;
			try
			{
				response = hc.PostAsync(serverUrl, content).Result;
				result = response.Content.ReadAsStringAsync().Result;
			}
			catch (Exception ex)
			{
				response = null;
				result = ex.Message;
			}
			int elapsed = (int)DateTime.Now.Subtract(start).TotalMilliseconds;

			var resultantData = new DataResult<string>();
			long responseSize = 0;

			if (response != null && response.IsSuccessStatusCode)
			{
				// The response size comes from the Content-Length header and is 0 when that header
				// is absent. On failure it stays 0 and the response body, or the exception's
				// message, becomes the error message.
				responseSize = response.Content.Headers.ContentLength.GetValueOrDefault();
				resultantData.Result = result;
			}
			else
			{
				resultantData.AddError(new ErrorMessage(result));
			}
			dataResultHandler.Invoke(resultantData, elapsed, responseSize);
		}

		/// <summary>
		/// Gets the HTTP client.
		/// </summary>
		/// <returns></returns>
		private System.Net.Http.HttpClient getHttpClient()
		{
			// The client is static and created on first use, so the handler, threading mode and
			// timeout of the first instance to post apply to every later instance. The check is
			// not locked, so concurrent first calls may each create a client.
			if (_httpClient == null)
			{
				_httpClient = new System.Net.Http.HttpClient(new ErrorProviderHandler(_clientHandler, this.Threading == ThreadingType.Synchronous));
				// Timeout is read as whole seconds. For example, 30 gives a 30-second limit.
				_httpClient.Timeout = new TimeSpan(0, 0, 0, Timeout);
			}
			return _httpClient;
		}

		/// <summary>
		/// Posts the data asyncronously.
		/// </summary>
		/// <param name="serverUrl">The server URL.</param>
		/// <param name="data">The data.</param>
		/// <param name="dataResultHandler">The data result handler.</param>
		private async void postAsync(string serverUrl, string data, Action<DataResult<string>, int, long> dataResultHandler)
		{
			var hc = getHttpClient();
			var content = new StringContent(data, Encoding.UTF8, "application/x-www-form-urlencoded");

			var dataResult = new DataResult<string>();
            long responseSize = 0;
            int elapsed = 0;
            DateTime start = DateTime.UtcNow;
            try
            {
                var response = await hc.PostAsync(serverUrl, content);
                var requestResult = response;
                string result = await requestResult.Content.ReadAsStringAsync();

                if (requestResult.IsSuccessStatusCode)
                {
                    responseSize = requestResult.Content.Headers.ContentLength.GetValueOrDefault();
                    dataResult.Result = result;
                }
                else
                {
                    dataResult.AddError(new ErrorMessage(result));
                }
            }
            catch (Exception ex)
            {
                dataResult.AddError(new ErrorMessage(ex.Message.ToString()));
            }
            // Elapsed time is measured with UtcNow here, so local clock adjustments do not distort
            // it. It also covers failed attempts, including timeouts.
            elapsed = (int) DateTime.UtcNow.Subtract(start).TotalMilliseconds;
			dataResultHandler.Invoke(dataResult, elapsed, responseSize);
		}
	}
}
