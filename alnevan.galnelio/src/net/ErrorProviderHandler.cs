/*
 * Sits in an HttpClient pipeline in front of an inner handler and reports failed requests through
 * a static Errored event without changing the outcome. A non-success status raises the event and
 * still returns the response. An exception raises it with the message and is then rethrown.
 * Elapsed time runs from the start of SendAsync.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using alnevan.galnelio.message;

namespace alnevan.galnelio.net
{
	/// <summary>
	/// An HttpClient handler to catch errors.
	/// </summary>
	public class ErrorProviderHandler : DelegatingHandler
	{
		private bool _synchronous = false;

		public ErrorProviderHandler(HttpMessageHandler innerHandler, bool synchronous)
			: base(innerHandler)
		{
			_synchronous = synchronous;
		}

		/// <summary>
		/// The event is static, so a subscriber hears errors from every instance of this handler.
		/// </summary>
		public static event EventHandler<HttpRequestErrorEventArgs> Errored;

		protected override async System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			var startTime = DateTime.Now;
			try
			{
				HttpResponseMessage response;
				if (_synchronous)
				{
					// Blocks the thread on the inner send; a failure here arrives wrapped in an
					// AggregateException, and its message is the one reported.
					response = base.SendAsync(request, cancellationToken).Result;
				}
				else
				{
					response = await base.SendAsync(request, cancellationToken);
				}
				if (!response.IsSuccessStatusCode)
				{
					var error = new HttpRequestError
					{
						Date = response.Headers.Date,
						StatusCode = (int)response.StatusCode,
						RequestUri = request.RequestUri.ToString(),
						RequestTimeInMilliseconds = (long)DateTime.Now.Subtract(startTime).TotalMilliseconds
					};
					if (Errored != null) Errored(this, new HttpRequestErrorEventArgs(error));
				}

				return response;
			}
			catch (Exception ex)
			{
				// No response exists here, so StatusCode stays 0 and Date stays null.
				var errorReport = new HttpRequestError
				{
					RequestUri = request.RequestUri.ToString(),
					RequestTimeInMilliseconds = (long)DateTime.Now.Subtract(startTime).TotalMilliseconds,
					WasException = true,
					ExceptionMessage = ex.Message
				};
				if (Errored != null) Errored(this, new HttpRequestErrorEventArgs(errorReport));
				// Rethrows the original exception, so callers still see the failure after the
				// event has run.
				throw;
			}
		}
	}
}
