using System;
using System.Diagnostics;
using System.IO;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Static holder for the install folder and virtual directory name, so every value here is
    /// shared across the whole process.
    /// </summary>
    static class InstallationUtils
    {
        private static string _installDir = string.Empty;
        internal static string InstallDir
        {
            get
            {
                // Lookup runs only while the cached value is empty, and assigning an empty string
                // through the setter makes the next read search again.
                if (string.IsNullOrEmpty(_installDir))
                {
                    try
                    {
                        //Try to find the installation location based on the executing assembly
                        string executingAssemblyFolder = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                        // The install folder is taken as the parent of a folder named Support that
                        // holds the running executable.
                        var di = new DirectoryInfo(executingAssemblyFolder);
                        //The name check should always be true since we build the support directory in the installation. 
                        //However we check just in case since this is potentially for an upgrade
                        if (di.Name.Equals("Support", StringComparison.InvariantCultureIgnoreCase))
                        {
                            DirectoryInfo parent = di.Parent;
                            if (parent != null)
                            {
                                _installDir = parent.FullName;
                            }
                        }

                        //If finding the install dir based on the executing assembly did not work then search for either x86 or regular Program Files
                        if (string.IsNullOrEmpty(_installDir))
                        {
                            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                            // Appending " (x86)" to the Program Files path finds the 32-bit folder
                            // on 64-bit Windows; if that folder is missing, plain Program Files is
                            // used.
                            var x86ProgramFiles = programFiles + " (x86)"; // x64 programfiles

                            var dirInfoX86 = new DirectoryInfo(x86ProgramFiles);
                            if (!dirInfoX86.Exists)
                            {
                                dirInfoX86 = new DirectoryInfo(programFiles);
                            }

                            if (dirInfoX86.Exists)
                            {
                                // The path is only built here, and the folder it names is never
                                // checked for existence.
                                _installDir = dirInfoX86.FullName + "\\" + StaticStrings.CompanyName + "\\" + StaticStrings.ApplicationName;
                            }
                            else
                            {
                                // Caught just below, so callers never see this exception; they get
                                // the hard-coded default path instead.
                                throw new Exception("Unable to determine installation directory");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Revert to default
                        _installDir = @"C:\Program Files\" + StaticStrings.CompanyName + @"\" + StaticStrings.ApplicationName;
                    }
                }

                // Every failure path still leaves a non-empty path, so the getter never returns
                // empty.
                return _installDir;
            }
            set
            {
                _installDir = value;
            }
        }

        private static string _virtualDirectoryName = "spem";
        internal static string VirtualDirectoryName
        {
            get
            {
                return _virtualDirectoryName;
            }
            set
            {
                _virtualDirectoryName = value;
            }
        }
    }
}
