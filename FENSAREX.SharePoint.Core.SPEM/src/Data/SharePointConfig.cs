/*
 * Reads the local SharePoint installation's settings from the registry under elevated privileges
 * and stores them in public properties. The constructor creates the two connection-string lists
 * and then calls GetSharePointConfig. That method looks for the MOSS key first and for the WSS key
 * only if the MOSS key is absent. It records the build version and template path, and sets one
 * install flag through MossOrWSSIsFound. A second elevated pass collects search application
 * connection strings, and it runs only when IsMOSSInstalled ends up true. Any exception is logged
 * and rethrown, so a failed read surfaces from the constructor.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public class SharePointConfig
    {
        /// <summary>
        /// Is this MOSS installed
        /// </summary>
        public bool IsMOSSInstalled { get; set; }

        /// <summary>
        /// Is this WSS installed
        /// </summary>
        public bool IsWSSInstalled { get; set; }

        /// <summary>
        /// Build version details
        /// </summary>
        public string BuildVersion { get; set; }

        /// <summary>
        /// Template path on the file system
        /// </summary>
        public string TemplatePath { get; set; }

        /// <summary>
        /// Search Application Data SQL connection strings
        /// </summary>
        public List<string> SearchApplicationDataConnectionStrings { get; set; }

        /// <summary>
        /// Search Application Search SQL connection strings
        /// </summary>
        public List<string> SearchApplicationSearchConnectionStrings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointConfig" /> class.
        /// </summary>
        public SharePointConfig()
        {
            // Both lists must exist before GetSharePointConfig runs, because its second delegate
            // adds to them; if they were created after that call, the Add calls would hit null
            // references.
            this.SearchApplicationDataConnectionStrings = new List<string>(0);
            this.SearchApplicationSearchConnectionStrings = new List<string>(0);

            // The registry is read during construction, so a new instance is either populated or
            // the constructor throws whatever GetSharePointConfig rethrows.
            GetSharePointConfig();
        }

        /// <summary>
        /// Gets the configuration settings of the local SharePoint installation from the registry.
        /// </summary>
        public void GetSharePointConfig()
        {
            Microsoft.SharePoint.SPSecurity.CodeToRunElevated CodeElevatedDelegate = null;
            Microsoft.SharePoint.SPSecurity.CodeToRunElevated CodeElevatedDelegate2 = null;

            try
            {
                //Find MOSS or WSS installed
                if (CodeElevatedDelegate == null)
                {
                    // Runs under RunWithElevatedPrivileges. The MOSS key wins, and the WSS key is
                    // opened only when the MOSS key is missing, so one call sets at most one of
                    // the two install flags.
                    CodeElevatedDelegate = delegate ()
                    {
                        //Check MOSS
                        RegistryKey mossKey = Registry.LocalMachine.OpenSubKey(Common.MOSSRegistryPath);
                        if (mossKey != null)
                        {
                            // BuildVersion and TemplatePath are assigned before MossOrWSSIsFound
                            // is called because that method reads them. If either named value is
                            // absent, GetValue returns null and ToString on it throws.
                            this.BuildVersion = mossKey.GetValue(Common.MOSSBuildVersion).ToString();
                            this.TemplatePath = mossKey.GetValue(Common.MOSSTemplatePath).ToString();
                            this.IsMOSSInstalled = MossOrWSSIsFound();
                        }
                        else
                        {
                            //Check WSS
                            RegistryKey wssKey = Registry.LocalMachine.OpenSubKey(Common.WSSRegistryPath);
                            if (wssKey != null)
                            {
                                this.BuildVersion = wssKey.GetValue(Common.WSSBuildVersion).ToString();
                                this.TemplatePath = wssKey.GetValue(Common.WSSTemplatePath).ToString();
                                this.IsWSSInstalled = MossOrWSSIsFound();
                            }
                        }

                        return;

                    };
                }

                Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(CodeElevatedDelegate);

                // The search application scan depends on the flag set by the first delegate, so
                // the two elevated calls must stay in this order. A WSS install or a build whose
                // major version is not 12 leaves both lists empty.
                if (IsMOSSInstalled)
                {
                    if (CodeElevatedDelegate2 == null)
                    {
                        CodeElevatedDelegate2 = delegate ()
                        {
                            RegistryKey searchApplicationsKey = Registry.LocalMachine.OpenSubKey(Common.MOSSRegistrySearchApplicationsPath);
                            if (searchApplicationsKey != null)
                            {
                                // Each subkey name is one search application, and its connection
                                // values are read from a ResourceManager child key under it, e.g.
                                // <search applications path>\App1\ResourceManager.
                                string[] searchApplicationNames = searchApplicationsKey.GetSubKeyNames();

                                foreach (string searchApplicationName in searchApplicationNames)
                                {
                                    RegistryKey searchApplicationKey = Registry.LocalMachine.OpenSubKey(String.Format("{0}\\{1}\\ResourceManager", Common.MOSSRegistrySearchApplicationsPath, searchApplicationName));

                                    if (searchApplicationKey != null)
                                    {
                                        object dataRegistryValue = searchApplicationKey.GetValue(Common.MOSSSearchApplicationDataSqlConnection);
                                        object searchRegistryValue = searchApplicationKey.GetValue(Common.MOSSSearchApplicationSearchSqlConnection);

                                        // Missing values are skipped independently, so the two
                                        // lists can differ in length, and an index in one need not
                                        // refer to the same application in the other.
                                        if (dataRegistryValue != null)
                                        {
                                            // Nothing clears the lists, so each further call to
                                            // the public GetSharePointConfig appends the same
                                            // strings again.
                                            SearchApplicationDataConnectionStrings.Add(dataRegistryValue.ToString());
                                        }
                                        if (searchRegistryValue != null)
                                        {
                                            SearchApplicationSearchConnectionStrings.Add(searchRegistryValue.ToString());
                                        }
                                    }
                                }
                            }

                            return;
                        };
                    }

                    Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(CodeElevatedDelegate2);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Error getting SharePoint config", ex);
                throw;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a version 12 build and a template path were found.
        /// </summary>
        private bool MossOrWSSIsFound()
        {
            // Returns true only when the build version is non-empty with a major part of 12 and
            // the template path is non-empty. For example, "12.0.6421.1000" gives true and
            // "14.0.4762.1000" gives false.
            bool returnValue = false;

            try
            {
                if (!String.IsNullOrEmpty(BuildVersion) && !String.IsNullOrEmpty(TemplatePath))
                {
                    // The Version constructor throws on text it cannot parse, such as a bare "12"
                    // with no minor part. The catch logs that exception and rethrows it instead of
                    // returning false.
                    Version sharePointVersion = new Version(BuildVersion);
                    if (sharePointVersion.Major == 12)
                    {
                        returnValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Error determining if running on MOSS/WSS", ex);
                throw;
            }

            return returnValue;
        }
    }
}
