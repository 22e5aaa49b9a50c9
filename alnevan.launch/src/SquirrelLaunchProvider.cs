/*
 * Launch provider for Squirrel installs. Restart goes through Update.exe in %LocalAppData%\alnevan
 * and then shuts this instance down. launch starts alnevan.exe from the versioned host folder with
 * each argument quoted, and logs the new process id.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace alnevan.launch
{
	public class SquirrelLaunchProvider : LaunchProvider
	{
		public SquirrelLaunchProvider(InstallationHost installationHost, string executionPath, Action onShutdown) : base(installationHost, executionPath, onShutdown)
		{
		}

		/// <summary>
		/// Restarts through Squirrel's Update.exe with --processStart, which starts pridaro.exe
		/// from the current release. This instance then shuts down.
		/// </summary>
		public override void Restart()
		{
			string updateDotExe = Path.Combine(rootApplicationPath(), "Update.exe");

			// Only the executable name is passed; the current process's own arguments are not.
			var updateArguments = $"--processStart \"pridaro.exe\"";

			Process.Start(updateDotExe, updateArguments);
			shutdown();
		}

		protected override void initialize()
		{
		}

		protected override void launch(string[] arguments)
		{
			var hostDirectory = hostPath(Version());
			string hostPathStr = Path.Combine(hostDirectory, "alnevan.exe");
			Log(LogType.Launch, $"host executable path is {hostPathStr}. launching...");
			ProcessStartInfo procInfo = new ProcessStartInfo(hostPathStr, string.Join(" ", Array.ConvertAll(arguments, quoteArgument)))
			{
				WorkingDirectory = hostDirectory
			};
			var hostProc = Process.Start(procInfo);
			Log(LogType.Launch, $"launched process id is {hostProc.Id}");
		}

		/// <summary>
		/// Quotes one argument using the Windows command-line parsing rules. Plain non-empty text
		/// passes unchanged, an empty string becomes "", and backslashes are doubled only before a
		/// quote or the closing quote. Example: C:\a b\ becomes "C:\a b\\".
		/// </summary>
		private static string quoteArgument(string arg)
		{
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
				if (i == arg.Length) { sb.Append('\\', backslashes * 2); break; }
				if (arg[i] == '"') { sb.Append('\\', backslashes * 2 + 1).Append('"'); }
				else { sb.Append('\\', backslashes).Append(arg[i]); }
				i++;
			}
			sb.Append('"');
			return sb.ToString();
		}

		/// <summary>
		/// Fixed location %LocalAppData%\alnevan. App uses the same folder for its self-copy and
		/// icon.
		/// </summary>
		private string rootApplicationPath()
		{
			var localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			return $"{localAppData}\\alnevan";
		}
	}
}
