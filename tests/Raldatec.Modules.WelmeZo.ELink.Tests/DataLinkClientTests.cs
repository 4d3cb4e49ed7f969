/*
 * Integration tests for DataLinkClient against an in-process ELinkServer loaded from an XML data
 * file. Each test instance starts the server on a free loopback port, creates its own temporary
 * target folder, and tears both down in Dispose. Tests log on with a certificate and then drive
 * downloads, uploads, document retrieval and logout through task-returning calls. Failures are
 * read from HasError and Error rather than caught as exceptions.
 */
using Raldatec.Modules.WelmeZo;
using Raldatec.Modules.WelmeZo.ELink;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading.Tasks;
using Xunit;

public class DataLinkClientTests : IDisposable
{
    /// <summary>
    /// Data files, certificates and payment files are resolved from the test output directory.
    /// </summary>
    private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    private readonly ELinkServer.ELinkServer server;
    private readonly string target = Path.Combine(Path.GetTempPath(), "elink-tests-" + Guid.NewGuid().ToString("N"));

    public DataLinkClientTests()
    {
        // Binding to port 0 lets the OS pick a free port; the probe is stopped so the server can
        // take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new ELinkServer.ELinkServer(Path.Combine(Dir, "data", "elink-data.xml"));
        server.Start(port);
        Directory.CreateDirectory(target);
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(target, true);
    }

    private DataLinkClient NewClient()
    {
        // The receive limit is raised to 10,000,000 bytes because the WCF default of 65,536 would
        // reject large file responses.
        return new DataLinkClient(new elink_v2_0PortTypeClient(new BasicHttpBinding { MaxReceivedMessageSize = 10000000 }, new EndpointAddress(server.Url)));
    }

    private static LogonParam Logon(string pfx)
    {
        return new LogonParam { Certificate = new X509Certificate2(Path.Combine(Dir, pfx), "test1234"), LogonName = "10001234", Software = "tests", Version = "1", LanguageCode = "DE" };
    }

    /// <summary>
    /// Waits up to client.Timeout, then reads Result, which still blocks if the task is unfinished
    /// and rethrows a fault as AggregateException.
    /// </summary>
    private static T Wait<T>(DataLinkClient client, Task<T> task)
    {
        task.Wait(client.Timeout);
        return task.Result;
    }

    [Fact]
    public void LogonDownloadUploadLogout()
    {
        DataLinkClient client = NewClient();
        // The session id returned by Login is stored on the client by the test itself.
        client.SessionId = Wait(client, client.Login(Logon("elink-test.pfx")));
        Assert.False(client.HasError);
        Assert.False(string.IsNullOrEmpty(client.SessionId));

        string file = Path.Combine(target, "jan.sta");
        // GetMt940File returns the written path. For January 2024, only statement STA240131A may
        // appear; the February one and the B variant must be missing.
        Assert.Equal(file, Wait(client, client.GetMt940File(file, "CH93 0076 2011 6238 5295 7", new DateTime(2024, 1, 1), new DateTime(2024, 1, 31))));
        string mt940 = File.ReadAllText(file);
        Assert.Contains(":20:STA240131A", mt940);
        Assert.DoesNotContain("STA240229A", mt940);
        Assert.DoesNotContain("STA240131B", mt940);

        string orderId = Wait(client, client.GetAuftragId());
        // The order id from GetAuftragId is used for the upload. The expected count, total and
        // status come from payments.xml and the server data.
        ZahlungsdateiInfo info = Wait(client, client.UploadDtaFile(Path.Combine(Dir, "payments.xml"), orderId));
        Assert.False(client.HasError);
        Assert.Equal("payments.xml", info.dateiname);
        Assert.Equal(2, info.anzahlZahlungen);
        Assert.Equal(1730.50m, info.totalbetrag);
        Assert.Equal(DateiStatus.InVerarbeitung, info.dateiStatus);
        // Exactly one payment must still be in progress.
        Zahlung pending = info.zahlungen.Single(z => z.zahlungStatus == PostenStatus.InArbeit);
        Assert.Equal("E2E-4712", pending.referenznummer);
        Assert.Equal(new DateTime(2099, 12, 31), pending.ausfuehrungsdatum);

        // Querying by the same order id returns the same file, now split into two payment groups.
        ZahlungsdateiInfo again = Wait(client, client.GetInfoDtaFile(orderId));
        Assert.Equal(info.dateiId, again.dateiId);
        Assert.Equal(2, again.zahlungsgruppen.Length);

        client.Logout();
        Assert.False(client.HasError);
        // Logout clears the session id.
        Assert.Null(client.SessionId);
    }

    [Fact]
    public void Mt940WithoutDatesDeliversOnlyStatementsNotFetchedYet()
    {
        DataLinkClient client = NewClient();
        Wait(client, client.Login(Logon("elink-test.pfx")));
        string file = Path.Combine(target, "new.sta");

        // With no account and no dates, every statement not yet fetched is delivered. Splitting on
        // ":20:" gives one more part than there are statements, so 3 means three statements.
        Assert.Equal(file, Wait(client, client.GetMt940File(file, null, null, null)));
        Assert.Equal(3, File.ReadAllText(file).Split(new[] { ":20:" }, StringSplitOptions.None).Length - 1);
        File.Delete(file);

        // Once fetched, nothing is left: null is returned, no file is written and no error is set.
        Assert.Null(Wait(client, client.GetMt940File(file, null, null, null)));
        Assert.False(client.HasError);
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void UploadErrorsAreReportedNotThrown()
    {
        DataLinkClient client = NewClient();
        Wait(client, client.Login(Logon("elink-test.pfx")));
        string orderId = Wait(client, client.GetAuftragId());
        Wait(client, client.UploadDtaFile(Path.Combine(Dir, "payments.xml"), orderId));

        // Reusing an order id yields null, with the server's message in Error instead of a thrown
        // exception.
        Assert.Null(Wait(client, client.UploadDtaFile(Path.Combine(Dir, "payments.xml"), orderId)));
        Assert.Contains("bereits verwendet", client.Error.Message);

        // The next successful call clears HasError.
        Assert.NotNull(Wait(client, client.GetAuftragId()));
        Assert.False(client.HasError);
    }

    [Fact]
    public void CompressedUploadAndZippedDocuments()
    {
        DataLinkClient client = NewClient();
        // The archive must be disposed before ToArray so its central directory is written;
        // leaveOpen keeps the stream usable after that.
        client.CompressFile += file =>
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                zip.CreateEntryFromFile(file, Path.GetFileName(file));
            return ms.ToArray();
        };
        // The handler returns how many entries it extracted into the given folder.
        client.ExtractFilesFromBytes += (data, dir) =>
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data)))
            {
                zip.ExtractToDirectory(dir);
                return zip.Entries.Count;
            }
        };
        Wait(client, client.Login(Logon("elink-test.pfx")));

        ZahlungsdateiInfo info = Wait(client, client.UploadDtaFile(Path.Combine(Dir, "payments.xml"), Wait(client, client.GetAuftragId())));
        Assert.Equal(2, info.anzahlZahlungen);

        // Both returned paths must be extracted PDF files.
        IList<string> documents = Wait(client, client.GetDocuments(target, true));
        Assert.Equal(2, documents.Count);
        Assert.All(documents, f => Assert.StartsWith("%PDF", File.ReadAllText(f)));
    }

    [Fact]
    public void LogoutWithoutSessionCallsNothing()
    {
        DataLinkClient client = NewClient();
        // Logout with no session must not set an error.
        client.Logout();
        Assert.False(client.HasError);
    }

    [Fact]
    public void IbanFromAccountAndClearingNumber()
    {
        // Converts the account number and clearing number into an IBAN.
        Assert.Equal("CH6508704001234567890", new IbanConverter().GetIban("12-345678-90", "08704"));
    }
}
