using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using alnevan.galnelio;
using alnevan.galnelio.net;
using alnevan.galnelio.utility;
using alnevan.launch.registry;
using alnevan.launch.Properties;

using Squirrel;

namespace alnevan.launch
{
	public partial class App : Application
	{
		/// <summary>
		/// Created in the constructor and used by every later stage: error logging, relocation,
		/// environment selection, update and launch.
		/// </summary>
		private LaunchProvider _launchProvider;
		private const string AlnevanChannelName = "AlnevanChannel";
		private const int ClientChannelConnectionTimeout = 3000;
		private const string ExitCommandName = "Exit";
		/// <summary>
		/// The same update feed serves the Squirrel install hooks in the constructor and the update
		/// check in initialize.
		/// </summary>
		private const string UpdateUrl = "https://updates.example/download/";

		private RegistryHelper _registryHelper;
		private Splash _splash;

		public static App Current
		{
			get { return System.Windows.Application.Current as App; }
		}

		public App()
		{
			// shutdown is passed in so the provider can end the app, for example after Restart
			// starts a replacement process.
			_launchProvider = LaunchProvider.Create(InstallationHost.Launcher, shutdown);
			ErrorProviderHandler.Errored += errorProviderErrored;
			// Install, update and uninstall hooks are registered only for the Squirrel provider.
			if (_launchProvider is SquirrelLaunchProvider)
			{
				using (var mgr = new UpdateManager(UpdateUrl))
				{
					SquirrelAwareApp.HandleEvents(
						onInitialInstall: v =>
						{
							// appIconPath writes application.ico on first use, so the shortcuts
							// get the embedded icon.
							mgr.CreateShortcutsForExecutable("pridaro.exe", ShortcutLocation.Desktop, false, null, appIconPath());
							mgr.CreateShortcutsForExecutable("pridaro.exe", ShortcutLocation.StartMenu, false, null, appIconPath());
							mgr.CreateUninstallerRegistryEntry();
						},
						onAppUpdate: v =>
						{
							mgr.CreateShortcutsForExecutable("pridaro.exe", ShortcutLocation.Desktop, false, null, appIconPath());
							mgr.CreateShortcutsForExecutable("pridaro.exe", ShortcutLocation.StartMenu, false, null, appIconPath());
							// On update the uninstaller entry is removed and then created again,
							// rather than left as it was.
							mgr.RemoveUninstallerRegistryEntry();
							mgr.CreateUninstallerRegistryEntry();
						},
						onAppUninstall: v =>
						{
							mgr.RemoveShortcutsForExecutable("pridaro.exe", ShortcutLocation.Desktop);
							mgr.RemoveShortcutsForExecutable("pridaro.exe", ShortcutLocation.StartMenu);
							mgr.RemoveUninstallerRegistryEntry();
							// Registry entries made by RegistryHelper.Install at startup are
							// removed here, besides Squirrel's own entry.
							RegistryHelper registryHelper = new RegistryHelper();
							registryHelper.Uninstall();
						});
				}
			}
			Startup += applicationStartup;
		}

		/// <summary>
		/// Formats one failed HTTP request as a timestamped block and logs it as diagnostics.
		/// </summary>
		private void errorProviderErrored(object sender, HttpRequestErrorEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			DateTime now = DateTime.Now;
			sb.AppendLine(string.Format("{0} {1}:", now.ToShortDateString(), now.ToShortTimeString()));
			sb.AppendLine(string.Format("\tUri: {0}", e.Error.RequestUri));
			sb.AppendLine(string.Format("\tRequest time: {0}ms", e.Error.RequestTimeInMilliseconds));
			// A failed request carries either an exception message or a status code, so only one
			// of them is written.
			if (e.Error.WasException)
			{
				sb.AppendLine(string.Format("\tExeption: {0}", e.Error.ExceptionMessage));
			}
			else
			{
				sb.AppendLine(string.Format("\tStatus Code: {0}", e.Error.StatusCode));
			}
			sb.AppendLine();
			sb.AppendLine();
			_launchProvider.Log(LaunchProvider.LogType.Diagnostics, sb.ToString());
		}

		/// <summary>
		/// The splash is created on the UI thread by a queued action. The returned callback queues
		/// each progress value at the same priority, so the creation runs before any update queued
		/// after this call.
		/// </summary>
		public Action<int> ShowDownloadProgress()
		{
			Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				_splash = new Splash();
				_splash.Show();
			}));

			return progress =>
			{
				Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
				{
					updateProgress(progress);
				}));

			};

		}

		public void HideDownloadProgress()
		{
			if (_splash != null)
			{
				Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
				{
					_splash.Close();
					_splash = null;
				}));
			}
		}

		/// <summary>
		/// Runs only inside dispatcher actions, so _splash is touched only on the UI thread.
		/// </summary>
		private void updateProgress(int progress)
		{
			_splash.SetProgress(progress);
		}

		private void applicationStartup(object sender, StartupEventArgs e)
		{
			foreach (string arg in e.Args)
			{
				// Matches without regard to case. The expected form is WaitForExit=<pid>, which
				// EnterpriseLaunchProvider.Restart passes with its own process id.
				if (arg.ToLower().Contains("waitforexit"))
				{
					var procIdInfo = arg.Split(new char[] { '=' });
					if (procIdInfo.Length == 2)
					{
						int procId;
						// If parsing fails, procId stays 0; any error from looking up or waiting
						// on the process is swallowed, and the wait is capped at 30 seconds.
						int.TryParse(procIdInfo[1], out procId);
						try
						{
							var proc = Process.GetProcessById(procId);
							proc.WaitForExit(30000);
						}
						catch (Exception) { }
					}
				}
			}

			// This is kinda jacked up but it forces us to exist as a full running instance in local application data 

			var localAppDataAlnevan = $"{System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)}\\alnevan";

			// When running from anywhere else, the launcher copies its folder into
			// %LocalAppData%\alnevan\bin, starts that copy and exits. Only that copy reaches the
			// registry install below.
			if (!_launchProvider.ExecutionPath.ToLower().Contains(localAppDataAlnevan.ToLower()))
			{
				// Create local data directory
				var localAppDataBinDir = Path.Combine(localAppDataAlnevan, "bin");
				// Example: run from C:\tools\pridaro.exe, the copy goes to
				// %LocalAppData%\alnevan\bin and that copy is started from there.
				LaunchProvider.CreateDirectoryIfNotExists(localAppDataBinDir);
				var pridaRoExePath = Path.Combine(localAppDataBinDir, "pridaro.exe");
				// Files are copied only while pridaro.exe is absent. A leftover file with the same
				// name, from an interrupted earlier copy, is overwritten.
				if (!File.Exists(pridaRoExePath))
				{
					// The source is the folder holding the executable. Directory.GetFiles returns
					// only its top-level files, so subfolders are not copied.
					string[] files = Directory.GetFiles(_launchProvider.ExecutionPath.Substring(0, _launchProvider.ExecutionPath.LastIndexOf("\\")));
					foreach (string file in files)
					{
						File.Copy(file, Path.Combine(localAppDataBinDir, Path.GetFileName(file)), true);
					}
				}
				ProcessStartInfo procInfo = new ProcessStartInfo(pridaRoExePath)
				{
					WorkingDirectory = localAppDataBinDir
				};
				// The relocated copy receives no command-line arguments; this process then ends at
				// once.
				Process.Start(procInfo);
				System.Environment.Exit(0);
				return;
			}
			_registryHelper = new RegistryHelper();

			// Reached only when running from inside %LocalAppData%\alnevan.
			_registryHelper.Install();

			var arguments = e.Args;

			if (arguments != null)
			{
				var newArgs = new List<string>();
				foreach (var arg in arguments)
				{
					if (arg.Contains("alnevan://environment="))
					{
						string[] splitReferer = arg.Substring(arg.IndexOf("alnevan://environment=") + 8).Split(new char[] { '&' });
						alnevan.environment.Environment env = EnumHelper<alnevan.environment.Environment>.Parse(splitReferer[0].Split(new char[] { '=' })[1]);

						// Because this uses ||, MULTIPLEINSTANCES is added unless both the parsed
						// environment and the provider's current one are LOCAL. The comparison
						// uses the environment from before SetEnvironment below.
						if (env != _launchProvider.Environment() || env != alnevan.environment.Environment.LOCAL)
						{
							if (!arguments.Any(a => a.ToUpper() == "MULTIPLEINSTANCES"))
							{
								newArgs.Add("MULTIPLEINSTANCES");
							}
						}
						_launchProvider.SetEnvironment(env);
						// remove the alnevan://environment param
						StringBuilder newUri = new StringBuilder();
						newUri.Append("alnevan://");
						for (int i = 1; i < splitReferer.Length; ++i)
						{
							if (i > 1)
							{
								newUri.Append("&");
							}
							newUri.Append(splitReferer[i]);
						}

						newArgs.Add(newUri.ToString());
					}
					else
					{
						newArgs.Add(arg);
					}
				}
				arguments = newArgs.ToArray();
			}
			initialize(arguments);
		}

		private void initialize(string[] arguments)
		{
			// Runs off the UI thread, so the update check and launch do not block startup.
			// Anything touching the UI must go through the dispatcher.
			Task.Run(async () =>
			{
				bool restart = false;
				if (_launchProvider is SquirrelLaunchProvider)
				{
					// We need to terminate multiple instances of alnevan launch.
					try
					{
						foreach (var process in Process.GetProcessesByName("pridaro"))
						{
							// Every other process named pridaro is killed. A failure to kill one
							// is ignored, and the loop moves on.
							if (process.Id != Process.GetCurrentProcess().Id && !process.HasExited)
							{
								try
								{
									process.Kill();
								}
								catch { }
							}
						}
						using (var manager = new UpdateManager(UpdateUrl))
						{
							var updateInfo = await manager.CheckForUpdate();
							// A restart is requested only when releases were downloaded and
							// applied.
							if (updateInfo.ReleasesToApply.Count > 0)
							{
								await manager.DownloadReleases(updateInfo.ReleasesToApply);
								await manager.ApplyReleases(updateInfo);
								restart = true;
							}
						}
					}
					catch (Exception ex)
					{

						// An error anywhere in the kill or update steps leaves restart false, so
						// the current version is launched as usual.
						_launchProvider.Log(LaunchProvider.LogType.Error, $"An exception occurred updating alnevan: {ex.Message} {ex.StackTrace}");
					}
				}
				if (restart)
				{
					_launchProvider.Restart();
				}
				else
				{
					_launchProvider.Initialize();
					_launchProvider.Launch(arguments);
				}
			});
		}

		private void shutdown()
		{
			// Called from the background task or the provider, so the shutdown is queued on the UI
			// dispatcher. Any exception from Shutdown is ignored.
			this.Dispatcher.BeginInvoke(new Action(() =>
			{
				try
				{
					Current.Shutdown(0);
				}
				catch { }
			}));
		}

		protected string appIconPath()
		{
			string localApplicationDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			// The icon is written on first use. FileStream does not create the alnevan folder, so
			// that folder must already exist.
			string iconFilePath = Path.Combine(localApplicationDataDir, "alnevan", "application.ico");
			// An existing icon file is reused as is and is never refreshed from the resource.
			if (!File.Exists(iconFilePath))
			{
				// Write icon file out:
				using (var fs = new FileStream(iconFilePath, FileMode.Create))
				{
					alnevan.launch.Properties.Resources.alnevan_icon_32.Save(fs);
				}
			}
			return iconFilePath;
		}
	}
}
