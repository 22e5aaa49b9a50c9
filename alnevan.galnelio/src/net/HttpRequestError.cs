/*
 * Describes one failed HTTP request, by status code or by exception, and wraps it in event
 * arguments for the error event.
 */
using System;

namespace alnevan.galnelio.net
{
	public class HttpRequestError
	{
		public string RequestUri { get; set; }
		public int StatusCode { get; set; }
		public DateTimeOffset? Date { get; set; }
		public long RequestTimeInMilliseconds { get; set; }
		public bool WasException { get; set; }
		public string ExceptionMessage { get; set;}
	}

	public class HttpRequestErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Set only by the constructor or subclasses.
		/// </summary>
		public HttpRequestError Error { get; protected set; }

		public HttpRequestErrorEventArgs(HttpRequestError error)
		{
			Error = error;
		}
	}
}
