// Stands in for the installer/updater library squirrel.windows (not served by any package feed here):
// only the members the launcher calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Squirrel
{
    /// <summary>
    /// Installs releases of the running program, laid out as an installed program is:
    /// &lt;root&gt;\Update.exe, &lt;root&gt;\app-&lt;version&gt;\ (one folder per release, the program
    /// running from one of them) and &lt;root&gt;\packages\ (downloaded packages and the local RELEASES
    /// file). The update location (a URL or a folder) holds a RELEASES file and the packages it lists.
    /// </summary>
    public class UpdateManager : IDisposable
    {
        private const string ReleasesFileName = "RELEASES";
        private const string AppFolderPrefix = "app-";
        private const string UninstallKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

        private readonly string _updateUrlOrPath;
        private readonly string _rootDirectory;
        private readonly string _applicationName;
        private HttpClient _httpClient;

        public UpdateManager(string urlOrPath, string applicationName = null, string rootDirectory = null)
        {
            _updateUrlOrPath = urlOrPath;
            var appDirectory = Path.GetDirectoryName(System.Environment.ProcessPath);
            _rootDirectory = Path.GetDirectoryName(appDirectory) ?? appDirectory;
            // As in squirrel.windows, a root directory given holds the program's folder by its name.
            if (rootDirectory != null)
                _rootDirectory = Path.Combine(rootDirectory, applicationName ?? Path.GetFileName(_rootDirectory));
            _applicationName = Path.GetFileName(_rootDirectory);
        }

        private string packagesDirectory
        {
            get { return Path.Combine(_rootDirectory, "packages"); }
        }

        /// <summary>
        /// Compares the newest full release offered by the update location with the installed one;
        /// a newer one is the single release to apply.
        /// </summary>
        public async Task<UpdateInfo> CheckForUpdate()
        {
            var remoteReleases = ReleaseEntry.ParseReleaseFile(await readText(ReleasesFileName));
            var latest = remoteReleases.Where(r => !r.IsDelta).OrderByDescending(r => r.Version).FirstOrDefault();

            var localReleasesPath = Path.Combine(packagesDirectory, ReleasesFileName);
            var localReleases = File.Exists(localReleasesPath)
                ? ReleaseEntry.ParseReleaseFile(File.ReadAllText(localReleasesPath))
                : new List<ReleaseEntry>();
            var installedVersion = currentVersion();
            var installed = localReleases.Where(r => !r.IsDelta && r.Version == installedVersion).FirstOrDefault();

            var toApply = new List<ReleaseEntry>();
            // Only the single newest full release is ever offered here, and delta packages are
            // skipped. squirrel.windows can instead offer a chain of delta releases that starts
            // from the installed one.
            if (latest != null && (installedVersion == null || latest.Version > installedVersion))
                toApply.Add(latest);
            return new UpdateInfo(installed, latest ?? installed, toApply);
        }

        /// <summary>
        /// Fetches each package into the packages folder and checks its size and SHA1 against the
        /// RELEASES entry.
        /// </summary>
        public async Task DownloadReleases(IEnumerable<ReleaseEntry> releasesToDownload)
        {
            Directory.CreateDirectory(packagesDirectory);
            foreach (var release in releasesToDownload)
            {
                var bytes = await readBytes(release.Filename);
                var sha1 = Convert.ToHexString(SHA1.HashData(bytes));
                if (bytes.LongLength != release.Filesize || !string.Equals(sha1, release.SHA1, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException(string.Format("Downloaded package {0} does not match its release entry", release.Filename));
                await File.WriteAllBytesAsync(Path.Combine(packagesDirectory, Path.GetFileName(release.Filename)), bytes);
            }
        }

        /// <summary>
        /// Unpacks the newest downloaded release (the package's lib\&lt;framework&gt;\ files) into
        /// app-&lt;version&gt; beside the running release and records it in the local RELEASES file.
        /// Returns the new release's folder.
        /// </summary>
        public Task<string> ApplyReleases(UpdateInfo updateInfo)
        {
            // Here the release is only unpacked and recorded in the local RELEASES file.
            // squirrel.windows also runs the new release's --squirrel-updated hook and removes
            // older app- folders.
            return Task.Run(() =>
            {
                var release = updateInfo.ReleasesToApply.Where(r => !r.IsDelta).OrderByDescending(r => r.Version).FirstOrDefault();
                if (release == null)
                    return Path.GetDirectoryName(System.Environment.ProcessPath);

                var targetDirectory = Path.Combine(_rootDirectory, AppFolderPrefix + release.Version);
                Directory.CreateDirectory(targetDirectory);
                using (var package = ZipFile.OpenRead(Path.Combine(packagesDirectory, Path.GetFileName(release.Filename))))
                {
                    foreach (var entry in package.Entries)
                    {
                        var parts = entry.FullName.Replace('\\', '/').Split('/');
                        if (parts.Length < 3 || !parts[0].Equals("lib", StringComparison.OrdinalIgnoreCase) || entry.Name.Length == 0)
                            continue;
                        var target = Path.GetFullPath(Path.Combine(targetDirectory, Path.Combine(parts.Skip(2).ToArray())));
                        if (!target.StartsWith(Path.GetFullPath(targetDirectory), StringComparison.OrdinalIgnoreCase))
                            continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }

                var localReleasesPath = Path.Combine(packagesDirectory, ReleasesFileName);
                var localReleases = File.Exists(localReleasesPath)
                    ? ReleaseEntry.ParseReleaseFile(File.ReadAllText(localReleasesPath))
                    : new List<ReleaseEntry>();
                localReleases.RemoveAll(r => r.Filename == release.Filename);
                localReleases.Add(release);
                File.WriteAllLines(localReleasesPath, localReleases.Select(r => r.EntryAsString));
                return targetDirectory;
            });
        }

        /// <summary>
        /// Shortcuts start the program through Update.exe --processStart, so they always open the
        /// newest release. With updateOnly, only shortcuts that already exist are rewritten.
        /// </summary>
        public void CreateShortcutsForExecutable(string exeName, ShortcutLocation locations, bool updateOnly, string programArguments = null, string icon = null)
        {
            foreach (var linkPath in shortcutPaths(exeName, locations))
            {
                if (updateOnly && !File.Exists(linkPath))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(linkPath));

                var arguments = string.Format("--processStart \"{0}\"", exeName);
                if (!string.IsNullOrEmpty(programArguments))
                    arguments += string.Format(" --process-start-args \"{0}\"", programArguments);

                var shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                    throw new PlatformNotSupportedException("Shortcuts can only be created on Windows");
                dynamic shell = Activator.CreateInstance(shellType);
                dynamic link = shell.CreateShortcut(linkPath);
                link.TargetPath = Path.Combine(_rootDirectory, "Update.exe");
                link.Arguments = arguments;
                link.WorkingDirectory = Path.GetDirectoryName(System.Environment.ProcessPath);
                if (!string.IsNullOrEmpty(icon))
                    link.IconLocation = icon;
                link.Save();
            }
        }

        public void RemoveShortcutsForExecutable(string exeName, ShortcutLocation locations)
        {
            foreach (var linkPath in shortcutPaths(exeName, locations))
            {
                if (File.Exists(linkPath))
                    File.Delete(linkPath);
            }
        }

        /// <summary>
        /// Writes the per-user "installed programs" entry, whose uninstall command runs
        /// Update.exe --uninstall.
        /// </summary>
        public Task<RegistryKey> CreateUninstallerRegistryEntry()
        {
            return Task.Run(() =>
            {
                var updateExe = Path.Combine(_rootDirectory, "Update.exe");
                var version = currentVersion();
                var key = Registry.CurrentUser.CreateSubKey(UninstallKeyPath + "\\" + _applicationName);
                key.SetValue("DisplayName", _applicationName);
                key.SetValue("DisplayVersion", version == null ? string.Empty : version.ToString());
                key.SetValue("InstallLocation", _rootDirectory);
                key.SetValue("UninstallString", string.Format("\"{0}\" --uninstall", updateExe));
                key.SetValue("QuietUninstallString", string.Format("\"{0}\" --uninstall -s", updateExe));
                key.SetValue("NoModify", 1, RegistryValueKind.DWord);
                key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
                return key;
            });
        }

        public void RemoveUninstallerRegistryEntry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKeyPath + "\\" + _applicationName, false);
        }

        public void Dispose()
        {
            if (_httpClient != null)
            {
                _httpClient.Dispose();
                _httpClient = null;
            }
        }

        /// <summary>
        /// The running release's version, read from its app-&lt;version&gt; folder name.
        /// </summary>
        private Version currentVersion()
        {
            var folder = Path.GetFileName(Path.GetDirectoryName(System.Environment.ProcessPath));
            Version version;
            if (folder != null && folder.StartsWith(AppFolderPrefix, StringComparison.OrdinalIgnoreCase)
                && Version.TryParse(folder.Substring(AppFolderPrefix.Length), out version))
                return version;
            return null;
        }

        private IEnumerable<string> shortcutPaths(string exeName, ShortcutLocation locations)
        {
            var linkName = Path.GetFileNameWithoutExtension(exeName) + ".lnk";
            if (locations.HasFlag(ShortcutLocation.Desktop))
                yield return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), linkName);
            if (locations.HasFlag(ShortcutLocation.StartMenu))
                yield return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs), _applicationName, linkName);
        }

        private bool isUrl
        {
            get { return _updateUrlOrPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || _updateUrlOrPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase); }
        }

        private string location(string fileName)
        {
            return isUrl ? _updateUrlOrPath.TrimEnd('/') + "/" + fileName : Path.Combine(_updateUrlOrPath, fileName);
        }

        private HttpClient httpClient
        {
            get { return _httpClient ?? (_httpClient = new HttpClient()); }
        }

        private async Task<string> readText(string fileName)
        {
            return isUrl ? await httpClient.GetStringAsync(location(fileName)) : await File.ReadAllTextAsync(location(fileName));
        }

        private async Task<byte[]> readBytes(string fileName)
        {
            return isUrl ? await httpClient.GetByteArrayAsync(location(fileName)) : await File.ReadAllBytesAsync(location(fileName));
        }
    }
}
