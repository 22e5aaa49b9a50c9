/*
 * Launch provider that finds its folders from the executable's location. For the launcher host,
 * the launch folder is the executable's folder and Environment sits inside it. For the service
 * host, Environment is found in the path and the launch folder is its parent. Restart starts
 * pridaro.exe with a WaitForExit argument and shuts down. launch starts alnevan.exe from the
 * versioned host folder with each argument quoted, and the first installed version gets an icon
 * file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

using alnevan.launch.Properties;

namespace alnevan.launch
{
	public class EnterpriseLaunchProvider : LaunchProvider
	{
		private string _launchPath;
		private string _environmentPath;

		public EnterpriseLaunchProvider(InstallationHost installationHost, string executionPath, Action onShutdown) : base(installationHost, executionPath, onShutdown)
		{
			switch (_installationHost)
			{
				case InstallationHost.Launcher:
					this._launchPath = executionPath.Substring(0, executionPath.LastIndexOf("\\"));
					this._environmentPath = Path.Combine(_launchPath, "Environment");
					break;
				case InstallationHost.Service:
				default:
					if (executionPath.ToLower().Contains("environment"))
					{
						// Example: "C:\app\Environment\v1\svc.exe" is cut at the last
						// "environment", matched without regard to case, giving
						// "C:\app\Environment".
						this._environmentPath = Path.Combine(executionPath.Substring(0, executionPath.ToLower().LastIndexOf("environment")), "Environment");
					}
					else
					{
						_environmentPath = Path.Combine(Path.GetDirectoryName(executionPath), "Environment");
					}
					// In the same example the launch path is "C:\app\", with a trailing backslash.
					this._launchPath = _environmentPath.Substring(0, _environmentPath.ToLower().LastIndexOf("environment"));
					break;
			}
		}

		private string versionInfoPath()
		{
			return Path.Combine(currentEnvironmentPath(), "version.info");
		}

		public override void Restart()
		{
			ProcessStartInfo procInfo = new ProcessStartInfo(Path.Combine(_launchPath, "pridaro.exe"))
			{
				UseShellExecute = false,
				Arguments = string.Format("WaitForExit={0}", Process.GetCurrentProcess().Id)
			};

			Process.Start(procInfo);
			shutdown();
		}

		protected override void initialize()
		{

		}

		protected override void launch(string[] arguments)
		{
			var hostDirectory = hostPath(Version());
			string hostPathStr = Path.Combine(hostDirectory, "alnevan.exe");
			Log(LogType.Launch, $"executable path is {hostPathStr}");
			ProcessStartInfo procInfo = new ProcessStartInfo(hostPathStr, string.Join(" ", Array.ConvertAll(arguments, quoteArgument)))
			{
				WorkingDirectory = hostDirectory
			};
			Process.Start(procInfo);
		}

		/// <summary>
		/// Quotes one argument using the Windows command-line parsing rules, so the started program
		/// receives it unchanged.
		/// </summary>
		private static string quoteArgument(string arg)
		{
			// Plain non-empty arguments pass through as is. An empty string becomes "" so it still
			// counts as an argument.
			if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '\n', '\v', '"' }) < 0)
			{
				return arg;
			}
			var sb = new StringBuilder();
			sb.Append('"');
			int i = 0;
			while (true)
			{
				int backslashes = 0;
				while (i < arg.Length && arg[i] == '\\') { backslashes++; i++; }
				// Backslashes before the closing quote are doubled. Example: a b\ becomes "a b\\".
				if (i == arg.Length) { sb.Append('\\', backslashes * 2); break; }
				// Backslashes before an embedded quote are doubled plus one, then the quote
				// follows. Example: say "hi" becomes "say \"hi\"".
				if (arg[i] == '"') { sb.Append('\\', backslashes * 2 + 1).Append('"'); }
				else { sb.Append('\\', backslashes).Append(arg[i]); }
				i++;
			}
			sb.Append('"');
			return sb.ToString();
		}

		protected override void onFirstVersionInstalled()
		{
			string iconFilePath = Path.Combine(_launchPath, "application.ico");
			if (!File.Exists(iconFilePath))
			{
				// Write icon file out:
				using (var fs = new FileStream(iconFilePath, FileMode.Create))
				{
					Resources.alnevan_icon_32.Save(fs);
				}
			}
		}
	}
}
