using System;
using System.IO;
using System.Xml.Serialization;
using FIBUExport.Configuration;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.OrganizationFolder;
using Xunit;

// The configuration is one singleton per process, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the configuration of examples/fibu (linked into config/ and input/) into a fresh data
/// root once per process. No licence is installed, so deserialize leaves the gated pools empty;
/// they are loaded here as a licensed deserialize would, and the tests start behind the gate.
/// </summary>
public static class Fibu
{
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    private static string root;

    public static FibuSyncConfiguration Config
    {
        get
        {
            if (root == null)
            {
                root = Path.Combine(Path.GetTempPath(), "fibu-tests-" + Guid.NewGuid().ToString("N"));
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(root, true); } catch { } };
                MasterConfiguration.Instance.FibuRootPath = root;
                Reload();
            }
            return FibuSyncConfiguration.Instance;
        }
    }

    /// <summary>Reads the example configuration again into the current client's folder.</summary>
    public static void Reload()
    {
        MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH = string.Empty;
        LoadInto(FibuSyncConfiguration.Instance, Path.Combine(Dir, "config"), MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
    }

    public static void LoadInto(FibuSyncConfiguration config, string from, string configPath)
    {
        Directory.CreateDirectory(configPath);
        foreach (string file in Directory.GetFiles(from))
            File.Copy(file, Path.Combine(configPath, Path.GetFileName(file)), true);
        config.deserialize(configPath);
        config.OrganizationStructure = Load<OrganizationStructure>(configPath, "organization.xml") ?? config.OrganizationStructure;
        config.EFTBookingStructure = Load<EFTBookingStructure>(configPath, "bookings.xml") ?? config.EFTBookingStructure;
        config.SwiftBookingStructure = Load<SwiftBookingStructure>(configPath, "swiftbookings.xml") ?? config.SwiftBookingStructure;
        config.ESRBookingStructure = Load<ESRBookingStructure>(configPath, "esrbookings.xml") ?? config.ESRBookingStructure;
        config.CSVConfigPool = Load<CSVConfigPool>(configPath, "csvsettings.xml") ?? config.CSVConfigPool;
        config.CSVBookingStructure = Load<CSVBookingStructure>(configPath, "csvstructure.xml") ?? config.CSVBookingStructure;
        config.BankPool = Load<BankPool>(FIBUExport.Constants.ASSEMBLY_PATH, "banks.xml");
        config.BankwarePool = Load<BankwarePool>(FIBUExport.Constants.ASSEMBLY_PATH, "bankwares.xml");
    }

    public static T Load<T>(string folder, string file) where T : class
    {
        string path = Path.Combine(folder, file);
        if (!File.Exists(path)) return null;
        using (StreamReader reader = new StreamReader(path))
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
    }

    public static string Input(string name)
    {
        return Path.Combine(Dir, "input", name);
    }

    public static string Output(string name)
    {
        string folder = MasterConfiguration.Instance.FibuPath.EXPORT_PATH;
        Directory.CreateDirectory(folder);
        return Path.Combine(folder, name);
    }
}
