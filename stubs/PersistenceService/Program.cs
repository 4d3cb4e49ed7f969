// Replacement for the ALF persistence service (not in this tree): starts the HTTP server on
// 127.0.0.1 and stores what it receives until the process is ended.
using System;
using System.Threading;

namespace PersistenceService
{
    public static class Program
    {
        /// <summary>Arguments: URL prefix (default http://127.0.0.1:8733/ALF/) and store folder (default store).</summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/ALF/";
            string store = args.Length > 1 ? args[1] : "store";
            using (var host = new PersistenceServiceHost(prefix, store))
            {
                host.Start();
                Console.WriteLine($"Persistence service replacement on {prefix}, storing in {host.StoreDirectory}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
