/*
 * Tests for the launcher and its helpers, each run in its own temporary folder _root that Dispose
 * deletes. Launch providers get paths under _root and a shutdown callback that counts calls in
 * _shutdowns. The tests check what the providers wrote, started or logged there. Executables are
 * played by a small sh script that records its arguments, which recordedArguments then reads back.
 * HTTP endpoints are played by FileServer, which serves fixed bodies on a loopback port. Several
 * tests set the static network launch end point to such a server before a provider runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using alnevan.environment;
using Xunit;

namespace alnevan.launch.Tests
{
    public class LaunchTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test and disposes it afterwards, so each test
        /// gets its own fresh folder.
        /// </summary>
        private readonly string _root = Directory.CreateTempSubdirectory("launch").FullName;
        private int _shutdowns;

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Both kinds of provider are expected to find the host under the same
        /// _root\Environment\LOCAL\&lt;version in version.info&gt;\alnevan.exe, and to call the
        /// shutdown callback exactly once.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LaunchStartsTheInstalledHostWithQuotedArgumentsAndShutsDown(bool installed)
        {
            var provider = installed ? installedLauncher() : new EnterpriseLaunchProvider(InstallationHost.Service,
                Path.Combine(_root, "Environment", "service", "pridaro.exe"), () => _shutdowns++);
            var hostDirectory = Path.Combine(_root, "Environment", "LOCAL", "3.1.0");
            writeRecordingScript(Path.Combine(hostDirectory, "alnevan.exe"));
            File.WriteAllText(Path.Combine(_root, "Environment", "LOCAL", "version.info"), "3.1.0");
            // Each argument tests a different quoting case: the URL holds '&', one holds a space,
            // one holds embedded quotes, one ends in a backslash, and one is empty. The assertion
            // requires all five to arrive unchanged, the empty one included as its own line.
            var arguments = new[] { "alnevan://entity=5&x=1", "two words", "say \"hi\"", "C:\\my dir\\", "" };

            provider.Launch(arguments);

            Assert.Equal(arguments, recordedArguments(hostDirectory));
            Assert.Equal(1, _shutdowns);
            Assert.Contains("alnevan.exe", File.ReadAllText(Path.Combine(_root, "Logs", "Launch.log")));
        }

        [Fact]
        public void InitializeInstallsTheHostVersionTheLaunchHostOffers()
        {
            // Builds a zip in memory holding a single entry, alnevan.exe, whose content is "host".
            // This is the package served for /Host/GetVersion.
            var package = new MemoryStream();
            using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(zip.CreateEntry("alnevan.exe").Open()))
                writer.Write("host");
            using (var server = new FileServer(new Dictionary<string, byte[]>
            {
                ["/Host/GetVersionInfo"] = System.Text.Encoding.UTF8.GetBytes("2.0.0\n"),
                ["/Host/GetVersion"] = package.ToArray(),
            }))
            {
                EnvironmentEndPoints.SetNetworkLaunchEndPoint("127.0.0.1", server.Port.ToString());
                var provider = installedLauncher();

                provider.Initialize();

                // The version body is served as "2.0.0\n", so this passes only if the trailing
                // newline is dropped when the version is read.
                Assert.Equal("2.0.0", provider.Version());
                Assert.Equal("host", File.ReadAllText(Path.Combine(_root, "Environment", "LOCAL", "2.0.0", "alnevan.exe")));
                // The downloaded package must not be left behind beside the unpacked version
                // folder.
                Assert.False(File.Exists(Path.Combine(_root, "Environment", "LOCAL", "2.0.0.zip")));
            }
        }

        [Fact]
        public void InitializeKeepsTheInstalledHostWhenTheLaunchHostCannotBeReached()
        {
            // FreePort returns a port that had no listener when it was probed, and nothing starts
            // one afterwards, so the connection to the launch host is expected to fail.
            EnvironmentEndPoints.SetNetworkLaunchEndPoint("127.0.0.1", FileServer.FreePort().ToString());
            var provider = installedLauncher();
            Directory.CreateDirectory(Path.Combine(_root, "Environment", "LOCAL"));
            File.WriteAllText(Path.Combine(_root, "Environment", "LOCAL", "version.info"), "1.5.0");

            provider.Initialize();

            Assert.Equal("1.5.0", provider.Version());
            Assert.Contains("Checking the host version failed", File.ReadAllText(Path.Combine(_root, "Logs", "Error.log")));
        }

        /// <summary>
        /// The first part serves no files, so GetVersionInfo answers 404. The second part builds a
        /// delta and a full 1.3.0 package and checks that only the full one is unpacked.
        /// </summary>
        [Fact]
        public async Task UpdateChecksReportAFailedVersionCheckAndApplyTheFullReleaseOverItsDelta()
        {
            var errors = new List<alnevan.galnelio.net.HttpRequestError>();
            EventHandler<alnevan.galnelio.net.HttpRequestErrorEventArgs> onError = (s, e) => errors.Add(e.Error);
            // ErrorProviderHandler.Errored is static, so the handler is removed in finally to keep
            // it from collecting errors raised by other tests.
            alnevan.galnelio.net.ErrorProviderHandler.Errored += onError;
            try
            {
                using (var server = new FileServer(new Dictionary<string, byte[]>()))
                {
                    EnvironmentEndPoints.SetNetworkLaunchEndPoint("127.0.0.1", server.Port.ToString());
                    installedLauncher().Initialize();
                }
            }
            finally
            {
                alnevan.galnelio.net.ErrorProviderHandler.Errored -= onError;
            }
            Assert.Contains(errors, e => e.StatusCode == 404 && e.RequestUri.Contains("GetVersionInfo"));

            var updates = Directory.CreateDirectory(Path.Combine(_root, "updates")).FullName;
            var releases = new List<string>();
            foreach (var (kind, entry) in new[] { ("delta", "pridaro.exe.bsdiff"), ("full", "pridaro.exe") })
            {
                var package = new MemoryStream();
                using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(zip.CreateEntry("lib/net45/" + entry).Open()))
                    writer.Write(kind);
                File.WriteAllBytes(Path.Combine(updates, $"pridaro-1.3.0-{kind}.nupkg"), package.ToArray());
                // Each line follows the RELEASES format "SHA1 FileName Size", with the hash and
                // length taken from the same package bytes that are written to disk, so the
                // download check in DownloadReleases passes.
                releases.Add($"{Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(package.ToArray()))} pridaro-1.3.0-{kind}.nupkg {package.Length}");
            }
            File.WriteAllLines(Path.Combine(updates, "RELEASES"), releases);

            // With a root directory and the name "pridaro", the manager's root becomes
            // _root\pridaro. The test host does not run from an app- folder, so no version counts
            // as installed and 1.3.0 is offered.
            using (var manager = new Squirrel.UpdateManager(updates, "pridaro", _root))
            {
                var info = await manager.CheckForUpdate();
                await manager.DownloadReleases(info.ReleasesToApply);
                var applied = await manager.ApplyReleases(info);

                Assert.Equal(Path.Combine(_root, "pridaro", "app-1.3.0"), applied);
                // The folder must hold only pridaro.exe. The delta package's pridaro.exe.bsdiff
                // must not be there, and the file content "full" shows which package was unpacked.
                Assert.Equal(new[] { "pridaro.exe" }, Directory.GetFiles(applied).Select(Path.GetFileName));
                Assert.Equal("full", File.ReadAllText(Path.Combine(applied, "pridaro.exe")));
            }
        }

        [Fact]
        public void RestartStartsTheLauncherAgainWaitingForThisProcess()
        {
            var provider = new EnterpriseLaunchProvider(InstallationHost.Service,
                Path.Combine(_root, "Environment", "service", "pridaro.exe"), () => _shutdowns++);
            // The recording script sits directly in _root, not beside the provider's own path in
            // Environment\service. The test expects Restart to start it from there, passing this
            // process's id.
            writeRecordingScript(Path.Combine(_root, "pridaro.exe"));

            provider.Restart();

            Assert.Equal(new[] { "WaitForExit=" + System.Environment.ProcessId }, recordedArguments(_root));
            Assert.Equal(1, _shutdowns);
        }

        [Fact]
        public void DownloadWritesTheWholeFileOverAnOlderOneAndReportsProgress()
        {
            // The content is 10000 bytes following the pattern 0,1,…,250,0,1,… so that any
            // misplaced chunk would change the bytes.
            var content = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
            using (var server = new FileServer(new Dictionary<string, byte[]> { ["/file"] = content }))
            {
                var destination = Path.Combine(_root, "down", "file.bin");
                Directory.CreateDirectory(Path.GetDirectoryName(destination));
                // The destination starts as 20000 zero bytes. If the download only overwrote the
                // start of the file, bytes 10000 to 19999 would remain and the equality check
                // below would fail.
                File.WriteAllBytes(destination, new byte[20000]);
                var download = new DownloadFileProgressViewModel { Url = server.Url("/file"), Destination = destination };

                runToEnd(download);

                Assert.True(download.Complete);
                Assert.Equal(100, download.Progress);
                Assert.Equal(content, File.ReadAllBytes(destination));
            }
        }

        [Fact]
        public void DownloadOfAMissingFileEndsIncompleteWithTheStatus()
        {
            using (var server = new FileServer(new Dictionary<string, byte[]>()))
            {
                var download = new DownloadFileProgressViewModel { Url = server.Url("/missing"), Destination = Path.Combine(_root, "x.bin") };

                runToEnd(download);

                Assert.False(download.Complete);
                Assert.True(download.Incomplete);
                // FileServer answers 404, and the message is expected to contain the status name
                // NotFound.
                Assert.Contains("NotFound", download.Message);
            }
        }

        [Fact]
        public void ProcessLockHoldsOffOtherThreadsUntilDisposed()
        {
            var key = Guid.NewGuid().ToString();
            var held = new ProcessLock(key);
            // A second thread asking for a held key with a 50 ms timeout must get LockException.
            // With false as the third argument, the same request must end without an exception.
            Assert.IsType<LockException>(onOtherThread(() => new ProcessLock(key, 50)));
            Assert.Null(onOtherThread(() => new ProcessLock(key, 50, false).Dispose()));
            using (new ProcessLock(key, 50)) { } // re-entrant on the holding thread
            held.Dispose();
            // Once the holder is disposed, another thread must be able to take the key within 50
            // ms.
            Assert.Null(onOtherThread(() => new ProcessLock(key, 50).Dispose()));
        }

        /// <summary>
        /// Runs the action on a new thread and waits for it, returning the exception it threw or
        /// null if it threw none. The lock tests need this because the lock behaves differently on
        /// the thread that holds it.
        /// </summary>
        private static Exception onOtherThread(Action action)
        {
            Exception thrown = null;
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { thrown = ex; } });
            thread.Start();
            thread.Join();
            return thrown;
        }

        /// <summary>
        /// Lays out an installed program as _root\Update.exe beside _root\app-1.0.0\pridaro.exe.
        /// Update.exe is written empty, and every call rewrites it.
        /// </summary>
        private LaunchProvider installedLauncher()
        {
            File.WriteAllText(Path.Combine(_root, "Update.exe"), "");
            return new SquirrelLaunchProvider(InstallationHost.Launcher, Path.Combine(_root, "app-1.0.0", "pridaro.exe"), () => _shutdowns++);
        }

        private static void runToEnd(ProgressViewModel viewModel)
        {
            var ended = new ManualResetEventSlim();
            // The handler is attached before Start, so an end that is signalled right away is not
            // missed. Both the complete and the incomplete outcome end the wait.
            viewModel.PropertyChanged += (s, e) => { if (e.PropertyName == "Complete" || e.PropertyName == "Incomplete") ended.Set(); };
            viewModel.Start();
            // Fails the test if neither outcome is signalled within 10 s.
            Assert.True(ended.Wait(10000));
        }

        /// <summary>
        /// A stand-in executable that writes the arguments it was started with, one a line.
        /// </summary>
        private static void writeRecordingScript(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // printf writes each argument on its own line, an empty argument giving an empty line.
            // The output goes first to args.tmp and is then renamed to args.txt, so
            // recordedArguments, which waits for args.txt, never reads a half-written file.
            File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/args.tmp\"\nmv \"$(dirname \"$0\")/args.tmp\" \"$(dirname \"$0\")/args.txt\"\n");
            // Lets the script run as a program. File.SetUnixFileMode throws on Windows, so the
            // tests that use this need a Unix-like system.
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }

        private static string[] recordedArguments(string directory)
        {
            var path = Path.Combine(directory, "args.txt");
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms for up to 10 s. If the file still does not exist, ReadAllText
            // below throws FileNotFoundException.
            while (!File.Exists(path) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(20);
            var text = File.ReadAllText(path);
            // Drops the final newline before splitting. For example, the arguments "a" and "" are
            // recorded as "a\n\n", which becomes "a\n" and then splits into ["a", ""].
            return text.Substring(0, text.Length - 1).Split('\n');
        }

        /// <summary>
        /// Serves fixed bodies by path on a loopback port; any other path answers 404.
        /// </summary>
        private sealed class FileServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Dictionary<string, byte[]> _files;

            public int Port { get; }

            public FileServer(Dictionary<string, byte[]> files)
            {
                _files = files;
                Port = FreePort();
                _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
                _listener.Start();
                // The serving loop runs on the thread pool until Dispose stops the listener.
                Task.Run(serve);
            }

            public string Url(string path) => $"http://127.0.0.1:{Port}{path}";

            public static int FreePort()
            {
                // Port 0 asks the system for any free loopback port, which is read back and
                // released.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            private async Task serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    // After Stop, GetContextAsync throws, which ends the loop.
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    byte[] body;
                    // Matching uses only the URL path, so a query string does not change which
                    // body is served.
                    if (_files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                    {
                        context.Response.ContentLength64 = body.Length;
                        await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    // Closing the response sends it. A 404 has an empty body.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }
    }
}
