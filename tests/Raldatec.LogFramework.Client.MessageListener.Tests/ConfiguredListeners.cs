using PersistenceService;
using Raldatec.LogFramework.Client;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;
using Contract = Raldatec.LogFramework.Common.PersistenceService.Contract;

namespace Raldatec.LogFramework.Client.MessageListener.Tests
{
    /// <summary>
    /// Runs the logging example's App.config (listeners and service endpoint) in an application
    /// domain of its own, with the file paths and the service port of the test.
    /// </summary>
    public class ConfiguredListeners : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "alf-" + Guid.NewGuid().ToString("N"));
        private readonly PersistenceServiceHost service;
        private readonly int port;
        private AppDomain domain;

        public ConfiguredListeners()
        {
            Directory.CreateDirectory(folder);
            port = FreePort();
            service = new PersistenceServiceHost($"http://127.0.0.1:{port}/ALF/", Path.Combine(folder, "store"));
        }

        public void Dispose()
        {
            service.Dispose();
            if (domain != null)
            {
                AppDomain.Unload(domain);
            }
            Directory.Delete(folder, true);
        }

        private string LogFile => Path.Combine(folder, "logging.log");
        private string ErrorFile => Path.Combine(folder, "logging-errors.log");

        /// <summary>The example's configuration; change(listeners) may alter it before the run.</summary>
        private Sample Start(Action<XmlElement> change = null)
        {
            var config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logging.config"));
            foreach (XmlElement add in config.SelectNodes("//listeners/add"))
            {
                foreach (string name in new[] { "FileName", "ErrorFileName" })
                {
                    if (add.HasAttribute(name)) add.SetAttribute(name, Path.Combine(folder, add.GetAttribute(name)));
                }
            }
            var endpoint = (XmlElement)config.SelectSingleNode("//client/endpoint");
            endpoint.SetAttribute("address", endpoint.GetAttribute("address").Replace("127.0.0.1:8733", "127.0.0.1:" + port));
            change?.Invoke((XmlElement)config.SelectSingleNode("//listeners"));
            string configFile = Path.Combine(folder, "app.config");
            config.Save(configFile);

            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            domain = AppDomain.CreateDomain("logging", null, setup);
            return (Sample)domain.CreateInstanceAndUnwrap(typeof(Sample).Assembly.FullName, typeof(Sample).FullName);
        }

        private static void SetListener(XmlElement listeners, string name, string attribute, string value)
        {
            var add = (XmlElement)listeners.SelectSingleNode($"add[@name='{name}']");
            if (value == null) add.RemoveAttribute(attribute); else add.SetAttribute(attribute, value);
        }

        [Fact]
        public void ExampleConfigurationReachesConsoleFileAndPersistenceService()
        {
            service.Start();
            string console = Start().Write();

            // Console: default verbosity, so the Debug message is dropped.
            Assert.Contains("Information Examples.Logging [OrderId=4711] Order received", console);
            Assert.Contains("Error Examples.Logging [OrderId=4711] [Step=Payment] Payment failed", console);
            Assert.DoesNotContain("Parsing order lines", console);

            // File: LogVerbosity All keeps Debug; the added XML went through the security rules.
            string file = File.ReadAllText(LogFile);
            Assert.Contains("Parsing order lines", file);
            Assert.Contains("<Amount>12.50</Amount>", file);
            Assert.DoesNotContain("secret", file);

            // Service: Problems only, sent on the calling thread (ThrowOnError).
            var stored = StoredMessages();
            Assert.Equal(new[] { "Error", "Warning" }, stored.Select(m => m.Severity.ToString()).OrderBy(s => s));
            var error = stored.Single(m => m.Severity == LogSeverity.Error);
            Assert.Equal(new[] { "OrderId=4711", "Step=Payment" }, error.Correlations.Select(c => c.Type + "=" + c.Key));
            Assert.Equal("<Data><Text>Payment failed</Text></Data>", error.Data);
        }

        [Fact]
        public void QueuedMessagesAreSentByTheBackgroundThread()
        {
            service.Start();
            Start(listeners => SetListener(listeners, "alf", "ThrowOnError", null)).Write();

            Assert.True(WaitFor(() => StoredMessages().Length == 2), "queued messages did not reach the service");
        }

        [Fact]
        public void UnreachableServiceIsReportedInTheErrorFileAndNotToTheCaller()
        {
            // The service is never started, so nothing listens on the port.
            Start(listeners => SetListener(listeners, "alf", "ThrowOnError", null)).Write();

            Assert.True(WaitFor(() => File.Exists(ErrorFile) && File.ReadAllText(ErrorFile).Contains("ALFMessageListener.TransmitQueuedLogMessages")),
                "the failure was not written to the error file");
            Assert.Contains("Payment failed", File.ReadAllText(LogFile));
        }

        [Fact]
        public void UnreachableServiceThrowsToTheCallerWhenThrowOnErrorIsSet()
        {
            string console = Start().Write();

            Assert.Contains("TargetInvocationException", console);
            Assert.Contains("ALFMessageListenerBase.Write LogMessage", File.ReadAllText(ErrorFile));
        }

        [Fact]
        public void VerbosityListKeepsOnlyTheNamedSeverities()
        {
            // Neither Error nor Warning passes a list of Information and Critical.
            string console = Start(listeners => SetListener(listeners, "console", "LogVerbosity", "Information, Critical")).Write();

            Assert.Contains("Order received", console);
            Assert.DoesNotContain("Payment failed", console);
            Assert.DoesNotContain("amount over limit", console);
        }

        private Contract.LogMessage[] StoredMessages()
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Contract.LogMessage));
            string store = Path.Combine(folder, "store");
            return Directory.GetFiles(store, "*.xml").Select(f =>
            {
                using (var stream = File.OpenRead(f)) return (Contract.LogMessage)serializer.ReadObject(stream);
            }).ToArray();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++)
            {
                if (condition()) return true;
                Thread.Sleep(100);
            }
            return condition();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>What the example program writes, run inside the configured domain.</summary>
    public class Sample : MarshalByRefObject
    {
        private const string EventId = "Examples.Logging";

        /// <returns>The console output (and the type of an exception that reached the caller).</returns>
        public string Write()
        {
            var console = new StringWriter();
            Console.SetOut(console);
            try
            {
                using (new Correlation("OrderId", 4711))
                {
                    Trace.Write(new LogMessage(EventId, "Order received"));
                    Trace.Write(new LogMessage(EventId, "Parsing order lines", LogSeverity.Debug));

                    var order = new XmlDocument();
                    order.LoadXml("<Order Id='4711'><MerchantPwd>secret</MerchantPwd><Amount>12.50</Amount></Order>");
                    var message = new LogMessage(EventId, "Order rejected: amount over limit", LogSeverity.Warning);
                    message.AddXml(order.AppliedSecurityRules());
                    Trace.Write(message);

                    using (new Correlation("Step", "Payment"))
                    {
                        Trace.Write(new LogMessage(EventId, "Payment failed", LogSeverity.Error));
                    }
                }
            }
            catch (Exception ex)
            {
                console.WriteLine(ex.GetType().Name);
            }
            return console.ToString();
        }
    }
}
