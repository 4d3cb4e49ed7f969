/*
 * Holds the remover's settings as static fields that live for the whole process, each exposed
 * through a public static get/set property, plus an embedded SQL script. The settings cover a
 * database name, descriptive text values with on/off flags beside them, database file settings,
 * compression and an ErrorHandling mode. DatabaseInfo is built from the file settings on its first
 * read and then cached. Size, Location, LogLocation, Collation, RecoveryMode and TransactionMode
 * must therefore be set before that first read, or they will not reach it. Script loads the
 * embedded SQL text again on every read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    /// <summary>
    /// Represent the configuration object.
    /// </summary>
    class Options {
        #region Fields
        /// <summary>
        /// Full manifest resource name, including the namespace prefix that GetEmbeddedResource
        /// expects. If it does not match the embedded file's name exactly,
        /// GetManifestResourceStream returns null and reading Script throws.
        /// </summary>
        private const String resourceName = "FENSAREX.SharePoint.WinApp.SPEM.Remover.Script.sql";

        /// <summary>
        /// Default database name, stored beside the IsDefaultDB flag. This class only stores and
        /// returns the pair.
        /// </summary>
        private static String defaultDB = "Melretro_SPEM";
        private static Boolean isDefaultDB = true;

        /// <summary>
        /// Descriptive text values. Each has an Is* flag below, and this class only stores and
        /// returns both.
        /// </summary>
        private static String appName = "SPEM_Installer";
        private static String author = "Melretro, Inc.";
        private static String copyright = "Copyright (c) 2010-2012 Melretro, Inc. All rights reserved.";
        private static String legal = "Warning: This script is protected by copyright law and international treaties." +
        " Unauthorized reproduction or distribution of this script, or any portion of it, may result in" +
        " severe civil and criminal penalties, and will be prosecuted to the maximum extent" +
        " possible under the law.";
        private static String comments = "SharePoint enterprise manager";

        private static Boolean isAppName = true;
        private static Boolean isAuthor = false;
        private static Boolean isCopyright = true;
        private static Boolean isLegal = false;
        private static Boolean isComments = true;
        /// <summary>
        /// File settings kept as plain text. "{Server default}" is a literal string with braces,
        /// not a path. DatabaseInfo copies these values on its first read.
        /// </summary>
        private static String size = "2 MB";
        private static String location = "{Server default}";
        private static String logLocation = "{Server default}";
        private static String collation = "SQL_Latin1_General_CP1_CI_AS";
        private static String recoveryMode = "FULL";
        private static Boolean compression = false;
        /// <summary>
        /// Defaults to Ignore. DatabaseInfo.TransactionMode receives this value when the cache is
        /// built.
        /// </summary>
        private static ErrorHandling transactionMode = ErrorHandling.Ignore;
        /// <summary>
        /// Stays null until the DatabaseInfo property first runs its getter, which fills it.
        /// </summary>
        private static DatabaseInfo databaseInfo = null;
        #endregion

        #region Properties
        /// <summary>
        /// Compression is stored only here and is not copied into DatabaseInfo.
        /// </summary>
        public static Boolean UseCompression {
            get {
                return compression;
            }
            set {
                compression = value;
            }
        }
        public static String Size {
            get {
                return size;
            }
            set {
                size = value;
            }
        }

        public static String Location {
            get {
                return location;
            }
            set {
                location = value;
            }
        }

        public static String LogLocation {
            get {
                return logLocation;
            }
            set {
                logLocation = value;
            }
        }

        public static String Collation {
            get {
                return collation;
            }
            set {
                collation = value;
            }
        }

        public static String RecoveryMode {
            get {
                return recoveryMode;
            }
            set {
                recoveryMode = value;
            }
        }

        public static String DefaultDB {
            get {
                return defaultDB;
            }
            set {
                defaultDB = value;
            }
        }

        public static Boolean IsDefaultDB {
            get {
                return isDefaultDB;
            }
            set {
                isDefaultDB = value;
            }
        }

        public static String AppName {
            get {
                return appName;
            }
            set {
                appName = value;
            }
        }

        public static String Copyright {
            get {
                return copyright;
            }
            set {
                copyright = value;
            }
        }

        public static String Legal {
            get {
                return legal;
            }
            set {
                legal = value;
            }
        }

        public static String Author {
            get {
                return author;
            }
            set {
                author = value;
            }
        }

        public static String Comments {
            get {
                return comments;
            }
            set {
                comments = value;
            }
        }

        public static Boolean IsAppName {
            get {
                return isAppName;
            }
            set {
                isAppName = value;
            }
        }

        public static Boolean IsAuthor {
            get {
                return isAuthor;
            }
            set {
                isAuthor = value;
            }
        }

        public static Boolean IsCopyright {
            get {
                return isCopyright;
            }
            set {
                isCopyright = value;
            }
        }

        public static Boolean IsLegal {
            get {
                return isLegal;
            }
            set {
                isLegal = value;
            }
        }

        public static Boolean IsComments {
            get {
                return isComments;
            }
            set {
                isComments = value;
            }
        }

        public static ErrorHandling TransactionMode {
            get {
                return transactionMode;
            }
            set {
                transactionMode = value;
            }
        }

        /// <summary>
        /// Built once, as a snapshot of the current property values, and then reused. For example,
        /// if Size is still "2 MB" at the first read and is later set to "10 MB", DatabaseInfo.Size
        /// stays "2 MB". There is no setter, and every read returns the same instance. Changes made
        /// to its members therefore persist across reads.
        /// </summary>
        public static DatabaseInfo DatabaseInfo {
            get {
                if (databaseInfo == null) {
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

        /// <summary>
        /// Opens a fresh resource stream on each read and returns its whole text, which is empty
        /// for an empty resource. Disposing the reader also closes the stream.
        /// </summary>
        public static String Script {
            get {
                using ( StreamReader sr = new StreamReader( Options.GetEmbeddedResource( resourceName ) ) ) {
                    return sr.ReadToEnd();
                }
            }
        }
        #endregion

        ///<summary>
        /// Retrives embedded resource from stream
        ///</summary>
        ///<param name="resource">the name of resource. Should be provided with namespace name</param>
        ///<returns>Embedded resource stream</returns>
        public static Stream GetEmbeddedResource( string resource ) {
            // Looks the name up in the assembly that contains this class. The result is null when
            // no resource has that name.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream( resource );
        }
    }
}
