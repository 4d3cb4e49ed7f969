/*
 * Runs the eLink connector end to end against a local ELinkServer fed from data/elink-data.xml.
 * The test picks a free loopback port and writes a configuration file whose WCF client endpoint
 * points at that port. It then starts the server and runs ConnectorRun in a separate AppDomain
 * that reads that file. ConnectorRun loads the example configuration, receives and imports MT940
 * statements, uploads a payment file and tries a wrong password. It returns every outcome as a
 * string, so one assertion checks them all across the domain boundary.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FIBUExport.Configuration;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Connectivity;
using FIBUExport.Connectivity.PaymentInfo;
using FIBUExport.Transformation.Import;
using Xunit;

public class ConnectivityTests
{
    /// <summary>
    /// Runs the connector in an application domain of its own, whose configuration file points
    /// the eLink client (created by the WelmeZo connector from the configuration) at the stand-in.
    /// </summary>
    public class ConnectorRun : MarshalByRefObject
    {
        /// <summary>
        /// Returns only strings because the object lives in the other AppDomain and is called
        /// through a proxy. The array order matches the expected array in the test.
        /// </summary>
        public string[] Run(string root)
        {
            // Static singletons are per AppDomain, so the root and configuration must be set up
            // again here. FibuRootPath is set first, and LoadInto then reads CONFIG_PATH from
            // MasterConfiguration.
            MasterConfiguration.Instance.FibuRootPath = root;
            FibuSyncConfiguration config = FibuSyncConfiguration.Instance;
            Fibu.LoadInto(config, Path.Combine(Fibu.Dir, "config"), MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
            // Writes the path of the 7z.dll in the test output into the current user's registry
            // under SOFTWARE\FIBUExport. The key is not removed afterwards.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FIBUExport"))
                key.SetValue("Lib7ZipPath", Path.Combine(Fibu.Dir, "7z.dll"));

            Connector connector = new Connector { Name = "eLink", Institute = "elinkbank" };
            bool setup = connector.SetupConfiguration(new ConnectorConfigData("user-secret", true) { UserName = "10001234", KeyFile = Fibu.Input("elink-test.pfx"), KeyFilePwd = "test1234" });
            string password = null;
            // The decoded password is used for both the statement download and the payment upload.
            connector.DecodePassword("user-secret", ref password);
            Directory.CreateDirectory(connector.DestinationPathMT940);

            string file;
            // The window runs from 1 January to 29 February 2024, a valid date because 2024 is a
            // leap year.
            ReceivingOptions options = new ReceivingOptions { AccountNo = "CH9300762011623852957", StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 2, 29) };
            // The connection is closed before the downloaded file is imported, and the expected
            // result is 3 bookings.
            Result received = connector.ReceiveMT940File(password, options, out file);
            connector.CloseConnection();
            int bookings = new ImportSwift(new ImportSWIFTData(new[] { file }), config.SwiftBookingStructure).Bookings.Count;

            // The upload result is cast to ElleliaPaymentInfo. The expected file status is
            // InVerarbeitung, with 2 payments totalling 1730.50.
            PaymentFileInfo info = ((ElleliaPaymentInfo)connector.UploadDtaFile(password, Fibu.Input("payments.pain001.xml"))).GetPaymentFileInfo(connector.Guid);

            string wrong = null;
            try
            {
                // A wrong password is expected to end in a CryptographicException. If nothing is
                // thrown, wrong stays null and the assertion fails.
                connector.ReceiveMT940File("not the password", options, out file);
            }
            catch (Exception ex)
            {
                wrong = ex.GetType().Name;
            }
            // The amount is formatted with the invariant culture so it reads "1730.50" whatever
            // the machine culture is.
            return new[] { setup.ToString(), received.ToString(), bookings.ToString(), info.FileStatus, info.TotalPaymentCount.ToString(), info.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), wrong };
        }
    }

    [Fact]
    public void ELinkConnectorReceivesStatementsAndUploadsPayments()
    {
        // Port 0 lets the operating system choose a free port. The listener is stopped at once so
        // the server can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string root = Path.Combine(Path.GetTempPath(), "fibu-elink-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(root);
        string configFile = Path.Combine(root, "elink.config");
        File.WriteAllText(configFile,
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><system.serviceModel><client>" +
            "<endpoint address=\"http://127.0.0.1:" + port + "/elink/\" binding=\"basicHttpBinding\" contract=\"ELink.elink_v2_0PortType\" name=\"elink\" />" +
            "</client></system.serviceModel></configuration>");

        using (ELinkServer.ELinkServer server = new ELinkServer.ELinkServer(Path.Combine(Fibu.Dir, "data", "elink-data.xml")))
        {
            server.Start(port);
            // The new domain resolves assemblies from the test output folder and takes its WCF
            // client settings from the generated elink.config.
            AppDomain domain = AppDomain.CreateDomain("elink", null, new AppDomainSetup { ApplicationBase = Fibu.Dir, ConfigurationFile = configFile });
            try
            {
                ConnectorRun run = (ConnectorRun)domain.CreateInstanceAndUnwrap(typeof(ConnectorRun).Assembly.FullName, typeof(ConnectorRun).FullName);
                Assert.Equal(new[] { "True", "SUCCESS", "3", "InVerarbeitung", "2", "1730.50", "CryptographicException" }, run.Run(root));
            }
            finally
            {
                // Unloads the domain and deletes the temporary root even when the assertion fails.
                AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }
    }
}
