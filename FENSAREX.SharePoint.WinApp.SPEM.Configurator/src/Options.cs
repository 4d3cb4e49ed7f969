using System.IO;
using System.Reflection;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary> 
    /// Database settings used for creating database, 
    /// such as log size and file locations.
    /// </summary>
    internal class Options
    {
        /// <summary>Default database name</summary>
        private static string defaultDB = "Melretro_SPEM";
        /// <summary>Indicates whether to use default DB</summary>
        private static bool isDefaultDB = true;
        /// <summary>
        /// These values are static and shared by the whole process, so a setter affects every later
        /// reader.
        /// </summary>
        private static string appName = "SPEM_Installer";
        private static string author = "Melretro, Inc.";
        private static string copyright = "Copyright (c) 2010-2012 Melretro, Inc. All rights reserved.";
        private static string legal = "Warning: This script is protected by copyright law and international treaties. " +
             "Unauthorized reproduction or distribution of this script, or any portion of it, may result in severe civil" + 
             " and criminal penalties, and will be prosecuted to the maximum extent possible under the law.";
        private static string comments = "SharePoint enterprise manager";
        private static bool isAppName = true;
        private static bool isAuthor = false;
        private static bool isCopyright = true;
        private static bool isLegal = false;
        private static bool isComments = true;
        /// <summary>
        /// The size carries its unit as text, and both locations hold the placeholder "{Server
        /// default}". They are passed to DatabaseInfo unchanged.
        /// </summary>
        private static string size = "2 MB";
        private static string location = "{Server default}";
        private static string logLocation = "{Server default}";
        /// <summary>
        /// Case-insensitive, accent-sensitive SQL Server collation.
        /// </summary>
        private static string collation = "SQL_Latin1_General_CP1_CI_AS";
        private static string recoveryMode = "FULL";
        private static bool compression = false;
        private static ErrorHandling transactionMode = ErrorHandling.Ignore;
        private static DatabaseInfo databaseInfo = null;

        #region Properties

        /// <summary>Gets or sets a value indicating whether to use compression.</summary>
        /// <value>true if compression is used; false otherwise.</value>
        public static bool UseCompression
        {
            get { return compression; }
            set { compression = value; }
        }

        /// <summary>Gets or sets the initial size.</summary>
        /// <value>The initial size of the database.</value>
        public static string Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>Gets or sets the location.</summary>
        /// <value>The data file path.</value>
        public static string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>Gets or sets the log location.</summary>
        /// <value>The log file path.</value>
        public static string LogLocation
        {
            get { return logLocation; }
            set { logLocation = value; }
        }

        /// <summary>Gets or sets the collation.</summary>
        /// <value>The collation</value>
        public static string Collation
        {
            get { return collation; }
            set { collation = value; }
        }

        /// <summary>Gets or sets the recovery mode.</summary>
        /// <value>The recovery mode (short name) as SIMPLE, BULK_LOGGED, or FULL.</value>
        public static string RecoveryMode
        {
            get { return recoveryMode; }
            set { recoveryMode = value; }
        }

        /// <summary>Gets or sets the default DB.</summary>
        /// <value>The default DB name.</value>
        public static string DefaultDB
        {
            get { return defaultDB; }
            set { defaultDB = value; }
        }

        /// <summary>Gets or sets a value indicating whether to use default DB.</summary>
        /// <value>true if use default DB; false otherwise.</value>
        public static bool IsDefaultDB
        {
            get { return isDefaultDB; }
            set { isDefaultDB = value; }
        }

        /// <summary>Gets or sets the name of the app.</summary>
        /// <value>The name of the app.</value>
        public static string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>Gets or sets the copyright.</summary>
        /// <value>The copyright.</value>
        public static string Copyright
        {
            get { return copyright; }
            set { copyright = value; }
        }

        /// <summary>Gets or sets the legal.</summary>
        /// <value>The legal.</value>
        public static string Legal
        {
            get { return legal; }
            set { legal = value; }
        }

        /// <summary>Gets or sets the author.</summary>
        /// <value>The author.</value>
        public static string Author
        {
            get { return author; }
            set { author = value; }
        }

        /// <summary>Gets or sets the comments.</summary>
        /// <value>The comments.</value>
        public static string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>Gets or sets a value indicating whether this instance is app name.</summary>
        /// <value>true if this instance is app name; false otherwise.</value>
        public static bool IsAppName
        {
            get { return isAppName; }
            set { isAppName = value; }
        }

        /// <summary>Gets or sets a value indicating whether this instance is author.</summary>
        /// <value>true if this instance is author; false otherwise.</value>
        public static bool IsAuthor
        {
            get { return isAuthor; }
            set { isAuthor = value; }
        }

        /// <summary>Gets or sets a value indicating whether this instance is copyright.</summary>
        /// <value>true if this instance is copyright; false otherwise.</value>
        public static bool IsCopyright
        {
            get { return isCopyright; }
            set { isCopyright = value; }
        }

        /// <summary>Gets or sets a value indicating whether this instance is legal.</summary>
        /// <value>true if this instance is legal; false otherwise.</value>
        public static bool IsLegal
        {
            get { return isLegal; }
            set { isLegal = value; }
        }

        /// <summary>Gets or sets a value indicating whether this instance is comments.</summary>
        /// <value>true if this instance is comments; false otherwise.</value>
        public static bool IsComments
        {
            get { return isComments; }
            set { isComments = value; }
        }

        /// <summary>Gets or sets the transaction mode.</summary>
        /// <value>The transaction mode.</value>
        public static ErrorHandling TransactionMode
        {
            get { return transactionMode; }
            set { transactionMode = value; }
        }

        /// <summary>Gets or sets the database info.</summary>
        /// <value>The database info.</value>
        public static DatabaseInfo DatabaseInfo
        {
            get
            {
                // Built once from the current values on first access. Later changes to Size,
                // Location, Collation or the other fields do not reach the cached instance.
                if (databaseInfo == null)
                {
                    databaseInfo = new DatabaseInfo();
                    databaseInfo.Size = Size;
                    databaseInfo.Location = Location;
                    databaseInfo.LogLocation = LogLocation; 
                    databaseInfo.Collate = Collation;
                    databaseInfo.RecoveryMode = RecoveryMode;
                    databaseInfo.TransactionMode = TransactionMode;
                }
                
                return databaseInfo;
            }
        }

        /// <summary>Gets the script.</summary>
        /// <value>The script.</value>
        public static string Script
        {
            get 
            {
                // Reads the embedded script again on every access. If the resource name does not
                // match, GetManifestResourceStream returns null and the StreamReader constructor
                // throws ArgumentNullException.
                using (StreamReader stream = new StreamReader(GetEmbeddedResource(resourceName)))
                {
                    return stream.ReadToEnd();
                }
            }   
        }
        #endregion
        /// <summary>
        /// The manifest name is the root namespace followed by the file name, so renaming either
        /// the file or the namespace breaks the lookup.
        /// </summary>
        const string resourceName = "FENSAREX.SharePoint.WinApp.SPEM.Configurator.Script.sql";

        /// <summary>Gets the embedded resource.</summary>
        /// <param name="resource">The resource.</param>
        /// <returns></returns>
        public static Stream GetEmbeddedResource(string resource)
        {
            // Looks only in the assembly that contains Options, so the script must be embedded in
            // this project.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
        }        
    }
}
