/*
 * Posts form-encoded data with HttpWebRequest and returns the response body as a string or a
 * buffered stream inside a DataResult. Each post builds a state object and registers it in a
 * shared locked list so Cancel can abort it. It then chains BeginGetRequestStream into
 * endPostRequestCallback, which writes the body and calls BeginGetResponse into
 * endPostResponseCallback. Both callbacks pass success or failure to completePostOperation. In
 * synchronous mode the calling thread waits on the state's event and runs the handler itself;
 * otherwise the handler runs through ServiceBase.DefaultHandler when set, or directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Net;
using alnevan.galnelio.common;
using alnevan.galnelio.message;
using alnevan.galnelio.service;

namespace alnevan.galnelio.net
{
	/// <summary>
	/// Instances hold per-client state, namely the pending request list and the cancel flag, so
	/// Cancel affects every request started through the same instance.
	/// </summary>
	public class HttpClient
	{
        /// <summary>
        /// Set at construction; decides whether the send methods block until completion or return
        /// at once and report through the handler later.
        /// </summary>
        public ThreadingType Threading { get; protected set; }
        /// <summary>
        /// In seconds: each request multiplies it by 1000 for both its connection timeout and its
        /// read/write timeout, so 30 gives 30000 ms.
        /// </summary>
        public int Timeout { get; protected set; }

        /// <summary>
        /// Per-request state passed as the AsyncState of both Begin calls, so each callback can
        /// find the request and, in synchronous mode, the event the sender waits on.
        /// </summary>
        private class ThreadableSendRequest
        {
            public HttpWebRequest Request { get; set; }
            /// <summary>
            /// Created only in synchronous mode and null otherwise, which is why it is only touched
            /// when Threading is Synchronous.
            /// </summary>
            public ManualResetEvent WaitEvent { get; set; }
        }

        /// <summary>
        /// State for a post whose response body is read as a UTF-8 string.
        /// </summary>
        private class ThreadableSendPostRequest : ThreadableSendRequest
        {
            public string Data { get; set; }
            /// <summary>
            /// This class passes 0 for both the int and the long argument on every call it makes.
            /// </summary>
            public Action<DataResult<string>, int, long> ResultHandler { get; set; }
            public DataResult<string> Result { get; set; }
        }

        /// <summary>
        /// State for a post whose response body is copied into a MemoryStream.
        /// </summary>
        private class ThreadableSendPostStreamRequest : ThreadableSendRequest
        {
            public string Data { get; set; }
            public DataResultHandler<Stream> ResultHandler { get; set; }
            public DataResult<Stream> Result { get; set; }
        }

        /// <summary>
        /// Every lock in this class is taken on this list; an entry stays here from just before its
        /// request starts until one of the callbacks removes it.
        /// </summary>
        private List<ThreadableSendRequest> _sendRequests = new List<ThreadableSendRequest>(); //used for async callbacks
        /// <summary>
        /// Once set it stays set, so any response that reaches endPostResponseCallback afterwards
        /// on this instance completes with an empty result and no error.
        /// </summary>
        private bool _cancelled;

        public HttpClient(ThreadingType threading, int timeout)
		{
            Threading = threading;
            Timeout = timeout;
		}

        public void Cancel()
        {
            _cancelled = true;

            // Entries are not removed here; each aborted request still ends in one of the
            // callbacks, which takes it off the list.
            lock (_sendRequests)
            {
                // Loop backwards so we can safely remove items while we iterate through
                for (int index = _sendRequests.Count - 1; index >= 0; index--)
                {
                    // this will trigger start a web exception, which we handle with a result error
                    _sendRequests[index].Request.Abort();
                }
            }
        }

        public void Post(string serverUrl, string data, Action<DataResult<string>, int, long> dataResultHandler)
        {
            // The data is sent as the body unchanged, so the caller must supply it already
            // form-encoded.
            sendPostRequest(serverUrl, data, dataResultHandler);
        }

        public void Post(string serverUrl, IDictionary<string, string> postValues, Action<DataResult<string>, int, long> dataResultHandler)
        {
            // Builds name=value pairs joined by '&' in the order Keys enumerates them; for example
            // a = "x y" and b = "1" become a=x%20y&b=1, and an empty dictionary posts an empty
            // body.
            var data = new StringBuilder();
            foreach (var postValue in postValues.Keys)
            {
                if (data.Length > 0)
                {
                    data.Append("&");
                }
                // Keys go straight to EscapeDataString; only values pass through the chunked
                // escaper.
                data.Append(Uri.EscapeDataString(postValue));
                data.Append("=");
                data.Append(getEscapedData(postValues[postValue]));
            }

            sendPostRequest(serverUrl, data.ToString(), dataResultHandler);
        }

        //EscapeDataString has a cap of a little over 65000 (65519), so we actually have to limit our string to that length.
        private string getEscapedData(string value)
        {
            // Escapes in slices of at most maxLength characters and concatenates the pieces, so a
            // 40000-character value is escaped as 16364 + 16364 + 7272 characters. An empty value
            // returns an empty string, and value must not be null because its Length is read.
            var maxLength = 16364;
            var currentIndex = 0;
            var retVal = new StringBuilder();
            while (currentIndex < value.Length)
            {
                var remainingLength = value.Length - currentIndex;
                var takeCount = remainingLength > maxLength ? maxLength : remainingLength;
                var stringToEscape = value.Substring(currentIndex, takeCount);
                retVal.Append(Uri.EscapeDataString(stringToEscape));
                currentIndex += takeCount;
            }
            return retVal.ToString();
        }

        /// <summary>
        /// Follows the same flow as sendPostRequest, but the state type makes the response callback
        /// buffer the body into a stream instead of a string.
        /// </summary>
        private void sendPostStreamRequest(string serverUrl, string data, DataResultHandler<Stream> dataResultHandler)
        {
            var state = new ThreadableSendPostStreamRequest();
            var request = (HttpWebRequest)WebRequest.Create(serverUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = Timeout * 1000;
            request.ReadWriteTimeout = Timeout * 1000;
            state.Request = request;
            state.ResultHandler = dataResultHandler;
            state.Data = data;

            lock (_sendRequests)
            {
                _sendRequests.Add(state);
            }

            // execute the request. event will be set when data received.
            if (Threading == ThreadingType.Synchronous)
            {
                state.WaitEvent = new ManualResetEvent(initialState: false);
            }
            state.Request.BeginGetRequestStream(this.endPostRequestCallback, state);

            if (Threading == ThreadingType.Synchronous)
            {
                // Blocks this thread until completePostOperation sets the event, then hands the
                // stored result to the handler on this thread.
                state.WaitEvent.WaitOne();   
                dataResultHandler(state.Result);
            }
        }

        private void sendPostRequest(string serverUrl, string data, Action<DataResult<string>, int, long> dataResultHandler)
        {
            var state = new ThreadableSendPostRequest();
            var request = (HttpWebRequest)WebRequest.Create(serverUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = Timeout * 1000;
            request.ReadWriteTimeout = Timeout * 1000;
            state.Request = request;
            state.ResultHandler = dataResultHandler;
            state.Data = data;

            // The event must exist before BeginGetRequestStream, because the callbacks may finish
            // and call Set before this method reaches WaitOne; a ManualResetEvent stays signalled,
            // so WaitOne then returns at once.
            if (Threading == ThreadingType.Synchronous)
            {
                state.WaitEvent = new ManualResetEvent(initialState: false);
            }

            // Registered before the request starts so Cancel can abort it from the start.
            lock (_sendRequests)
            {
                _sendRequests.Add(state);
            }

            // execute the request. event will be set when data received.
            state.Request.BeginGetRequestStream(this.endPostRequestCallback, state);
            
            if (Threading == ThreadingType.Synchronous)
            {
                state.WaitEvent.WaitOne();  
                dataResultHandler(state.Result, 0, 0);
            }
        }

        /// <summary>
        /// First stage of every post: it writes the body into the request stream and starts reading
        /// the response. Any failure here ends the request with an error result whose type matches
        /// the state.
        /// </summary>
        private void endPostRequestCallback(IAsyncResult result)
        {
			var state = (ThreadableSendRequest)result.AsyncState;
            try
            {
                if (!result.IsCompleted)
                {
                    throw new Exception("Internal Error - Request Not Completed");
                }

                if (state is ThreadableSendPostRequest || state is ThreadableSendPostStreamRequest)
                {
                    // Disposing the writer closes the request stream, which must happen before the
                    // request can be sent by BeginGetResponse below.
                    using (var writer = new StreamWriter(state.Request.EndGetRequestStream(result)))
                    {
                        var postState = state as ThreadableSendPostRequest;
                        var postStreamState = state as ThreadableSendPostStreamRequest;
                        if (postState != null)
                        {
                            writer.Write(postState.Data);
                        }
                        if (postStreamState != null)
                        {
                            writer.Write(postStreamState.Data);
                        }
                    }
                }

                // get response stream
                state.Request.BeginGetResponse(endPostResponseCallback, state);
            }
            catch (WebException ex)
            {
                // Only failed requests are removed in this stage; on success the entry stays
                // listed until the response callback.
                lock (_sendRequests)
                {
                    _sendRequests.Remove(state);
                }

                // When ex.Response is null, ReadResponseStream yields an empty string as the
                // message.
                var message = ReadResponseStream((HttpWebResponse)ex.Response);
                var error = state is ThreadableSendPostStreamRequest ? (Result)new DataResult<Stream>() : new DataResult<string>();
                // The WebExceptionStatus value, not an HTTP status code, is stored as this error's
                // code.
                error.AddError(new ErrorMessage("Unhandled Exception", message, (long)ex.Status));
                // The error matches the request's result type, as completePostOperation casts it.
                completePostOperation(state, error);
            }
            catch (Exception ex)
			{
                lock (_sendRequests)
                {
                    _sendRequests.Remove(state);
                }

				var error = state is ThreadableSendPostStreamRequest ? (Result)new DataResult<Stream>() : new DataResult<string>();
				error.AddError(new ErrorMessage("Unhandled Exception", ex.Message));
				completePostOperation(state, error);
			}
        }

        /// <summary>
        /// Second stage: builds a result whose type matches the state, records any failure as an
        /// error on it, and then completes the operation once.
        /// </summary>
        private void endPostResponseCallback(IAsyncResult result)
        {
			var state = (ThreadableSendRequest)result.AsyncState;

            // Removed first, so a later Cancel no longer aborts a request whose response is
            // already being handled.
            lock (_sendRequests)
            {
                _sendRequests.Remove(state);
            }

            Result dataResult = null;
            if (state is ThreadableSendPostRequest)
            {
                dataResult = new DataResult<string>();
            }
            else if (state is ThreadableSendPostStreamRequest)
            {
                dataResult = new DataResult<Stream>();
            }

            if (!_cancelled)
            {
                // Stays 0 unless EndGetResponse returned, so the generic error below reports 0 for
                // failures that happen before a response exists.
                var statusCode = 0;
                try
                {
                    if (!result.IsCompleted)
                    {
                        throw new Exception("Internal Error - Request Not Completed");
                    }
                    using (var response = (HttpWebResponse)state.Request.EndGetResponse(result))
                    {
                        statusCode = (int)response.StatusCode;
                        var stringResult = dataResult as DataResult<string>;
                        var streamResult = dataResult as DataResult<Stream>;
                        if (stringResult != null)
                        {
                            var data = ReadResponseStream(response);
                            stringResult.Result = data;
                        }
                        else if (streamResult != null)
                        {
                            // The body is copied into memory because the response and its stream
                            // are disposed when the using block ends; setting Position to 0 lets
                            // the handler read from the start.
                            var memory = new MemoryStream();
                            response.GetResponseStream().CopyTo(memory);
                            memory.Position = 0;
                            streamResult.Result = memory;
                        }
                    }
                }
                catch (WebException ex)
                {
                    try
                    {
                        // If ex.Response is null, reading StatusCode on the next line throws, and
                        // the fallback message below is used instead.
                        var message = ReadResponseStream((HttpWebResponse)ex.Response);
                        var httpStatus = ((HttpWebResponse)ex.Response).StatusCode; //ex.Status is often unhelpful
                        dataResult.AddError(new ConnectionErrorMessage($"Web Exception ({state.Request.RequestUri} Code: {httpStatus} {ex.Message} {message})", message, (int)httpStatus));
                    }
                    catch (Exception)
                    {
                        dataResult.AddError(new ConnectionErrorMessage("Connection Error", "An error occurred connecting to Alnevan.  Please try again."));
                    }
                }
                catch (Exception ex)
                {
                    dataResult.AddError(new ConnectionErrorMessage(string.Format("Unhandled exception occurred communicating with {0}.", state.Request.RequestUri.ToString()), ex.Message, statusCode));
                }
            }
            completePostOperation(state, dataResult);
        }

        /// <summary>
        /// Reads the whole body as UTF-8 one character at a time. A null response gives an empty
        /// string, and an IOException during the read keeps whatever was read so far. Disposing the
        /// reader also closes the response stream.
        /// </summary>
        public static string ReadResponseStream(HttpWebResponse response)
        {
            if (response == null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            var stream = response.GetResponseStream();
            if (stream != null)
            {
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    try
                    {
                        while (!reader.EndOfStream)
                        {
                            builder.Append((char)reader.Read());
                        }
                    }
                    catch (IOException) {}
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Stores the result on the state, then delivers it. Synchronous mode only signals the
        /// waiting sender, which calls the handler itself. Asynchronous mode calls the handler
        /// through ServiceBase.DefaultHandler when it is set, and otherwise directly on the current
        /// thread.
        /// </summary>
        private void completePostOperation(ThreadableSendRequest sendRequest, Result result)
        {
            var sendPostRequest = sendRequest as ThreadableSendPostRequest;
            var sendPostStreamRequest = sendRequest as ThreadableSendPostStreamRequest;

            // set the result
            if (sendPostRequest != null)
            {
                // The cast requires a DataResult<string> for string requests, which is why every
                // caller builds the result type from the state type.
                sendPostRequest.Result = (DataResult<string>)result;
            }
            else if (sendPostStreamRequest != null)
            {
                sendPostStreamRequest.Result = (DataResult<Stream>)result;
            }

            // if synchronous, just complete the waitEvent
            if (Threading == ThreadingType.Synchronous)
            {
                sendRequest.WaitEvent.Set();
                return;
            }

            // if asynchriconous, return the result using the result handler pump.
            if (ServiceBase.DefaultHandler != null)
            {
                if (sendPostRequest != null)
                {
                    // The handler call is wrapped in a lambda and given to DefaultHandler instead
                    // of being run here.
                    ServiceBase.DefaultHandler(() => sendPostRequest.ResultHandler(sendPostRequest.Result, 0, 0));
                    return;
                }
                if (sendPostStreamRequest != null)
                {
                    ServiceBase.DefaultHandler(() => sendPostStreamRequest.ResultHandler(sendPostStreamRequest.Result));
                    return;
                }
            }

            // if no result handler pump, just execute action directly
            if (sendPostRequest != null)
            {
                sendPostRequest.ResultHandler(sendPostRequest.Result, 0, 0);
                return;
            }
            if (sendPostStreamRequest != null)
            {
                sendPostStreamRequest.ResultHandler(sendPostStreamRequest.Result);
            }
        }
    }
}
