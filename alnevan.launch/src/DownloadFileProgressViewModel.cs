using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.launch
{
    public class DownloadFileProgressViewModel : ProgressViewModel
    {
		private string _url;
		private string _destination;
		private CancellationTokenSource _cts;

		public string Url
		{
			get { return _url; }
			set { _url = value; NotifyPropertyChanged("Url"); }
		}

		public string Destination
		{
			get { return _destination; }
			set { _destination = value; NotifyPropertyChanged("Destination"); }
		}

		/// <summary>
		/// Returns without waiting for the download. The outcome is reported only through Complete
		/// or Incomplete.
		/// </summary>
		public override void Start()
		{
			_cts = new CancellationTokenSource();
			// Before we write to a file, make sure that it exists.
			Directory.CreateDirectory(Path.GetDirectoryName(_destination));
			// Open a filestream to the destination path for writing (an older, longer file is cut):
			var outputStream = File.Create(_destination);
			// Pass the filestream to the task that downloads the file:
			DownloadFileAsync(outputStream, true, _cts.Token).ConfigureAwait(false);
		}

		protected async Task DownloadFileAsync(Stream outputStream, bool closeStream, CancellationToken token)
		{
			try
			{
				HttpClient client = new HttpClient(new alnevan.galnelio.net.ErrorProviderHandler(new HttpClientHandler(), false));
				// ResponseHeadersRead lets the body be streamed in 4096-byte reads rather than
				// buffered whole.
				var response = await client.GetAsync(Url, HttpCompletionOption.ResponseHeadersRead, token);

				if (!response.IsSuccessStatusCode)
				{
					Message = $"The request returned with HTTP status code {response.StatusCode}";
					Incomplete = true;
					return;
				}

				// When Content-Length is missing, total is -1 and Progress is never updated.
				var total = response.Content.Headers.ContentLength.HasValue ? response.Content.Headers.ContentLength.Value : -1L;
				var canReportProgress = total != -1L;
				using (var stream = await response.Content.ReadAsStreamAsync())
				{
					var totalRead = 0L;
					var buffer = new byte[4096];
					var isMoreToRead = true;
					do
					{
						token.ThrowIfCancellationRequested();

						var read = await stream.ReadAsync(buffer, 0, buffer.Length, token);

						if (read == 0) { isMoreToRead = false; }
						else
						{
							outputStream.Write(buffer, 0, read);
							totalRead += read;
							if (canReportProgress)
							{
								// Example: 1,048,576 of 4,194,304 bytes gives 25. The cast
								// truncates, so 99.9 shows as 99.
								var progress = ((totalRead * 1d) / (total * 1d) * 100);
								Progress = (int)progress;
							}
						}
					} while (isMoreToRead);
				}
				// The file is flushed and closed before Complete is raised, so a listener can use it.
				if (closeStream)
				{
					outputStream.Close();
				}
				Complete = true;
			}
			catch (OperationCanceledException)
			{
				Incomplete = true;
			}
			catch (ObjectDisposedException)
			{
				Incomplete = true;
			}
			finally
			{
				// The stream is closed on every path, including an early return on a failed status
				// code.
				if (closeStream)
				{
					outputStream.Close();
				}
				// Any exit without Complete, including an uncaught exception, still raises
				// Incomplete, which closes the view.
				if (!Complete)
				{
					Incomplete = true;
				}
			}
		}
    }
}
