// Stand-in for the platform's server: starts the loopback listener on the port given as the
// first argument and serves until the process is stopped.
using System;
using System.Threading;

namespace alnevan.platformserver
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: alnevan.platformserver PORT");
                return 2;
            }

            using (var server = new PlatformServer(port))
            {
                server.Start();
                Console.WriteLine("Platform server stand-in listening on {0}", server.BaseUri);
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                stop.Wait();
            }
            return 0;
        }
    }
}
