// Stand-ins for the splash scene's servers on this machine (a game's servers are not rebuilt): the gateway that
// LORLERENDataMgr authenticates with and asks for the package update, the package list and the server list
// (GatewayServer, SimpleRPC), and the http server of the update files (UpdateServer), both answering from data/.
// Usage: SplashServers.exe [gateway port] [http port]; the defaults are the ports the game's settings name
// (Assets/StreamingAssets/srvlist.bin/serverList.bytes).
using System;
using System.IO;
using System.Threading;

namespace SplashServers
{
    public static class Program
    {
        public const int GatewayPort = 30003;
        public const int HttpPort = 30080;

        // data/ beside this file in the checkout, found from the program's folder.
        public static string DataDir
        {
            get
            {
                for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                {
                    string data = Path.Combine(d.FullName, "stubs", "SplashServers", "data");
                    if (Directory.Exists(data)) return data;
                }
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            }
        }

        static int Main(string[] args)
        {
            int gatewayPort = args.Length > 0 ? int.Parse(args[0]) : GatewayPort;
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : HttpPort;
            var http = new UpdateServer(DataDir, httpPort);
            var gateway = new GatewayServer(DataDir, gatewayPort, http.BaseUrl);
            http.GatewayPort = gateway.Port;
            http.Start();
            gateway.Start();
            Console.WriteLine("SplashServers: gateway on 127.0.0.1:{0}, update files on {1}", gateway.Port, http.BaseUrl);
            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            gateway.Stop();
            http.Stop();
            return 0;
        }
    }
}
