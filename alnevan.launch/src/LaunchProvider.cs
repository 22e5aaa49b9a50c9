using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Threading;

using alnevan.environment;

namespace alnevan.launch
{
	/// <summary>
	/// Starts the host program (alnevan.exe) for an environment. Each environment has its own folder
	/// under the launch root's Environment folder; version.info there names the host version
	/// installed, and that version's files sit in a folder of the same name. Initialize installs the
	/// version the environment's launch host offers when it differs; Launch starts the installed one.
	/// </summary>
	public abstract class LaunchProvider
	{
		public enum LogType
		{
			Diagnostics,
			Error,
			Launch
		}

		private const string EnvironmentFolderName = "Environment";
		private const string VersionInfoFileName = "version.info";
		private const string LogFolderName = "Logs";

		protected InstallationHost _installationHost;
		private readonly Action _onShutdown;
		private alnevan.environment.Environment _environment = alnevan.environment.Environment.LOCAL;

		protected LaunchProvider(InstallationHost installationHost, string executionPath, Action onShutdown)
		{
			_installationHost = installationHost;
			ExecutionPath = executionPath;
			_onShutdown = onShutdown;
		}

		/// <summary>
		/// The full path of the running executable.
		/// </summary>
		public string ExecutionPath { get; private set; }

		/// <summary>
		/// An installed (Squirrel) launcher runs from an app-&lt;version&gt; folder beside Update.exe;
		/// any other copy is an enterprise installation.
		/// </summary>
		public static LaunchProvider Create(InstallationHost installationHost, Action onShutdown)
		{
			string executionPath = System.Environment.ProcessPath;
			if (File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(executionPath)) ?? string.Empty, "Update.exe")))
			{
				return new SquirrelLaunchProvider(installationHost, executionPath, onShutdown);
			}
			return new EnterpriseLaunchProvider(installationHost, executionPath, onShutdown);
		}

		public static void CreateDirectoryIfNotExists(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		public alnevan.environment.Environment Environment()
		{
			return _environment;
		}

		public void SetEnvironment(alnevan.environment.Environment environment)
		{
			_environment = environment;
		}

		/// <summary>
		/// Appends a time-stamped entry to Logs\&lt;LogType&gt;.log under the launch root.
		/// </summary>
		public void Log(LogType logType, string message)
		{
			string logDirectory = Path.Combine(rootPath(), LogFolderName);
			string logPath = Path.Combine(logDirectory, logType + ".log");
			using (new ProcessLock(logPath))
			{
				CreateDirectoryIfNotExists(logDirectory);
				File.AppendAllText(logPath, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, System.Environment.NewLine));
			}
		}

		public abstract void Restart();

		/// <summary>
		/// Installs the host version the environment's launch host offers when it differs from the
		/// installed one. A failed check or download is logged and the installed version is kept.
		/// </summary>
		public void Initialize()
		{
			CreateDirectoryIfNotExists(currentEnvironmentPath());
			string installedVersion = Version();
			try
			{
				string offeredVersion = offeredHostVersion();
				if (offeredVersion != installedVersion && installHost(offeredVersion) && installedVersion == null)
				{
					onFirstVersionInstalled();
				}
			}
			catch (Exception ex)
			{
				Log(LogType.Error, string.Format("Checking the host version failed: {0}", ex.Message));
			}
			initialize();
		}

		/// <summary>
		/// Starts the host and then shuts the launcher down; a failure to start is logged.
		/// </summary>
		public void Launch(string[] arguments)
		{
			try
			{
				launch(arguments);
			}
			catch (Exception ex)
			{
				Log(LogType.Error, string.Format("Launching the host failed: {0}", ex.Message));
			}
			shutdown();
		}

		protected abstract void initialize();

		protected abstract void launch(string[] arguments);

		protected void shutdown()
		{
			if (_onShutdown != null)
			{
				_onShutdown();
			}
		}

		/// <summary>
		/// The installed host version of the current environment, or null when none is installed.
		/// </summary>
		public string Version()
		{
			string versionInfo = Path.Combine(currentEnvironmentPath(), VersionInfoFileName);
			if (!File.Exists(versionInfo))
			{
				return null;
			}
			string version = File.ReadAllText(versionInfo).Trim();
			return version.Length == 0 ? null : version;
		}

		protected string hostPath(string version)
		{
			return Path.Combine(currentEnvironmentPath(), version);
		}

		protected string currentEnvironmentPath()
		{
			return Path.Combine(rootPath(), EnvironmentFolderName, _environment.ToString());
		}

		/// <summary>
		/// Runs once, after the first host version of an environment is installed.
		/// </summary>
		protected virtual void onFirstVersionInstalled()
		{
		}

		/// <summary>
		/// The launch root: beside Update.exe for an installed launcher (whose own folder changes with
		/// every update), the folder above the Environment folder for an executable inside one, else
		/// the executable's folder.
		/// </summary>
		private string rootPath()
		{
			string executableDirectory = Path.GetDirectoryName(ExecutionPath);
			string parent = Path.GetDirectoryName(executableDirectory);
			if (parent != null && File.Exists(Path.Combine(parent, "Update.exe")))
			{
				return parent;
			}
			int environmentAt = ExecutionPath.ToLower().LastIndexOf(EnvironmentFolderName.ToLower());
			if (environmentAt > 0)
			{
				return ExecutionPath.Substring(0, environmentAt);
			}
			return executableDirectory;
		}

		/// <summary>
		/// The version the launch host offers (the text of its GetVersionInfo answer).
		/// </summary>
		private string offeredHostVersion()
		{
			using (HttpClient client = new HttpClient(new alnevan.galnelio.net.ErrorProviderHandler(new HttpClientHandler(), false)))
			{
				string version = client.GetStringAsync(EnvironmentEndPoints.HasUpdateUrl(_environment)).GetAwaiter().GetResult().Trim();
				System.Version parsed;
				if (!System.Version.TryParse(version, out parsed))
				{
					throw new InvalidDataException(string.Format("The launch host answered an invalid version '{0}'", version));
				}
				return parsed.ToString();
			}
		}

		/// <summary>
		/// Downloads the host package (a zip) from the launch host, unpacks it into the version's
		/// folder and records the version in version.info.
		/// </summary>
		private bool installHost(string version)
		{
			string packagePath = Path.Combine(currentEnvironmentPath(), version + ".zip");
			DownloadFileProgressViewModel download = new DownloadFileProgressViewModel
			{
				Url = EnvironmentEndPoints.HostBinaryUrl(_environment),
				Destination = packagePath
			};
#if WINDOWS
			// The launcher window shows the download's progress (App.ShowDownloadProgress).
			Action<int> showProgress = App.Current != null ? App.Current.ShowDownloadProgress() : null;
#endif
			using (ManualResetEventSlim finished = new ManualResetEventSlim())
			{
				PropertyChangedEventHandler onChanged = (sender, e) =>
				{
#if WINDOWS
					if (e.PropertyName == "Progress" && showProgress != null)
					{
						showProgress(download.Progress);
					}
#endif
					if (e.PropertyName == "Complete" || e.PropertyName == "Incomplete")
					{
						finished.Set();
					}
				};
				download.PropertyChanged += onChanged;
				Log(LogType.Diagnostics, string.Format("downloading host {0} from {1}", version, download.Url));
				download.Start();
				finished.Wait();
				download.PropertyChanged -= onChanged;
			}
#if WINDOWS
			if (App.Current != null)
			{
				App.Current.HideDownloadProgress();
			}
#endif
			if (!download.Complete)
			{
				Log(LogType.Error, string.Format("Downloading host {0} failed: {1}", version, download.Message));
				return false;
			}
			ZipFile.ExtractToDirectory(packagePath, hostPath(version), true);
			File.Delete(packagePath);
			File.WriteAllText(Path.Combine(currentEnvironmentPath(), VersionInfoFileName), version);
			return true;
		}
	}
}
