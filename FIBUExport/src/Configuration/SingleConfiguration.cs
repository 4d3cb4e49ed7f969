/*
 * Holds one in-memory set of configuration pools and structures and moves it to and from XML files
 * in a configuration directory. deserialize resets every pool to an empty default, creates the
 * required directories, takes the file lock, seeds or removes files in the configuration
 * directory, reads a semicolon-separated lookup file into a dictionary and then loads each XML
 * file. Licence-gated files are read only when the matching licence flag is set, and a pool whose
 * file is absent stays a fresh empty instance. serialize writes pools back only after a load has
 * completed, again gated by licence flags, and finishes with the settings file. checkIntegrity
 * gathers messages from several loaded structures into one list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using FIBUExport;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Configuration.CurrencyFolder;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.ESR;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.ItemLabelFolder;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Configuration.TemplateFolder;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Configuration.VoucherNumberFolder;
using FIBULicence;
using Microsoft.Win32;
using FIBUExport.Configuration.BusinessYearFolder;
using FIBUExport.Configuration.Export;

namespace FIBUExport.Configuration
{
    public class SingleConfiguration
    {
        /// <summary>
        /// Every pool and structure gets an empty instance here, so all properties are non-null
        /// before any file is loaded.
        /// </summary>
        public SingleConfiguration()
        {
            initalize();
        }

        public CurrencyPool CurrencyPool
        {
            get { return currencyPool; }
            set { currencyPool = value; }
        }

        public ConnectorPool ConnectorPool
        {
            get { return connectorPool; }
            set { connectorPool = value; }
        }

        public ItemLabelPool ItemLabelPool
        {
            get { return itemLabelPool; }
            set { itemLabelPool = value; }
        }

        public ProductPool ProductPool
        {
            get { return productPool; }
            set { productPool = value; }
        }

        /// <summary>
        /// These pools, like ProductPool above, ServerPool, AccountingPool, BankPool and
        /// BankwarePool, are read by deserialize, but serialize writes none of them.
        /// </summary>
        public FIBUExport.Configuration.ProductFolder.BrandPool BrandPool { get; set; }

        public FIBUExport.Configuration.ProductFolder.AcquirerPool AcquirerPool { get; set; }

        public FIBUExport.Configuration.ProductFolder.TrxTypePool TrxTypePool { get; set; }

        public FIBUExport.Configuration.ConnectivityFolder.BankPool BankPool { get; set; }

        public FIBUExport.Configuration.ConnectivityFolder.BankwarePool BankwarePool { get; set; }

        public FIBUExport.Configuration.ConnectivityFolder.ServerPool ServerPool { get; set; }

        public FIBUExport.Configuration.Export.AccountingPool AccountingPool { get; set; }

        public AccountStructure AccountStructure
        {
            get { return accountStructure; }
            set { accountStructure = value; }
        }

        public VATCodeStructure VATCodeStructure
        {
            get { return vatCodeStructure; }
            set { vatCodeStructure = value; }
        }

        public VoucherNumberPool VoucherNumberPool
        {
            get { return voucherNumberPool; }
            set { voucherNumberPool = value; }
        }

        public BusinessYearPool BusinessYearPool
        {
            get { return businessYearPool; }
            set { businessYearPool = value; }
        }

        public OrganizationStructure OrganizationStructure
        {
            get { return organizationStructure; }
            set { organizationStructure = value; }
        }

        public EFTBookingStructure EFTBookingStructure
        {
            get { return eftBookingStructure; }
            set { eftBookingStructure = value; }
        }

        public TemplatePool TemplatePool
        {
            get { return templatePool; }
            set { templatePool = value; }
        }

        public SwiftBookingStructure SwiftBookingStructure
        {
            get { return swiftBookingStructure; }
            set { swiftBookingStructure = value; }
        }

        public ESRBookingStructure ESRBookingStructure
        {
            get { return esrBookingStructure; }
            set { esrBookingStructure = value; }
        }

        public EFTLightWizardStructure EFTLightWizardStructure
        {
            get { return eftLightWizardStructure; }
            set { eftLightWizardStructure = value; }
        }

        public Settings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public CSVConfigPool CSVConfigPool
        {
            get { return csvConfigPool; }
            set { csvConfigPool = value; }
        }  
        
        public CSVBookingStructure CSVBookingStructure
        {
            get { return csvBookingStructure; }
            set { csvBookingStructure = value; }
        }

        /// <summary>
        /// True only once deserialize has run to its end. Nothing in this class sets it back to
        /// false, and serialize writes nothing while it is false.
        /// </summary>
        public bool IsConfigFullyLoaded
        {
            get { return isConfigLoaded; }
        }

        /// <summary>
        /// Creates the directory when it is absent and logs one information message; an existing
        /// directory is left as it is.
        /// </summary>
        private void checkDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), path)));
            } 
        }
        /// <summary>
        /// Writes the object as XML to configPath/filename and replaces any existing file. The
        /// serializer is built from the runtime type of pool, so a derived object is written with
        /// its own members. pool must not be null, because GetType is called on it.
        /// </summary>
        public void serializeFile(string configPath, string filename, object pool)
        {
            StreamWriter outStream = new StreamWriter(System.IO.Path.Combine(configPath, filename));
            XmlSerializer serializer = new XmlSerializer(pool.GetType());
            serializer.Serialize(outStream, pool);
            outStream.Close();
        }

        /// <summary>
        /// Before any load it returns without writing, so the empty defaults from the constructor
        /// never replace files on disk.
        /// </summary>
        public void serialize(string configPath)
        {
            if (isConfigLoaded)
            {
                // configPath is created here if missing, before any file is opened in it.
                checkDirectory(configPath);   

                serializeFile(configPath, "accounts.xml", this.AccountStructure);
                serializeFile(configPath, "vatcodes.xml", this.VATCodeStructure);
                serializeFile(configPath, "vouchernumbers.xml", voucherNumberPool);
                serializeFile(configPath, "businessyears.xml", businessYearPool);

                // A licence-gated file is written only when its flag is on. With the flag off, any
                // existing file on disk is left untouched rather than deleted.
                if (FIBULicence.Licence.Instance.EnableCSV)
                {
                    serializeFile(configPath, "csvsettings.xml", this.csvConfigPool);
                    serializeFile(configPath, "csvstructure.xml", this.csvBookingStructure);
                }

                if (FIBULicence.Licence.Instance.EnableEFT)
                {
                    serializeFile(configPath, "organization.xml", this.organizationStructure);
                    serializeFile(configPath, "bookings.xml", this.eftBookingStructure);
                }

                if (FIBULicence.Licence.Instance.EnableSWIFT)
                {
                    serializeFile(configPath, "swiftbookings.xml", this.swiftBookingStructure);
                }

                if (FIBULicence.Licence.Instance.EnableESR)
                {
                    serializeFile(configPath, "esrbookings.xml", this.esrBookingStructure);
                }

                // The wizard and item label files are written regardless of licence flags.
                serializeFile(configPath, "eftwizard.xml", this.eftLightWizardStructure);                
                serializeFile(configPath, "itemlabels.xml", this.itemLabelPool);

                if (FIBULicence.Licence.Instance.EnableConnectivity)
                {   
                    serializeFile(configPath, "connectors.xml", connectorPool);
                }

                if (FIBULicence.Licence.Instance.EnableTemplates)
                {
                    serializeFile(configPath, "templates.xml", templatePool);    
                }

                if (FIBULicence.Licence.Instance.EnableCurrencies)
                {
                    serializeFile(configPath, "currencies.xml", currencyPool);
                }

                // Settings go last, through serializeSettings, which also creates the import
                // directory.
                serializeSettings(configPath);
            }
        }

        /// <summary>
        /// Copies the top-level files of the configuration directory into a new subfolder of the
        /// backup directory, named by the local time as fourteen digits running from year to
        /// second. Subdirectories are not copied. If the configuration directory is missing,
        /// nothing happens. Two backups in the same second go to the same folder, and the later
        /// copies overwrite the earlier ones.
        /// </summary>
        public void createBackupFromSerializedConfig()
        {
            if (!Directory.Exists(MasterConfiguration.Instance.FibuPath.CONFIG_PATH)) { return; }

            DirectoryInfo di1 = Directory.CreateDirectory(Path.Combine(MasterConfiguration.Instance.FibuPath.CONFIG_BACKUP_PATH, DateTime.Now.ToString("yyyyMMddHHmmss")));

            DirectoryInfo di = new DirectoryInfo(MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
            foreach (FileInfo file in di.GetFiles())
            {
                file.CopyTo(Path.Combine(di1.FullName, file.Name), true);
            }
        }

        /// <summary>
        /// Writes only the settings field, as settings.xml. Before that it creates configPath and
        /// the import directory when they are missing. The import path is read from
        /// FibuSyncConfiguration.Instance.Settings, which is not necessarily this object's settings
        /// field.
        /// </summary>
        public void serializeSettings(string configPath)
        {
            if (!Directory.Exists(configPath))
            {
                Directory.CreateDirectory(configPath);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), configPath)));
            }

            if (!Directory.Exists(FibuSyncConfiguration.Instance.Settings.ImportPath))
            {
                Directory.CreateDirectory(FibuSyncConfiguration.Instance.Settings.ImportPath);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), FibuSyncConfiguration.Instance.Settings.ImportPath)));
            }

            TextWriter outStream = new StreamWriter(Path.Combine(configPath, "settings.xml"));
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            serializer.Serialize(outStream, settings);
            outStream.Close();
        }

        /// <summary>
        /// Steps run in a fixed order: reset pools, create directories, take the lock, prepare
        /// files, read the lookup file, then read the XML files. An exception at any step, such as
        /// a failed lock or a read-only file, leaves the object partly loaded.
        /// </summary>
        public void deserialize(string configPath)
        {
            // Resetting first means that a pool whose file is missing, or whose licence flag is
            // off, ends up empty rather than keeping values from an earlier load.
            initalize();            

            // Create missing directories to ensure a successful loading
            if (!Directory.Exists(configPath))
            {
                Directory.CreateDirectory(configPath);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), configPath)));
            }

            if (!Directory.Exists(FibuSyncConfiguration.Instance.Settings.ImportPath))
            {
                Directory.CreateDirectory(FibuSyncConfiguration.Instance.Settings.ImportPath);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), FibuSyncConfiguration.Instance.Settings.ImportPath)));
            }

            if (!Directory.Exists(FibuSyncConfiguration.Instance.Settings.ReceiptPath))
            {
                Directory.CreateDirectory(FibuSyncConfiguration.Instance.Settings.ReceiptPath);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), FibuSyncConfiguration.Instance.Settings.ReceiptPath)));
            }

            if (!Directory.Exists(MasterConfiguration.Instance.FibuPath.EXPORT_PATH))
            {
                Directory.CreateDirectory(MasterConfiguration.Instance.FibuPath.EXPORT_PATH);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), MasterConfiguration.Instance.FibuPath.EXPORT_PATH)));
            }

            if (!Directory.Exists(MasterConfiguration.Instance.FibuPath.RAF_PATH))
            {
                Directory.CreateDirectory(MasterConfiguration.Instance.FibuPath.RAF_PATH);
                Util.LogMessage(new LogMessage(Classification.INFORMATION, Resources.Resource.GetString("S356"), string.Format(Resources.Resource.GetString("S355"), MasterConfiguration.Instance.FibuPath.RAF_PATH)));
            }

            // Taking the lock before touching any file means that a second instance that cannot
            // open lock.loc stops here with an exception, before anything is copied or deleted.
            // The lock file lives in the master CONFIG_PATH, not in configPath.
            lockConfiguration();

            FileInfo iFileInfo;
            FileInfo cFileInfo;

            // Seeds the configuration directory: each initial file that is not present there is
            // copied from the assembly directory, and existing files are kept. checkFile throws if
            // an existing copy is read-only, which aborts the load.
            foreach (string filename in Constants.InitialConfigFiles)
            {
                iFileInfo = new FileInfo(Path.Combine(Constants.ASSEMBLY_PATH, filename));
                cFileInfo = new FileInfo(Path.Combine(configPath, filename));

                if (!checkFile(cFileInfo.FullName))
                {
                    File.Copy(iFileInfo.FullName, cFileInfo.FullName, true);                    
                }
            }

            // deserializeFile always reads assembly config files from the assembly directory, so
            // any copy of them in the configuration directory is deleted here. A read-only copy
            // makes checkFile throw instead.
            foreach (string filename in Constants.AssemblyConfigFiles)
            {                
                cFileInfo = new FileInfo(Path.Combine(configPath, filename));

                if (checkFile(cFileInfo.FullName))
                {
                    File.Delete(cFileInfo.FullName);
                }
            }

            // Reads epc.csv from the assembly directory with the system default encoding. Blank
            // lines, and lines that do not split into exactly two fields on ';', are skipped:
            // 'A;B' adds key A with value B, while 'A;B;C' is ignored. The first value seen for a
            // key wins. initalize does not clear the dictionary, so repeated loads keep earlier
            // entries.
            TextReader trEPC = new StreamReader(Path.Combine(Constants.ASSEMBLY_PATH, "epc.csv"), Encoding.Default);
            string lineEPC;
            while ((lineEPC = trEPC.ReadLine()) != null)
            {
                if (lineEPC.Trim() != string.Empty)
                {
                    string[] values = lineEPC.Split(new char[] { ';' });
                    if (values.Length == 2)
                    {
                        if (!epcDictionary.ContainsKey(values[0]))
                        {
                            epcDictionary.Add(values[0], values[1]);
                        }
                    }
                }
            }
            trEPC.Close();

            // With no file present, deserializeFile returns a new empty instance, so a missing
            // file leaves each pool empty but not null.
            BrandPool = this.deserializeFile<FIBUExport.Configuration.ProductFolder.BrandPool>(configPath, "brands.xml");
            AcquirerPool = this.deserializeFile<FIBUExport.Configuration.ProductFolder.AcquirerPool>(configPath, "acquirers.xml");
            TrxTypePool = this.deserializeFile<FIBUExport.Configuration.ProductFolder.TrxTypePool>(configPath, "trxtypes.xml");
            AccountStructure = this.deserializeFile<AccountStructure>(configPath, "accounts.xml");
            productPool = this.deserializeFile<ProductPool>(configPath, "products.xml");
            itemLabelPool = this.deserializeFile<ItemLabelPool>(configPath, "itemlabels.xml");
            VATCodeStructure = this.deserializeFile<VATCodeStructure>(configPath, "vatcodes.xml");
            voucherNumberPool = this.deserializeFile<VoucherNumberPool>(configPath, "vouchernumbers.xml");
            businessYearPool = this.deserializeFile<FIBUExport.Configuration.BusinessYearFolder.BusinessYearPool>(configPath, "businessyears.xml");
            eftLightWizardStructure = this.deserializeFile<EFTLightWizardStructure>(configPath, "eftwizard.xml");
            ServerPool = this.deserializeFile<ServerPool>(configPath, "servers.xml");
            AccountingPool = this.deserializeFile<FIBUExport.Configuration.Export.AccountingPool>(configPath, "accountings.xml");

            // Licence-gated pools are read only when their flag is set. Otherwise they keep the
            // empty instance from initalize, even if the file exists.
            if (FIBULicence.Licence.Instance.EnableCurrencies)
            {
                currencyPool = this.deserializeFile<CurrencyPool>(configPath, "currencies.xml");
            }
            if (FIBULicence.Licence.Instance.EnableTemplates)
            {
                templatePool = this.deserializeFile<TemplatePool>(configPath, "templates.xml");
            }
            if (FIBULicence.Licence.Instance.EnableConnectivity)
            {
                BankPool = this.deserializeFile<BankPool>(configPath, "banks.xml");
                BankwarePool = this.deserializeFile<BankwarePool>(configPath, "bankwares.xml");
                connectorPool = this.deserializeFile<ConnectorPool>(configPath, "connectors.xml");
            }
            if (FIBULicence.Licence.Instance.EnableEFT)
            {
                organizationStructure = this.deserializeFile<OrganizationStructure>(configPath, "organization.xml");
                EFTBookingStructure = this.deserializeFile<EFTBookingStructure>(configPath, "bookings.xml");
            }

            if (FIBULicence.Licence.Instance.EnableSWIFT)
            {
                SwiftBookingStructure = this.deserializeFile<SwiftBookingStructure>(configPath, "swiftbookings.xml");
            }

            if (FIBULicence.Licence.Instance.EnableESR)
            {
                ESRBookingStructure = this.deserializeFile<ESRBookingStructure>(configPath, "esrbookings.xml");
            }

            if (FIBULicence.Licence.Instance.EnableCSV)
            {
                CSVConfigPool = this.deserializeFile<CSVConfigPool>(configPath, "csvsettings.xml");
                CSVBookingStructure = this.deserializeFile<CSVBookingStructure>(configPath, "csvstructure.xml");
            }

            settings = this.deserializeFile<Settings>(configPath, "settings.xml");
            SettingsMigration settingsMigration = this.deserializeFile<SettingsMigration>(configPath, "settings.xml");
            // Set only here, after every file has been read without an exception.
            isConfigLoaded = true;

        }
        /// <summary>
        /// Check if the file exists
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private bool checkFile(string filepath)
        {
            // Returns false for a missing file. For an existing file it throws when the read-only
            // attribute is set, so every caller, including the copy and delete loops in
            // deserialize, fails with that message instead of acting on a read-only file.
            if (File.Exists(filepath))
            {
                // Attributes of the file.
                FileAttributes attributes = File.GetAttributes(filepath);

                // Check if IsReadOnly attribute is set.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    throw new Exception(Resources.Resource.GetString("S661"));
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Check if the file exists
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool checkFile(string path, string fileName)
        {
            // Joins path and fileName and applies the same read-only rule.
            return this.checkFile(Path.Combine(path, fileName));
        }

        /// <summary>
        /// Returns an instance of T read from XML. When the file does not exist, it returns a new
        /// instance made by T's public parameterless constructor, which T must therefore have.
        /// Files listed in Constants.AssemblyConfigFiles are read from the assembly directory; all
        /// others are read from configPath.
        /// </summary>
        private T deserializeFile<T>(string configPath, string filename)
        {
            T genericConfig = (T)Activator.CreateInstance(typeof(T), null);
            string currentFilepath = Constants.AssemblyConfigFiles.Contains(filename) ? Constants.ASSEMBLY_PATH : configPath;

            if (this.checkFile(currentFilepath, filename))
            {
                XmlSerializer formatter = new XmlSerializer(typeof(T));
                TextReader reader = new StreamReader(Path.Combine(currentFilepath, filename));
                genericConfig = (T)formatter.Deserialize(reader);
                reader.Close();
            }

            return genericConfig;
        }

        /// <summary>
        /// Each structure appends its findings to one shared list, so messages appear grouped in
        /// this call order; an empty list means no structure reported anything. All six are called
        /// regardless of licence flags, and unlicensed ones are checked in their empty default
        /// state.
        /// </summary>
        public List<MessageObject> checkIntegrity()
        {
            List<MessageObject> messageList = new List<MessageObject>();
            eftBookingStructure.checkIntegrity(ref messageList);
            swiftBookingStructure.checkIntegrity(ref messageList);
            csvBookingStructure.CheckIntegrity(ref messageList);
            esrBookingStructure.checkIntegrity(ref messageList);
            organizationStructure.checkIntegrity(ref messageList);
            settings.checkIntegrity(ref messageList);

            return messageList;
        }

        /// <summary>
        /// SingleLock keeps one open stream and closes it before opening another, so calling this
        /// again releases and re-takes the lock on the same file. If the file cannot be opened for
        /// writing, this throws with a resource message.
        /// </summary>
        public void lockConfiguration()
        {
            if (!SingleLock.Instance.lockFile(Path.Combine(MasterConfiguration.Instance.FibuPath.CONFIG_PATH, "lock.loc")))
            {
                throw new Exception(Resources.Resource.GetString("S085"));
            }
        }

        /// <summary>
        /// Filled by deserialize from epc.csv; empty until then.
        /// </summary>
        public Dictionary<string, string> EPCDictionary
        {
            get { return epcDictionary; }
        }

        /// <summary>
        /// Replaces every pool and structure with a new empty instance. It touches neither
        /// isConfigLoaded nor the lookup dictionary.
        /// </summary>
        private void initalize()
        {
            organizationStructure = new OrganizationStructure();
            eftBookingStructure = new EFTBookingStructure();
            swiftBookingStructure = new SwiftBookingStructure();
            esrBookingStructure = new ESRBookingStructure();
            eftLightWizardStructure = new EFTLightWizardStructure();
            accountStructure = new AccountStructure();
            vatCodeStructure = new VATCodeStructure();
            productPool = new ProductPool();
            settings = new Settings();
            voucherNumberPool = new VoucherNumberPool();
            businessYearPool = new BusinessYearPool();
            csvConfigPool = new CSVConfigPool();
            csvBookingStructure = new CSVBookingStructure();
            itemLabelPool = new ItemLabelPool();
            connectorPool = new ConnectorPool();
            templatePool = new TemplatePool();
            currencyPool = new CurrencyPool();
            BrandPool = new FIBUExport.Configuration.ProductFolder.BrandPool();
            AcquirerPool = new FIBUExport.Configuration.ProductFolder.AcquirerPool();
            TrxTypePool = new FIBUExport.Configuration.ProductFolder.TrxTypePool();
            BankPool = new FIBUExport.Configuration.ConnectivityFolder.BankPool();
            BankwarePool = new FIBUExport.Configuration.ConnectivityFolder.BankwarePool();
            ServerPool = new ServerPool();
            AccountingPool = new FIBUExport.Configuration.Export.AccountingPool();
        }

        /// <summary>
        /// Stays false until deserialize completes.
        /// </summary>
        private bool isConfigLoaded = false;
        private Dictionary<string, string> epcDictionary = new Dictionary<string, string>();
        private ProductPool productPool;
        private AccountStructure accountStructure;
        private VATCodeStructure vatCodeStructure;
        private OrganizationStructure organizationStructure;
        private EFTBookingStructure eftBookingStructure;
        private SwiftBookingStructure swiftBookingStructure;
        private ESRBookingStructure esrBookingStructure;
        private EFTLightWizardStructure eftLightWizardStructure;
        private Settings settings;
        private VoucherNumberPool voucherNumberPool;
        private BusinessYearPool businessYearPool;
        private CSVConfigPool csvConfigPool;
        private CSVBookingStructure csvBookingStructure;
        private ItemLabelPool itemLabelPool;
        private ConnectorPool connectorPool;
        private TemplatePool templatePool;
        private CurrencyPool currencyPool;      
        
    }
}
