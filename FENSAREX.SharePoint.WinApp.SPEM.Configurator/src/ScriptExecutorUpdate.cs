/*
 * Runs an embedded SQL update script against SQL Server, and can create the target database first.
 * OptionsUpdate holds process-wide static defaults and reads the script text from this assembly's
 * manifest resource. ScriptExecutorUpdate copies OptionsUpdate's DatabaseInfo when it is
 * constructed. Execute then connects, creating the database when CreateDatabase is set, splits the
 * script into batches at lines that hold only GO, and runs them one by one on a single connection
 * through one reused command. Callers set the server, database and credential properties before
 * Execute and dispose the executor afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;
using System.Windows.Forms;
using FENSAREX.SharePoint.WinApp.SPEM.Remover;
using System.Collections;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Represents part of the options for tool-database.
    /// </summary>
    internal class OptionsUpdate
    {
        /// <summary>
        /// Manifest resource name looked up by Script; GetManifestResourceStream returns null when
        /// no resource has this exact name.
        /// </summary>
        private const string resourceName = "FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update.sql";

        private static string defaultDB = "Melretro_SPEM";
        private static bool isDefaultDB = true;

        private static string appName = "SPEM_Installer";
        private static string author = "Melretro, Inc.";
        private static string copyright = "Copyright (c) 2010-2012 Melretro, Inc. All rights reserved.";
        private static string legal = "Warning: This script is protected by copyright law and international treaties. Unauthorized reproduction or distribution of this script, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law.";
        private static string comments = "SharePoint enterprise manager";
        private static bool isAppName = true;
        private static bool isAuthor = false;
        private static bool isCopyright = true;
        private static bool isLegal = false;
        private static bool isComments = true;

        /// <summary>
        /// Defaults copied into DatabaseInfo on its first access; the two location values equal the
        /// marker string that ConnectToDatabase treats as "omit the file clause".
        /// </summary>
        private static string size = "2 MB";
        private static string location = "{Server default}";
        private static string logLocation = "{Server default}";
        private static string collation = "SQL_Latin1_General_CP1_CI_AS";
        private static string recoveryMode = "FULL";
        private static bool compression = false;
        private static ErrorHandling transactionMode = ErrorHandling.Ignore;
        /// <summary>
        /// Cached snapshot built lazily by the DatabaseInfo property and shared by every executor
        /// that reads it.
        /// </summary>
        private static DatabaseInfo databaseInfo = null;

        #region Database Info

        public static bool UseCompression
        {
            get { return OptionsUpdate.compression; }
            set { OptionsUpdate.compression = value; }
        }

        public static string Size
        {
            get { return OptionsUpdate.size; }
            set { OptionsUpdate.size = value; }
        }

        public static string Location
        {
            get { return OptionsUpdate.location; }
            set { OptionsUpdate.location = value; }
        }

        public static string LogLocation
        {
            get { return OptionsUpdate.logLocation; }
            set { OptionsUpdate.logLocation = value; }
        }

        public static string Collation
        {
            get { return OptionsUpdate.collation; }
            set { OptionsUpdate.collation = value; }
        }

        public static string RecoveryMode
        {
            get { return OptionsUpdate.recoveryMode; }
            set { OptionsUpdate.recoveryMode = value; }
        }

        public static string DefaultDB
        {
            get { return defaultDB; }
            set { defaultDB = value; }
        }

        public static bool IsDefaultDB
        {
            get { return isDefaultDB; }
            set { isDefaultDB = value; }
        }

        public static string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        public static string Copyright
        {
            get { return copyright; }
            set { copyright = value; }
        }

        public static string Legal
        {
            get { return legal; }
            set { legal = value; }
        }

        public static string Author
        {
            get { return author; }
            set { author = value; }
        }

        public static string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        public static bool IsAppName
        {
            get { return isAppName; }
            set { isAppName = value; }
        }

        public static bool IsAuthor
        {
            get { return isAuthor; }
            set { isAuthor = value; }
        }

        public static bool IsCopyright
        {
            get { return isCopyright; }
            set { isCopyright = value; }
        }

        public static bool IsLegal
        {
            get { return isLegal; }
            set { isLegal = value; }
        }

        public static bool IsComments
        {
            get { return isComments; }
            set { isComments = value; }
        }

        public static ErrorHandling TransactionMode
        {
            get { return OptionsUpdate.transactionMode; }
            set { OptionsUpdate.transactionMode = value; }
        }

        /// <summary>
        /// Builds the DatabaseInfo once from the current static settings and returns that same
        /// instance afterwards, so later changes to Size, Location, Collation and the rest do not
        /// reach it; change the returned object instead.
        /// </summary>
        public static DatabaseInfo DatabaseInfo
        {
            get 
            {
                if (OptionsUpdate.databaseInfo == null)
                {
                    OptionsUpdate.databaseInfo = new DatabaseInfo();
                    OptionsUpdate.databaseInfo.Size = OptionsUpdate.Size;
                    OptionsUpdate.databaseInfo.Location = OptionsUpdate.Location;
                    OptionsUpdate.databaseInfo.LogLocation = OptionsUpdate.LogLocation;
                    OptionsUpdate.databaseInfo.Collate = OptionsUpdate.Collation;
                    OptionsUpdate.databaseInfo.RecoveryMode = OptionsUpdate.RecoveryMode;
                    OptionsUpdate.databaseInfo.TransactionMode = OptionsUpdate.TransactionMode;
                }
                return OptionsUpdate.databaseInfo;
            }
        }
        #endregion

        /// <summary>
        /// Reads the whole embedded script on each access; if the resource is missing, the null
        /// stream makes the StreamReader constructor throw ArgumentNullException.
        /// </summary>
        public static string Script
        {
            get 
            {
                using (StreamReader sr = new StreamReader(OptionsUpdate.GetEmbeddedResource(resourceName)))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        public static Stream GetEmbeddedResource(string resource)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(resource);
        }
    }

    /// <summary>
    /// Connects to a server, optionally creates the database, and runs the batches of
    /// OptionsUpdate.Script, choosing a way to handle each failed batch.
    /// </summary>
    internal class ScriptExecutorUpdate : IDisposable
    {
        #region Members

        private SqlConnection sqlConnection;
        private SqlCommand sqlCommand;

        private string serverName = "(local)";
        private string databaseName = string.Empty;
        private string userName = string.Empty;
        private string password = string.Empty;
        private bool integratedSecurity = true;
        /// <summary>
        /// When true, ConnectToDatabase issues CREATE DATABASE and ALTER DATABASE before it opens
        /// the connection to the new database.
        /// </summary>
        private bool createDatabase;
        /// <summary>
        /// Set by CancelExecution and checked before each batch; nothing here clears it, so once
        /// set every later batch check on this instance throws.
        /// </summary>
        private bool cancelExecution;
        private DatabaseInfo databaseInfo;
        /// <summary>
        /// Taken from databaseInfo.TransactionMode when Execute starts and used when no console is
        /// active; errorHandlingCLI is used in console mode instead.
        /// </summary>
        private ErrorHandling errorHandling;

        private ErrorHandling errorHandlingCLI;

        /// <summary>
        /// One GO-delimited batch; Line holds the running line count when the batch was closed, and
        /// Statement stays empty when no text was captured.
        /// </summary>
        private class SqlStatement
        {
            public int Line;
            public string Statement = string.Empty;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Takes the shared OptionsUpdate.DatabaseInfo object itself, so edits made through this
        /// property are seen by OptionsUpdate and other executors.
        /// </summary>
        public ScriptExecutorUpdate()
        {
            databaseInfo = OptionsUpdate.DatabaseInfo;
        }
        
        #endregion

        #region Public Properties

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool IntegratedSecurity
        {
            get { return integratedSecurity; }
            set { integratedSecurity = value; }
        }

        public bool CreateDatabase
        {
            get { return createDatabase; }
            set { createDatabase = value; }
        }

        public ErrorHandling ErrorHandlingCLI
        {
            get { return this.errorHandlingCLI; }
            set { this.errorHandlingCLI = value; }
        }

        public DatabaseInfo DatabaseInfo
        {
            get { return databaseInfo; }
            set { databaseInfo = value; }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Does not stop a batch that is already running; the next ExitIfCancel call throws before
        /// the following batch starts.
        /// </summary>
        public void CancelExecution()
        {
            cancelExecution = true;
        }

        #endregion
        #region Events

        private void OnStatus(ProgressEventArgs e)
        {
            
        }

        private void OnError(ProgressEventArgs e)
        {

        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Example: server "(local)", database "Db", integrated security on gives "Data
        /// Source=(local);Initial catalog=Db;Integrated security=SSPI;pooling=false". Omitting the
        /// catalog lets the server connection exist before the database does.
        /// </summary>
        private string BuildConnectionString(bool includeDatabase)
        {
            string s = string.Empty;
            s += (@"Data Source=" + serverName);
            if (includeDatabase)
            {
                s += (";Initial catalog=" + databaseName);
            }
            if (integratedSecurity)
            {
                s += ";Integrated security=SSPI";
            }
            else
            {
                s += (";user id=" + userName + ";password=" + password);
            }
            // With pooling off, each Close ends the physical session instead of returning it to a
            // pool.
            s += ";pooling=false";
            return s;
        }

        /// <summary>
        /// Leaves sqlConnection open on the target database. When createDatabase is set, it first
        /// uses a catalog-less connection to create and configure the database, then closes it in
        /// the finally block whether or not that succeeded.
        /// </summary>
        private void ConnectToDatabase()
        {
            if (createDatabase)
            {
                try
                {
                    sqlConnection = new System.Data.SqlClient.SqlConnection(BuildConnectionString(false));
                    sqlConnection.Open();

                    string filegroup = string.Empty;

                    string location = databaseInfo.Location;
                    string logLocation = databaseInfo.LogLocation;

                    string collate = databaseInfo.Collate;
                    string recoveryMode = databaseInfo.RecoveryMode;

                    // Doubling "]" keeps the name valid inside brackets; for example "A]B" becomes
                    // [A]]B].
                    string quotedDatabaseName = databaseName.Replace("]", "]]");

                    // Data and log clauses are built independently, so either one can appear
                    // without the other.
                    if ((location.Length > 0) || (logLocation.Length > 0))
                    {
                        string dataFileName = databaseName + "_Data";
                        string dataFile = databaseName + "_Data.mdf";
                        string logFileName = databaseName + "_Log";
                        string logFile = databaseName + "_Log.ldf";

                        if ((location.Length > 0) && (location != "{Server default}"))
                        {
                            string dataLocation = string.Empty;
                            dataLocation += "NAME= [" + dataFileName.Replace("]", "]]") + "], ";
                            dataLocation += "SIZE=" + databaseInfo.Size + ", ";
                            // Example: location "D:\Data" and database "X" give
                            // FILENAME='D:\Data\X_Data.mdf'; single quotes are doubled to stay
                            // inside the string literal.
                            dataLocation += "FILENAME='" + System.IO.Path.Combine(location, dataFile).Replace("'", "''") + "'";

                            filegroup += ("\r\n ON (" + dataLocation + ")");
                        }
                        if ((logLocation.Length > 0) && (logLocation != "{Server default}"))
                        {
                            string logFileClause = string.Empty;

                            logFileClause += "NAME= [" + logFileName.Replace("]", "]]") + "], ";
                            logFileClause += "FILENAME='" + System.IO.Path.Combine(logLocation, logFile).Replace("'", "''") + "'";

                            filegroup += ("\r\n LOG ON (" + logFileClause + ")");
                        }
                    }
                    // The collation is appended unless it is empty or equals "(Server default)";
                    // the stored default is a concrete collation name, so that name is emitted.
                    if ((collate.Length > 0) && (collate != "(Server default)"))
                    {
                        filegroup += ("\r\n COLLATE " + collate);
                    }

                    ExecuteSQLCommand(@"CREATE DATABASE [" + quotedDatabaseName + "]" + filegroup);

                    // An empty recovery mode falls back to SIMPLE; the stored default sends FULL.
                    string recoveryModeValue = "SIMPLE";
                    if (recoveryMode.Length > 0)
                        recoveryModeValue = recoveryMode;

                    ExecuteSQLCommand(@"ALTER DATABASE [" + quotedDatabaseName + "]" + @"
 SET RECOVERY " + recoveryModeValue);
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            // Runs in both paths and replaces the field, so the earlier create-time connection is
            // no longer referenced.
            sqlConnection = new System.Data.SqlClient.SqlConnection(BuildConnectionString(true));
            sqlConnection.Open();
        }

        /// <summary>
        /// Creates a single command lazily and rebinds it to the current connection on every
        /// access, because ConnectToDatabase swaps sqlConnection after the create step.
        /// </summary>
        private SqlCommand SqlCommand
        {
            get
            {
                if (sqlCommand == null)
                {
                    sqlCommand = new System.Data.SqlClient.SqlCommand();
                    // CommandTimeout is in seconds, so one batch may run for up to 6000 seconds
                    // before it times out.
                    sqlCommand.CommandTimeout = 6000;
                }
                sqlCommand.Connection = sqlConnection;
                return sqlCommand;
            }
        }

        private void ExecuteSQLCommand(string sql)
        {
            SqlCommand.CommandText = sql;
            SqlCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Throws a plain Exception, not a SqlException, so Execute's rethrow path lets it escape
        /// without any error-handling prompt.
        /// </summary>
        private void ExitIfCancel()
        {
            if (cancelExecution)
            {
                throw new Exception("Execution cancelled");
            }
        }

        #endregion

        /// <summary>
        /// Execute reads the script and the error mode, connects, then runs each batch in order and
        /// reports progress through OnStatus. A SqlException goes to ErrorHandlingProcess: a false
        /// result stops the loop, or throws in console mode, and a true result marks the run as
        /// having errors. Any other exception propagates unchanged.
        /// </summary>
        public void Execute()
        {
            string script = OptionsUpdate.Script;

            this.errorHandling = databaseInfo.TransactionMode;

            OnStatus(new ProgressEventArgs("Execute SQL script", 0));            
            ConnectToDatabase();

            int statementCount = 0;
            int statementTotal = 0;
            bool hasErrors = false;

            // SplitScriptByGo always returns at least one entry, so the zero check below only
            // guards the percentage division.
            SqlStatement[] statements = SplitScriptByGo(script);
            statementTotal = statements.Length;
            if (statementTotal == 0)
            {
                statementTotal = 1;
            }

            foreach (SqlStatement statement in statements)
            {
                ExitIfCancel();
                try
                {
                    statementCount++;
                    // Integer percentage: with 3 batches the reports are 33, 66 and 100.
                    OnStatus(new ProgressEventArgs("Execute SQL script", 100 * statementCount / (statementTotal)));
                    // Empty batches, such as the one produced by an empty script or by two GO
                    // lines in a row, are counted for progress but not sent to the server.
                    if ((statement.Statement != null) && (statement.Statement.Length > 0))
                    {
                        ExecuteSQLCommand(statement.Statement);
                    }
                }
                catch (SqlException e)
                {
                    // In Break mode ErrorHandlingProcess rethrows the exception itself, so control
                    // leaves Execute from inside this catch.
                    if (!ErrorHandlingProcess(e))
                    {
                        string mess = "Execute SQL script canceled";
                        if (OutputHelper.ConsoleMode)
                        {
                            throw new Exception(mess);
                        }
                        else
                        {
                            OnError(new ProgressEventArgs(mess, 0));
                        }
                        break;
                    }
                    else
                    {
                        // Ignored failures and answers to continue both end up here, so the run
                        // finishes and then reports completion with errors.
                        hasErrors = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            if (hasErrors)
            {
                string mess = "Execute SQL script complete with errors";
                if (OutputHelper.ConsoleMode)
                {
                    throw new Exception(mess);
                }
                else
                {
                    OnError(new ProgressEventArgs(mess, 0));
                }
            }
        }

        /// <summary>
        /// Returns true to carry on with the next batch and false to stop. Console mode follows
        /// errorHandlingCLI; otherwise errorHandling applies, where Ignore returns true silently
        /// and any mode other than Break or Ignore asks through a Yes/No message box.
        /// </summary>
        private bool ErrorHandlingProcess(Exception exception)
        {
            if (OutputHelper.ConsoleMode)
            {
                if (errorHandlingCLI == ErrorHandling.Break)
                {
                    throw exception;
                }
                else if (errorHandlingCLI == ErrorHandling.Ignore)
                {
                    OutputHelper.ShowInfo(exception.Message + "\r\nIgnored.");
                }
                else
                {
                    // Waits until the answer is "y" or "n", in either case; any other input,
                    // including an empty line, is read again.
                    OutputHelper.ShowInfo(exception.Message + "\r\nContinue? (y - yes, n - no)");
                    string result = string.Empty;
                    do
                    {
                        result = OutputHelper.ReadLineFromConsole();
                        if (String.Compare(result, "n", true) == 0)
                        {
                            return false;
                        }
                        else if (String.Compare(result, "y", true) == 0)
                        {
                            return true;
                        }
                    } while (true);
                }
            }
            else
            {
                if (errorHandling == ErrorHandling.Break)
                {
                    throw exception;
                }
                else if (errorHandling != ErrorHandling.Ignore)
                {
                    DialogResult result = MessageBox.Show(exception.Message + "\r\nContinue?", OutputHelper.GetPackageName(),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private SqlStatement[] SplitScriptByGo(string script)
        {
            int i = 0;
            int line = 1;
            int scriptLength = script.Length;
            int lastPosStart = 0;
            int lastPos = 0;
            int lastPosEnd = 0;
            int nextLength = 0;
            ArrayList stmts = new ArrayList();

            for (; i < scriptLength; i++)
            {
                if ((i + 1 < scriptLength) && (script.Substring(i, 2) == "\r\n"))
                {
                    lastPos = i;
                    // After a break is recorded, i moves past its characters and the loop's own
                    // increment then advances one further position.
                    i = i + 2;
                    nextLength = 2;
                    line++;
                }
                else if (script.Substring(i, 1) == "\n")
                {
                    lastPos = i;
                    i++;
                    nextLength = 1;
                    line++;
                }
                // The span from the previous break to the current one, with both break characters
                // included, is one line; Trim removes the break characters before the GO test.
                if ((lastPos - lastPosStart) > 0)
                {
                    string substr = script.Substring(lastPosStart, lastPos - lastPosStart + 1);
                    if (substr.ToUpper().Trim() == "GO")
                    {
                        SqlStatement stmt = new SqlStatement();
                        // The batch runs from lastPosEnd up to and including the break before the
                        // GO line; when that break lies before lastPosEnd, Statement stays empty.
                        if (lastPosStart >= lastPosEnd)
                        {
                            stmt.Statement = script.Substring(lastPosEnd, lastPosStart - lastPosEnd + 1);
                        }
                        stmt.Line = line;
                        stmts.Add(stmt);
                        // The next batch starts just after the break that ends the GO line.
                        lastPosEnd = lastPos + nextLength;
                    }
                }
                // Updated on every iteration, so lines without a break leave both markers equal
                // and the span test above fails.
                lastPosStart = lastPos;
            }

            // Handles text after the last break: a final GO with no newline closes a batch, and
            // any other remaining text becomes the last batch.
            if ((scriptLength - 1 - lastPosEnd) > 0)
            {
                string substr = script.Substring(lastPosStart, scriptLength - 1 - lastPosStart + 1);
                if (substr.ToUpper().Trim() == "GO")
                {
                    SqlStatement stmt = new SqlStatement();
                    if (lastPosStart >= lastPosEnd)
                    {
                        stmt.Statement = script.Substring(lastPosEnd, lastPosStart - lastPosEnd + 1);
                    }
                    stmt.Line = line;
                    stmts.Add(stmt);
                    lastPosEnd = lastPos;
                }
                else if ((scriptLength - 1 - lastPosEnd) > 0)
                {
                    // Example: in the script above lastPosEnd is 14, so the remaining "SELECT 2"
                    // (8 characters) becomes the final batch.
                    SqlStatement stmt = new SqlStatement();
                    stmt.Statement = script.Substring(lastPosEnd, scriptLength - lastPosEnd);
                    stmt.Line = line;
                    stmts.Add(stmt);
                    lastPosEnd = lastPos;
                }
            }
            // Covers a script too short for the tail check, such as an empty or one-character
            // script, by returning it whole as one batch.
            if (stmts.Count == 0)
            {
                SqlStatement stmt = new SqlStatement();
                stmt.Statement = script;
                stmt.Line = line;
                stmts.Add(stmt);
            }

            return (SqlStatement[])stmts.ToArray(typeof(SqlStatement));
        }


        /// <summary>
        /// Disposes the command, then closes the connection if it is open and disposes it; neither
        /// is rebuilt afterwards.
        /// </summary>
        public void Dispose()
        {
            if (sqlCommand != null)
            {
                sqlCommand.Dispose();
            }
            if (sqlConnection != null)
            {
                if (sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
            }
        }
    }
}
