using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FIBUExport.Configuration;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Connectivity;
using FIBUExport.Connectivity.AccountInfo;
using FIBUExport.Connectivity.EBICS.Mappers;
using FIBUExport.Connectivity.EBICS.Models.Pain002;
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
        public string[] Run(string root)
        {
            MasterConfiguration.Instance.FibuRootPath = root;
            FibuSyncConfiguration config = FibuSyncConfiguration.Instance;
            Fibu.LoadInto(config, Path.Combine(Fibu.Dir, "config"), MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FIBUExport"))
                key.SetValue("Lib7ZipPath", Path.Combine(Fibu.Dir, "7z.dll"));

            Connector connector = new Connector { Name = "eLink", Institute = "elinkbank" };
            bool setup = connector.SetupConfiguration(new ConnectorConfigData("user-secret", true) { UserName = "10001234", KeyFile = Fibu.Input("elink-test.pfx"), KeyFilePwd = "test1234" });
            string password = null;
            connector.DecodePassword("user-secret", ref password);
            Directory.CreateDirectory(connector.DestinationPathMT940);

            string file;
            ReceivingOptions options = new ReceivingOptions { AccountNo = "CH9300762011623852957", StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 2, 29) };
            Result received = connector.ReceiveMT940File(password, options, out file);
            connector.CloseConnection();
            int bookings = new ImportSwift(new ImportSWIFTData(new[] { file }), config.SwiftBookingStructure).Bookings.Count;

            PaymentFileInfo info = ((ElleliaPaymentInfo)connector.UploadDtaFile(password, Fibu.Input("payments.pain001.xml"))).GetPaymentFileInfo(connector.Guid);

            string wrong = null;
            try
            {
                connector.ReceiveMT940File("not the password", options, out file);
            }
            catch (Exception ex)
            {
                wrong = ex.GetType().Name;
            }
            return new[] { setup.ToString(), received.ToString(), bookings.ToString(), info.FileStatus, info.TotalPaymentCount.ToString(), info.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), wrong };
        }
    }

    [Fact]
    public void ELinkConnectorReceivesStatementsAndUploadsPayments()
    {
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
            AppDomain domain = AppDomain.CreateDomain("elink", null, new AppDomainSetup { ApplicationBase = Fibu.Dir, ConfigurationFile = configFile });
            try
            {
                ConnectorRun run = (ConnectorRun)domain.CreateInstanceAndUnwrap(typeof(ConnectorRun).Assembly.FullName, typeof(ConnectorRun).FullName);
                Assert.Equal(new[] { "True", "SUCCESS", "3", "InVerarbeitung", "2", "1730.50", "CryptographicException" }, run.Run(root));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }
    }

    [Fact]
    public void WrongCommonPasswordLeavesTheConnectorOnTheCommonPassword()
    {
        Assert.NotNull(Fibu.Config);
        Connector connector = new Connector { Guid = new Guid("0b9c4f6e-3d2a-4e1b-9f7c-5a6d8e2f1c30"), EncryptedBase64 = "AA==" };
        connector.EncryptedConfig.encryptData(new byte[] { 1, 2, 3 }, "common-secret");

        Assert.ThrowsAny<Exception>(() => connector.ChangePasswordLevel(false, "wrong-secret", "user-secret"));
        Assert.False(connector.HasPassword);

        connector.ChangePasswordLevel(false, "common-secret", "user-secret");
        string password = null;
        Assert.True(connector.DecodePassword("user-secret", ref password));
        Assert.Equal(new byte[] { 1, 2, 3 }, connector.EncryptedConfig.decryptData(password));
    }

    [Fact]
    public void ArchiveEntriesAreDecodedAndAFailingEntryIsReported()
    {
        Assert.NotNull(Fibu.Config);
        string folder = Path.Combine(MasterConfiguration.Instance.FibuRootPath, "edocs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string statement = Path.Combine(folder, "2024-03-05-Kontoauszug.pdf"), note = Path.Combine(folder, "note.pdf");
        File.WriteAllText(statement, "%PDF-1.4");
        File.WriteAllText(note, "%PDF-1.4");
        using (FileStream zip = File.Create(Path.Combine(folder, "docs.zip")))
            new SevenZip.SevenZipCompressor().CompressFiles(zip, statement);
        using (FileStream zip = File.Create(Path.Combine(folder, "docs-note.zip")))
            new SevenZip.SevenZipCompressor().CompressFiles(zip, statement, note);

        EDocuments documents = new EDocuments(EDocType.ZIP, folder);
        documents.AddReceivedFile("docs.zip");
        Assert.Equal(new[] { "Titel_Kontoauszug IBAN_CH2208704000000000000 BelDat_05.03.2024.pdf" }, documents.DecodedFiles);

        Assert.ThrowsAny<Exception>(() => new EDocuments(EDocType.ZIP, folder).AddReceivedFile("docs-note.zip"));
    }

    [Fact]
    public void RejectionReasonWithoutAdditionalInformationIsMapped()
    {
        Assert.NotNull(Fibu.Config);
        Pain002Document report = new Pain002Document
        {
            CstmrPmtStsRpt = new CustomerPaymentStatusReportV03CH
            {
                GrpHdr = new GroupHeader36 { CreDtTm = new DateTime(2024, 3, 5) },
                OrgnlGrpInfAndSts = new OriginalGroupInformation20CH { OrgnlMsgId = "MSG-REASON" },
                OrgnlPmtInfAndSts = new[] { new OriginalPaymentInstruction { OrgnlPmtInfId = "PMT-1", PmtInfSts = PaymentGroupStatus.RJCT,
                    StsRsnInf = new[] { new StatusReasonInformation8 { Rsn = new StatusReason6Choice { Cd = "AC01" } } } } },
            },
        };

        new Pain002Mapper().MapToPaymentFileInfo("ebics", "payments.xml", new[] { report });

        Assert.Equal("AC01: ", PaymentFileInfoPool.Instance.PaymentFileInfos.Single(p => p.ReferenceId == "MSG-REASON").PaymentGroups.Single().Message);
    }

    [Fact]
    public void BalancePreviewShowsEachDayWithAllItsTransactions()
    {
        Assert.NotNull(Fibu.Config);
        string file = Fibu.Output("intraday.mt940");
        File.WriteAllText(file,
            ":20:STMT240304\r\n:25:CH9300762011623852957\r\n:28C:00044/001\r\n:60F:C240301CHF10000,00\r\n:62F:C240304CHF10000,00\r\n-\r\n" +
            File.ReadAllText(Fibu.Input("statement.mt940")));
        SwiftMessage[] messages = new ImportSWIFTData(new[] { file }, true).SwiftMessages;
        AccountBalance account = new AccountBalance(messages[0], string.Empty);

        account.AddIntradayBalance(messages[1]);

        Assert.Equal(new[] { "05.03.2024 1095000" }, account.BalancePreview.Select(b => b.Valuta.ToString("dd.MM.yyyy") + " " + b.Amount));
    }
}
