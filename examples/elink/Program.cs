/*
 * Runs the eLink calls one after another on one DataLinkClient. Each client call returns a Task,
 * and Wait blocks on it for at most client.Timeout. Wait then checks the client's own error state,
 * so failures are raised from HasError and Error. The CompressFile handler supplies zip bytes for
 * a file when the client asks for them.
 */
using Raldatec.Modules.WelmeZo;
using Raldatec.Modules.WelmeZo.ELink;
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

// eLink job through DataLinkClient: logon, MT940 download, payment upload, logout.
// Start the stand-in first: mono stubs/ELinkServer/bin/Debug/net48/ELinkServer.exe 8091
// Usage: elink.exe [targetFolder]
public static class Program
{
    private static T Wait<T>(DataLinkClient client, Task<T> task)
    {
        // Task.Wait with a timeout returns false instead of throwing, and task.Result then blocks
        // until the task ends. A fault the client did not record makes Result throw
        // AggregateException.
        task.Wait(client.Timeout);
        if (client.HasError)
            throw client.Error;
        return task.Result;
    }

    public static int Main(string[] args)
    {
        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        string target = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "elink-example");
        Directory.CreateDirectory(target);

        DataLinkClient client = new DataLinkClient(new elink_v2_0PortTypeClient());
        client.CompressFile += file =>
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen true keeps ms usable after the archive is disposed; disposing writes the
            // zip directory, so ToArray must come after the using.
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                zip.CreateEntryFromFile(file, Path.GetFileName(file));
            return ms.ToArray();
        };

        LogonParam logon = new LogonParam
        {
            Certificate = new X509Certificate2(Path.Combine(baseDir, "elink-test.pfx"), "test1234"),
            LogonName = "10001234",
            Software = "elink example",
            Version = "1.0",
            LanguageCode = "DE"
        };
        // Login returns the session id, printed here; all later calls run in this session.
        string session = Wait(client, client.Login(logon));
        Console.WriteLine("Logon: session " + session);

        // Null means no statements for January 2024; otherwise the returned path is measured with
        // FileInfo.
        string mt940 = Wait(client, client.GetMt940File(Path.Combine(target, "statements.sta"), "CH9300762011623852957", new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)));
        Console.WriteLine("MT940: " + (mt940 == null ? "no statements" : mt940 + " (" + new FileInfo(mt940).Length + " bytes)"));

        // The order id fetched here is the one the upload is filed under.
        string orderId = Wait(client, client.GetAuftragId());
        ZahlungsdateiInfo info = Wait(client, client.UploadDtaFile(Path.Combine(baseDir, "payments.xml"), orderId));
        Console.WriteLine("Upload: order {0}, file {1} '{2}' {3}, {4} payments, total {5}", orderId, info.dateiId, info.dateiname, info.dateiStatus, info.anzahlZahlungen, info.totalbetrag);
        foreach (Zahlungsgruppe group in info.zahlungsgruppen)
            Console.WriteLine("  {0}: {1} x {2} {3}", group.zahlungStatus, group.anzahlZahlungen, group.waehrungCode, group.totalbetrag);

        client.Logout();
        // Logout is not run through Wait, so its failure is read from HasError afterwards instead
        // of being thrown.
        Console.WriteLine("Logout" + (client.HasError ? " failed: " + client.Error.Message : ""));
        return 0;
    }
}
