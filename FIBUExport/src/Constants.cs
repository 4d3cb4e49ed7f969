using System;
using System.IO;
using System.Reflection;

namespace FIBUExport
{
    /// <summary>
    /// Program-wide constants: the program folder and the configuration files shipped in it.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Folder of the FIBUExport assembly, where the shipped configuration files lie; taken from
        /// the code base, so a shadow copy still finds the installed folder.
        /// </summary>
        public static readonly string ASSEMBLY_PATH = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().EscapedCodeBase).LocalPath);

        /// <summary>
        /// Files copied from ASSEMBLY_PATH into a configuration folder that has none yet; after
        /// that the user's copy is kept and edited.
        /// </summary>
        public static readonly string[] InitialConfigFiles = new string[]
        {
            "itemlabels.xml",
            "templates.xml"
        };

        /// <summary>
        /// Files that belong to the program: always read from ASSEMBLY_PATH, and a copy in a
        /// configuration folder is removed.
        /// </summary>
        public static readonly string[] AssemblyConfigFiles = new string[]
        {
            "products.xml",
            "brands.xml",
            "acquirers.xml",
            "trxtypes.xml",
            "banks.xml",
            "bankwares.xml",
            "servers.xml",
            "accountings.xml"
        };
    }
}
