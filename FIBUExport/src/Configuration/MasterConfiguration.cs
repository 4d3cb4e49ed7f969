using System;
using System.IO;

namespace FIBUExport.Configuration
{
    /// <summary>
    /// The data root of the program and the folder layout under it. The root is FIBUExport in the
    /// common application data folder unless the program sets another.
    /// </summary>
    public sealed class MasterConfiguration
    {
        private static MasterConfiguration instance;
        private string fibuRootPath;

        private MasterConfiguration()
        {
            fibuRootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FIBUExport");
            FibuPath = new FibuPath(this);
        }

        public static MasterConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MasterConfiguration();
                }
                return instance;
            }
        }

        public string FibuRootPath
        {
            get { return fibuRootPath; }
            set { fibuRootPath = value; }
        }

        public FibuPath FibuPath { get; private set; }
    }

    /// <summary>
    /// Folders of the current client (ACTUAL_SUB_PATH, empty for the single-client setup) below
    /// the data root. Each path is built on every read, so a change of root or client shows at
    /// once.
    /// </summary>
    public class FibuPath
    {
        private readonly MasterConfiguration master;

        public FibuPath(MasterConfiguration master)
        {
            this.master = master;
            ACTUAL_SUB_PATH = string.Empty;
        }

        public string ACTUAL_SUB_PATH { get; set; }

        private string ClientPath
        {
            get { return Path.Combine(master.FibuRootPath, ACTUAL_SUB_PATH ?? string.Empty); }
        }

        public string CONFIG_PATH { get { return Path.Combine(ClientPath, "config"); } }

        public string CONFIG_BACKUP_PATH { get { return Path.Combine(CONFIG_PATH, "backup"); } }

        public string LOG_PATH { get { return Path.Combine(ClientPath, "log"); } }

        public string FILES_PATH { get { return Path.Combine(ClientPath, "import"); } }

        public string EXPORT_PATH { get { return Path.Combine(ClientPath, "export"); } }

        public string RECEIPT_PATH { get { return Path.Combine(ClientPath, "receipts"); } }

        public string PREVIEW_PATH { get { return Path.Combine(ClientPath, "preview"); } }

        public string RAF_PATH { get { return Path.Combine(ClientPath, "raf"); } }
    }
}
