// Stand-in for the ep2 acquirer / service-centre host: runs the host on its own.
// Usage: Ep2Host.exe [data file] [store directory] [port]
using System;
using System.IO;

namespace Ep2Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "host-data.xml");
            var store = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "ep2host-store");
            var port = args.Length > 2 ? int.Parse(args[2]) : 0;
            using (var host = new Ep2HostServer(dataFile, store, port).Start())
            {
                Console.WriteLine($"ep2 host listening on 127.0.0.1:{host.Port} (store {store}); Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
