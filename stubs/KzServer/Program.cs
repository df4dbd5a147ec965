// Stand-in for the remote member platform (see Server.cs). Usage:
//   mono KzServer.exe [port] [data file]
// Without a port it takes the one of InterfaceAddress in KzConfig.ini beside it; without a data file,
// data.json beside it.
using System;
using System.IO;

namespace KzServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            JALVINO.GarnoNix.Util.Config.Init(folder);
            int port = args.Length > 0 ? int.Parse(args[0]) : new Uri(JALVINO.GarnoNix.Util.Config.Settings["InterfaceAddress"]).Port;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(folder, "data.json");
            Server server = new Server(dataFile);
            server.Start(port);
            Console.WriteLine("KzServer listening on http://127.0.0.1:{0}/ with {1}", port, dataFile);
            Console.Out.Flush();
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
