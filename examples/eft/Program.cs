/*
 * Drives one ConnectEFT session against an in-process replacement server and saves each result as
 * an XML file in the output folder. The server's port comes from the EftTopasApiTokenUrl app
 * setting, so it listens where the client connects. The two financial downloads are chained: the
 * end sequence of the first is where the second starts. Everything runs inside the using block, so
 * the server is disposed on every return from it, including the early one after a failed login.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using EftServers;
using Raldatec.EFTConnect;

namespace EftExample
{
    /// <summary>
    /// Runs ConnectEFT against one back end: login, merchant structure, financial data after a
    /// sequence number (two downloads), consolidation of the two files, the back end of each file,
    /// logout. The replacement servers are started in-process at the address of App.config.
    /// Usage: eft.exe six|ccv|aduno USER PASSWORD MANDANT SEQUENCENO [OUTDIR]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("usage: eft.exe six|ccv|aduno USER PASSWORD MANDANT SEQUENCENO [OUTDIR]");
                return 2;
            }

            // The back-end name is matched exactly and case-sensitively; any other value throws
            // ArgumentException before a server is started.
            var endpoint = args[0] == "six" ? EndpointPMS.TopasPMSAPI : args[0] == "ccv" ? EndpointPMS.CcvPMS : args[0] == "aduno" ? EndpointPMS.AdunoPMS
                : throw new ArgumentException("unknown back end " + args[0]);
            string outDir = args.Length > 5 ? args[5] : ".";
            Directory.CreateDirectory(outDir);

            // Only the port is taken from the URL; a missing setting makes the Uri constructor
            // throw.
            int port = new Uri(ConfigurationManager.AppSettings["EftTopasApiTokenUrl"]).Port;
            using (new EftServerHost(port, EftServerHost.DefaultDataFolder))
            {
                var eft = new ConnectEFT { EndpointPMS = endpoint, Username = args[1], Password = args[2] };
                eft.Mandant = args[3];
                // A string message prints only its first line; any other message object prints
                // only its type name.
                eft.LoggingHandler = (title, message, logAlways) =>
                    Console.WriteLine("  [log] " + title + ": " + (message is string text ? text.Split('\n')[0] : message.GetType().Name));

                var login = eft.Login();
                Console.WriteLine("Login: " + login);
                if (login != LoginResult.Success)
                    return 1;

                var structure = eft.GetMerchantStructure();
                string structureFile = Path.Combine(outDir, args[0] + "-structure.xml");
                structure.Save(structureFile);
                Console.WriteLine("Merchant structure: " + structure.Root.Name.LocalName + " with " + structure.Root.Elements().Count() + " entries -> " + structureFile);

                long sequenceNo = long.Parse(args[4]);
                var files = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    // The first pass passes 1 as the third argument and the second passes 10;
                    // start and end come back as out values.
                    var data = eft.GetFinancialData(args[3], sequenceNo, i == 0 ? 1 : 10, out long start, out long end);
                    files[i] = Path.Combine(outDir, args[0] + "-findata-" + (i + 1) + ".xml");
                    data.Save(files[i]);
                    Console.WriteLine("Financial data after " + sequenceNo + ": sequence " + start + " to " + end + " -> " + files[i]);
                    // Chaining: e.g. SEQUENCENO 100 and a first end of 120 make the second
                    // download ask for data after 120.
                    sequenceNo = end;
                }

                // Merges the two download files into one XML document, which is then saved next to
                // them.
                var consolidated = eft.ConsolidateFinancialFiles(files, false);
                string consolidatedFile = Path.Combine(outDir, args[0] + "-findata-consolidated.xml");
                consolidated.Save(consolidatedFile);
                Console.WriteLine("Consolidated: " + consolidated.DocumentElement.ChildNodes.Count + " entries -> " + consolidatedFile);

                // GetEndpointPMS is asked about all four saved files, the structure and the
                // consolidated file included, not only the downloads.
                foreach (var file in files.Concat(new[] { structureFile, consolidatedFile }))
                    Console.WriteLine("Back end of " + Path.GetFileName(file) + ": " + Utils.GetEndpointPMS(file));

                eft.Logout();
                // Prints the LoginRequired state the client reports after Logout.
                Console.WriteLine("Logout: login required " + eft.LoginRequired);
            }
            return 0;
        }
    }
}
