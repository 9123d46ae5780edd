// Stand-in for the game's server: command line entry of the stand-in (see Server).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>
        /// args[0] = port (default 5080), args[1] = replies.json path (optional). Runs until killed
        /// (Ctrl+C / SIGTERM) or a "quit" line on stdin; an empty or closed stdin (e.g. &lt;/dev/null)
        /// does not stop it.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            Server server;
            try
            {
                server = Server.Start(port, args.Length > 1 ? args[1] : null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: cannot start on port " + port + ": " + e.Message);
                return 1;
            }
            Console.WriteLine("GameServer listening on " + server.Url);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            var input = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    if (line.Trim() == "quit") { stop.Set(); return; }
            }) { IsBackground = true };
            input.Start();
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
