/*
 * Holds the settings for creating a database and stamping it with descriptive text, in static
 * fields exposed through read/write properties, and gives access to a SQL script embedded in the
 * assembly. DatabaseInfo gathers size, file locations, collation, recovery mode and error handling
 * into one object the first time it is read. Script returns the text of the embedded resource on
 * each read. Because all state is static, every caller in the process shares the same values, and
 * a change made through one property is seen by all of them.
 */
using System;
using System.DirectoryServices;
using System.Reflection;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM;
using System.IO;
using System.Security.Principal;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover
{
    class OptionsUpdate
    {
       #region FIELDS

       #region FIELDS (Private static)

       /// <summary>
       /// Paired with isDefaultDB, which starts true; both are only stored and returned here.
       /// </summary>
       private static String defaultDB = "Melretro_SPEM";
       private static Boolean isDefaultDB = true;

       private static String appName = "SPEM_Installer";
       private static String author = "Melretro, Inc.";
       private static String copyright = "Copyright (c) 2010-2012 Melretro, Inc. All rights reserved.";
       private static String legal = "Warning: This script is protected by copyright law and "
                                     + "international treaties. Unauthorized reproduction or "
                                     + "distribution of this script, or any portion of it, may "
                                     + "result in severe civil and criminal penalties, and will be "
                                     + "prosecuted to the maximum extent possible under the law.";
       private static String comments = "SharePoint enterprise manager";

       private static Boolean isAppName = true;
       private static Boolean isAuthor = false;
       private static Boolean isCopyright = true;
       private static Boolean isLegal = false;
       private static Boolean isComments = true;

       /// <summary>
       /// These values are kept as text in the form they are written, such as "2 MB" with its unit
       /// and "{Server default}" for both file locations, and the properties below hand them on
       /// unchanged.
       /// </summary>
       private static string size = "2 MB";
       private static String location = "{Server default}";
       private static String logLocation = "{Server default}";
       private static String collation = "SQL_Latin1_General_CP1_CI_AS";
       private static String recoveryMode = "FULL";
       private static Boolean compression = false;
       /// <summary>
       /// Starts at Ignore, while a DatabaseInfo created directly starts at Ask.
       /// </summary>
       private static ErrorHandling transactionMode = ErrorHandling.Ignore;
       /// <summary>
       /// Stays null until the DatabaseInfo property is first read, then holds the object built
       /// from the values at that moment.
       /// </summary>
       private static DatabaseInfo databaseInfo = null;
       /// <summary>
       /// Manifest resource name; it must match the full name of the embedded file, namespace
       /// prefix included, for the lookup to find it.
       /// </summary>
       private const string resourceName = "FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update.sql";
       

       #endregion FIELDS (Private static)

       #endregion FIELDS


       #region PROPERTIES

       public static Boolean UseCompression
       {
           get { return compression; }
           set { compression = value; }
       }

       public static String Size
       {
           get { return size; }
           set { size = value; }
       }

       public static String Location
       {
           get { return location; }
           set { location = value; }
       }

       public static String LogLocation
       {
           get { return logLocation; }
           set { logLocation = value; }
       }

       public static String Collation
       {
           get { return collation; }
           set { collation = value; }
       }

       public static String RecoveryMode
       {
           get { return recoveryMode; }
           set { recoveryMode = value; }
       }

       public static String DefaultDB
       {
           get { return defaultDB; }
           set { defaultDB = value; }
       }

       public static Boolean IsDefaultDB
       {
           get { return isDefaultDB; }
           set { isDefaultDB = value; }
       }

       public static String AppName
       {
           get { return appName; }
           set { appName = value; }
       }

       public static String Copyright
       {
           get { return copyright; }
           set { copyright = value; }
       }

       public static String Legal
       {
           get { return legal; }
           set { legal = value; }
       }

       public static String Author
       {
           get { return author; }
           set { author = value; }
       }

       public static String Comments
       {
           get { return comments; }
           set { comments = value; }
       }

       public static Boolean IsAppName
       {
           get { return isAppName; }
           set { isAppName = value; }
       }

       public static Boolean IsAuthor
       {
           get { return isAuthor; }
           set { isAuthor = value; }
       }

       public static Boolean IsCopyright
       {
           get { return isCopyright; }
           set { isCopyright = value; }
       }

       public static Boolean IsLegal
       {
           get { return isLegal; }
           set { isLegal = value; }
       }

       public static Boolean IsComments
       {
           get { return isComments; }
           set { isComments = value; }
       }

       public static ErrorHandling TransactionMode
       {
           get { return transactionMode; }
           set { transactionMode = value; }
       }

       public static DatabaseInfo DatabaseInfo
       {
           get
           {
               // Built only once, by copying the current Size, Location, LogLocation, Collation,
               // RecoveryMode and TransactionMode. Setting those properties after the first read
               // no longer changes the returned object, though callers can still edit that shared
               // object directly.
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

       public static String Script
       {
           get
           {

               // Every read opens the resource again and reads it whole; if no resource has this
               // name the stream is null and the StreamReader constructor throws
               // ArgumentNullException.
               using (StreamReader sr = new StreamReader(GetEmbeddedResource(resourceName)))
               {
                   return sr.ReadToEnd();
               }
           }
       }

       #endregion PROPERTIES


       #region METHODS

       #region METHODS (Public static)

       public static Stream GetEmbeddedResource(String resource) //source is the path + name of the resource
       {
           // Looks the name up in the assembly holding this code, not in the caller's assembly;
           // the lookup is case-sensitive and returns null when nothing matches.
           return Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
       }

       #endregion METHODS (Public static)

       #endregion METHODS
   }

   /// <summary>
   /// Carries the settings for one database as plain get/set properties. The parameterless
   /// constructor keeps the defaults of 10 MB, empty strings and Ask, which OptionsUpdate
   /// overwrites when it builds its shared instance.
   /// </summary>
   class DatabaseInfo
    {
        #region FIELDS

        #region FIELDS (Private instance)

        private string size = "10 MB";
        private string location = string.Empty;
        private string logLocation = string.Empty;
        private string collate = string.Empty;
        private string recoveryMode = string.Empty;
        private ErrorHandling transactionMode = ErrorHandling.Ask;
        #endregion FIELDS (Private instance)

        #endregion FIELDS


        #region CONSTRUCTORS

        public DatabaseInfo()
        {
            // Nothing yet
        }

        /// <summary>
        /// Sets every value except the transaction mode, which stays at Ask.
        /// </summary>
        public DatabaseInfo(string size, string location, string logLocation, string collate, string recoveryMode)
        {
            this.size = size;
            this.location = location;
            this.logLocation = logLocation;
            this.collate = collate;
            this.recoveryMode = recoveryMode;
        }

        #endregion CONSTRUCTORS


        #region PROPERTIES

        /// <summary>
        /// Text as given, unit included; it is not parsed here.
        /// </summary>
        public string Size
        {
            get
            {
                return size;
            }

            set
            {
                size = value;
            }
        }

        public string Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
            }
        }

        public string LogLocation
        {
            get
            {
                return logLocation;
            }

            set
            {
                logLocation = value;
            }
        }

        public string Collate
        {
            get
            {
                return collate;
            }

            set
            {
                collate = value;
            }
        }

        public string RecoveryMode
        {
            get
            {
                return recoveryMode;
            }

            set
            {
                recoveryMode = value;
            }
        }

        public ErrorHandling TransactionMode
        {
            get
            {
                return transactionMode;
            }
            set
            {
                transactionMode = value;
            }
        }

        #endregion PROPERTIES

    }
}
