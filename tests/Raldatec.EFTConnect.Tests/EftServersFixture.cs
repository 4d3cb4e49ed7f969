using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using EftServers;
using Xunit;

namespace Raldatec.EFTConnect.Tests
{
    /// <summary>
    /// Starts the replacement EFT servers on a free 127.0.0.1 port and an application domain whose
    /// config file is this assembly's App.config with the endpoint settings moved to that port
    /// (Mono's ConfigurationManager does not reread a changed config file). The tests run their
    /// bodies there with <see cref="Run"/>.
    /// </summary>
    public class EftServersFixture : IDisposable
    {
        private readonly EftServerHost host;
        private readonly AppDomain domain;
        private readonly string folder;

        public EftServersFixture()
        {
            int port = EftServerHost.FreePort();
            host = new EftServerHost(port, EftServerHost.DefaultDataFolder);

            folder = Path.Combine(Path.GetTempPath(), "eft-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string configFile = Path.Combine(folder, "eft.config");
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, typeof(EftServersFixture).Assembly.GetName().Name + ".dll.config");
            File.WriteAllText(configFile, Regex.Replace(File.ReadAllText(template), @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));

            domain = AppDomain.CreateDomain("eft", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile
            });
            domain.SetData("folder", folder);
        }

        /// <summary>Runs body in the domain configured for the servers; Args gives it args.</summary>
        public void Run(CrossAppDomainDelegate body, params object[] args)
        {
            domain.SetData("args", args);
            domain.DoCallBack(new Guarded { Body = body }.Call);
        }

        /// <summary>Hands a failure of the body back as an exception that crosses domains (xunit's do not).</summary>
        [Serializable]
        private class Guarded
        {
            public CrossAppDomainDelegate Body;

            public void Call()
            {
                try { Body(); }
                catch (Exception ex) { throw new Exception(ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace); }
            }
        }

        /// <summary>The arguments given to Run (inside the body).</summary>
        public static object[] Args => (object[])AppDomain.CurrentDomain.GetData("args");

        /// <summary>Folder for downloaded files (inside the body).</summary>
        public static string Folder => (string)AppDomain.CurrentDomain.GetData("folder");

        /// <summary>A ConnectEFT for the back end whose log messages go to log (inside the body).</summary>
        public static ConnectEFT Connect(EndpointPMS endpoint, string username, string password, string mandant, List<string> log = null)
        {
            var eft = new ConnectEFT { EndpointPMS = endpoint, Username = username, Password = password };
            eft.Mandant = mandant;
            eft.LoggingHandler = (title, message, logAlways) => log?.Add(title + ": " + message);
            return eft;
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            host.Dispose();
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("EftServers")]
    public class EftServersCollection : ICollectionFixture<EftServersFixture>
    {
    }
}
