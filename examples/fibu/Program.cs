// Example: loads the configuration folder beside it with SingleConfiguration.deserialize and runs
// one FIBUExport job per argument, with the input files beside it (input/).
// No licence is installed, so deserialize leaves the licence-gated pools empty; the example loads
// those pools itself and starts behind the gate, in the classes the gate guards.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Transformation.Export;
using FIBUExport.Transformation.Import;
using FIBUExport.Transformation.Import.EFT;
using FIBULicence;

class Program
{
    static string baseDir = AppDomain.CurrentDomain.BaseDirectory;
    static string Input(string name) { return Path.Combine(baseDir, "input", name); }
    static string Output(string name) { return Path.Combine(MasterConfiguration.Instance.FibuPath.EXPORT_PATH, name); }

    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: fibu.exe JOB...  (config eft structure esr mt940 csv dta convert export migration elink wrong)");
            return 1;
        }
        string root = Path.Combine(baseDir, "work");
        if (Directory.Exists(root)) Directory.Delete(root, true);
        MasterConfiguration.Instance.FibuRootPath = root;
        string configPath = MasterConfiguration.Instance.FibuPath.CONFIG_PATH;
        CopyFolder(Path.Combine(baseDir, "config"), configPath);

        FibuSyncConfiguration config = FibuSyncConfiguration.Instance;
        config.deserialize(configPath);
        Console.WriteLine("configuration loaded from {0}; licence: EFT={1} ESR={2} SWIFT={3} CSV={4} Connectivity={5} exports='{6}'",
            configPath, Licence.Instance.EnableEFT, Licence.Instance.EnableESR, Licence.Instance.EnableSWIFT,
            Licence.Instance.EnableCSV, Licence.Instance.EnableConnectivity, Licence.Instance.SupportedExportFormats);
        LoadGatedPools(config, configPath);

        int failed = 0;
        foreach (string job in args)
        {
            Console.WriteLine("== " + job);
            try
            {
                Run(job, config, configPath);
            }
            catch (Exception ex)
            {
                failed++;
                Console.WriteLine("FAILED: " + ex);
            }
        }
        return failed;
    }

    /// <summary>What deserialize reads when the licence allows it, in its order.</summary>
    static void LoadGatedPools(FibuSyncConfiguration config, string configPath)
    {
        config.OrganizationStructure = Load<OrganizationStructure>(configPath, "organization.xml") ?? config.OrganizationStructure;
        config.EFTBookingStructure = Load<EFTBookingStructure>(configPath, "bookings.xml") ?? config.EFTBookingStructure;
        config.SwiftBookingStructure = Load<SwiftBookingStructure>(configPath, "swiftbookings.xml") ?? config.SwiftBookingStructure;
        config.ESRBookingStructure = Load<ESRBookingStructure>(configPath, "esrbookings.xml") ?? config.ESRBookingStructure;
        config.CSVConfigPool = Load<CSVConfigPool>(configPath, "csvsettings.xml") ?? config.CSVConfigPool;
        config.CSVBookingStructure = Load<CSVBookingStructure>(configPath, "csvstructure.xml") ?? config.CSVBookingStructure;
        config.BankPool = Load<BankPool>(FIBUExport.Constants.ASSEMBLY_PATH, "banks.xml") ?? config.BankPool;
        config.BankwarePool = Load<BankwarePool>(FIBUExport.Constants.ASSEMBLY_PATH, "bankwares.xml") ?? config.BankwarePool;
        config.ConnectorPool = Load<ConnectorPool>(configPath, "connectors.xml") ?? config.ConnectorPool;
    }

    static T Load<T>(string folder, string file) where T : class
    {
        string path = Path.Combine(folder, file);
        if (!File.Exists(path)) return null;
        using (StreamReader reader = new StreamReader(path))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    static void Run(string job, FibuSyncConfiguration config, string configPath)
    {
        switch (job)
        {
            case "config":
                {
                    string copy = Path.Combine(MasterConfiguration.Instance.FibuRootPath, "config-copy");
                    config.serialize(copy);
                    SingleConfiguration reread = new SingleConfiguration();
                    reread.deserialize(copy);
                    Console.WriteLine("saved to {0} and read back: {1} accounts, {2} VAT codes, export format {3}",
                        copy, reread.AccountStructure.Accounts.Count, reread.VATCodeStructure.VATCodes.Count, reread.Settings.ExportFormat);
                    break;
                }
            case "eft":
                {
                    ImportEFTData data = new ImportEFTData(Input("six_settlement.xml"));
                    List<MessageObject> messages = new List<MessageObject>();
                    ImportEFT import = new ImportEFT(data, config.EFTBookingStructure, ref messages);
                    Print(import.Bookings);
                    foreach (MessageObject m in messages) Console.WriteLine("  message: " + m);
                    import.SaveToCSV(Output("eft.csv"));
                    Console.WriteLine("EFT data written as CSV to " + Output("eft.csv"));
                    break;
                }
            case "structure":
                {
                    IEftImportStructure parser = ParserUtils.GetStructureParser(Input("six_structure.xml"));
                    foreach (CPBranch branch in parser.Import(Input("six_structure.xml"), Raldatec.EFTConnect.EndpointPMS.TopasPMS))
                        Console.WriteLine("  branch {0} {1} {2} {3} ({4})", branch.CentralId, branch.LocationId, branch.CommonName, branch.City, branch.CPState);
                    break;
                }
            case "esr":
                {
                    ImportESRData data = new ImportESRData(Input("esr.v11"));
                    ImportESR import = new ImportESR(data, config.ESRBookingStructure);
                    Print(import.Bookings);
                    Console.WriteLine("  {0} ESR records not booked", import.UnprocessedESRDetailRecords.Length);
                    break;
                }
            case "mt940":
                {
                    ImportSWIFTData data = new ImportSWIFTData(new[] { Input("statement.mt940") });
                    ImportSwift import = new ImportSwift(data, config.SwiftBookingStructure);
                    Print(import.Bookings);
                    break;
                }
            case "csv":
                {
                    CSVConfig csvConfig = config.CSVConfigPool.CSVConfigs[0];
                    FIBUExport.Transformation.Import.CSVGenericImport.ImportCSVData data = new FIBUExport.Transformation.Import.CSVGenericImport.ImportCSVData(csvConfig);
                    data.ReadFile(new[] { Input("journal.csv") });
                    FIBUExport.Transformation.Import.CSVGenericImport.ImportCSV import = new FIBUExport.Transformation.Import.CSVGenericImport.ImportCSV(csvConfig, data, config.CSVBookingStructure);
                    Print(import.Bookings);
                    Console.WriteLine("  {0} rows not booked", import.UnprocessedRows.Count);
                    break;
                }
            case "convert":
                {
                    Dictionary<string, string> files = new Dictionary<string, string>
                    {
                        { "aduno", "aduno.evg" }, { "polynorm", "polynorm.txt" }, { "postfinance", "postfinance_fds.xml" },
                        { "swisscard", "swisscard.crf" }, { "bspayone", "bspayone.epa" }
                    };
                    foreach (Server server in config.ServerPool.Servers)
                    {
                        string output = Path.Combine(config.Settings.GetImportPath(TransformationType.CSV), server.Id + ".csv");
                        server.FileConverter.Convert(Input(files[server.Id]), output);
                        string[] lines = File.ReadAllLines(output);
                        Console.WriteLine("  {0,-12} {1,-14} -> {2} lines, first: {3}", server.Name, server.FileConverter.GetType().Name, lines.Length,
                            lines.Length > 0 ? lines[lines.Length > 1 ? 1 : 0].Substring(0, Math.Min(90, lines[lines.Length > 1 ? 1 : 0].Length)) : "");
                    }
                    break;
                }
            case "export":
                {
                    Console.WriteLine("  exports the licence offers: {0}", ExportHelper.Instance.getExportList().Count);
                    List<MessageObject> messages = new List<MessageObject>();
                    ImportEFT import = new ImportEFT(new ImportEFTData(Input("six_settlement.xml")), config.EFTBookingStructure, ref messages);
                    Export[] exports =
                    {
                        new FIBUExport.Transformation.Export.GenericCSVExport.GenericCSVExport(),
                        new FIBUExport.Transformation.Export.AbacusExport.AbacusXMLExport(),
                        new FIBUExport.Transformation.Export.SesamSage50CSVExport.SesamSage50CSVExport(),
                        new FIBUExport.Transformation.Export.GenericXMLExport.GenericXMLExport()
                    };
                    foreach (Export export in exports)
                    {
                        export.ImportStrategy = import;
                        string file = Output("bookings_" + export.GetType().Name + export.FileNameExtension);
                        export.run(file, true, messages);
                        Console.WriteLine("  {0,-22} -> {1} ({2} bytes)", export, file, new FileInfo(file).Length);
                    }
                    CopyFolder(Path.Combine(baseDir, "input", "preview"), MasterConfiguration.Instance.FibuPath.PREVIEW_PATH);
                    FIBUExport.Transformation.Export.GenericXMLExport.GenericXMLExport pdf = (FIBUExport.Transformation.Export.GenericXMLExport.GenericXMLExport)exports[3];
                    foreach (string file in pdf.runPDF(Output("bookings.pdf"), true, messages, "EFT bookings", "1091"))
                        Console.WriteLine("  {0,-22} -> {1} ({2} bytes)", "Generic XML PDF", file, new FileInfo(file).Length);
                    break;
                }
            case "migration":
                {
                    // An older client's folder: deserialize carries the old settings elements over
                    // (SettingsMigration), then the migration tasks run one after another.
                    MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH = "old-client";
                    string oldConfig = MasterConfiguration.Instance.FibuPath.CONFIG_PATH;
                    CopyFolder(Path.Combine(baseDir, "config-old"), oldConfig);
                    config.deserialize(oldConfig);
                    LoadGatedPools(config, oldConfig);
                    Console.WriteLine("  old settings read: client id {0}, last sequence {1}, SFTP user {2}",
                        config.Settings.ClientId, config.Settings.TopasLastSequence, config.Settings.ServerSettings[0].LastUsername);
                    MigrationTask task;
                    while ((task = Migration.GetTask()) != MigrationTask.None)
                        Console.WriteLine("  task {0}: saved {1}", task, Migration.DoTask(task));
                    foreach (SwiftBookingFilter f in config.SwiftBookingStructure.BookingRules.SelectMany(r => r.SwiftBookingFilters))
                        Console.WriteLine("  swift filter {0} '{1}'", f.PropertyName, f.Value);
                    Console.WriteLine("  migration status {0}", config.Settings.MigrationStatus);
                    MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH = string.Empty;
                    config.deserialize(configPath);
                    LoadGatedPools(config, configPath);
                    break;
                }
            case "elink":
                {
                    // The eLink stand-in answers on 127.0.0.1:8091, where fibu.exe.config points the eLink client.
                    using (ELinkServer.ELinkServer server = new ELinkServer.ELinkServer(Path.Combine(baseDir, "data", "elink-data.xml")))
                    {
                        server.Start(8091);
                        // What the setup writes: where the 7-Zip library lies (the stand-in of SevenZip does not load it).
                        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FIBUExport"))
                            key.SetValue("Lib7ZipPath", Path.Combine(baseDir, "7z.dll"));

                        Connector connector = new Connector { Name = "eLink", Institute = "elinkbank" };
                        config.ConnectorPool.Connectors.Add(connector);
                        FIBUExport.Connectivity.ConnectorConfigData setup = new FIBUExport.Connectivity.ConnectorConfigData("user-secret", true) { UserName = "10001234", KeyFile = Input("elink-test.pfx"), KeyFilePwd = "test1234" };
                        Console.WriteLine("  setup of connector '{0}' ({1}, {2}): {3}", connector.Name, connector.InstituteName, connector.InstituteAPI, connector.SetupConfiguration(setup));
                        string password = null;
                        connector.DecodePassword("user-secret", ref password);

                        string statementFile;
                        ReceivingOptions options = new ReceivingOptions { AccountNo = "CH9300762011623852957", StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 2, 29) };
                        Directory.CreateDirectory(connector.DestinationPathMT940);
                        FIBUExport.Connectivity.Result result = connector.ReceiveMT940File(password, options, out statementFile);
                        connector.CloseConnection();
                        Console.WriteLine("  MT940 download: {0} -> {1}", result, statementFile);
                        ImportSwift statements = new ImportSwift(new ImportSWIFTData(new[] { statementFile }), config.SwiftBookingStructure);
                        Print(statements.Bookings);

                        object upload = connector.UploadDtaFile(password, Input("payments.pain001.xml"));
                        FIBUExport.Connectivity.PaymentInfo.PaymentFileInfo info = ((FIBUExport.Connectivity.ElleliaPaymentInfo)upload).GetPaymentFileInfo(connector.Guid);
                        Console.WriteLine("  upload: order {0}, file '{1}' {2}, {3} payments, total {4}", info.ReferenceId, info.FileName, info.FileStatus, info.TotalPaymentCount, info.Amount);
                    }
                    break;
                }
            case "wrong":
                {
                    // The second record of this ESR file carries a wrong check digit.
                    try
                    {
                        new ImportESRData(Input("esr_wrong.v11"));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("  rejected: " + ex.Message.Replace("\n", " "));
                    }
                    break;
                }
            case "dta":
                {
                    FIBUExport.Transformation.Import.DTA.ImportDTAData data = new FIBUExport.Transformation.Import.DTA.ImportDTAData();
                    data.ReadFile(Input("payments.dta.csv"));
                    FIBUExport.Transformation.Export.DTA.DTAExport dta = new FIBUExport.Transformation.Export.DTA.DTAExport("00762", "CH9300762011623852957");
                    dta.writeDTA(Output("payments.dta"), data.ParsedLines, new[] { "Example AG", "Bahnhofstrasse 1", "8001 Zurich", "" },
                        new[] { "Invoice payment", "", "", "" }, 0, DateTime.Today.ToString("yyMMdd"));
                    Console.WriteLine("  {0} payments written to {1} ({2} bytes)", data.ParsedLines.Count, Output("payments.dta"), new FileInfo(Output("payments.dta")).Length);
                    break;
                }
            default:
                throw new ArgumentException("unknown job " + job);
        }
    }

    static void Print(IEnumerable bookings)
    {
        foreach (Booking b in bookings)
            Console.WriteLine("  {0:dd.MM.yyyy} {1,-8} {2,-8} {3,10} {4} {5}", b.BookingDate, b.Element1 != null ? b.Element1.AccountNo : "",
                b.DetailBookings.Count > 0 && b.DetailBookings[0].Element1 != null ? b.DetailBookings[0].Element1.AccountNo : "",
                b.FormattedAmount, b.Currency, b.BookingText);
    }

    static void CopyFolder(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
    }
}
