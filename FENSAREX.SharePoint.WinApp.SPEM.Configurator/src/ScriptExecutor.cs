/*
 * Runs the SQL script from Options.Script against SQL Server, and can first create the target
 * database. Execute calls ConnectToDatabase, which may send CREATE DATABASE and ALTER DATABASE
 * over a server-level connection and then opens a connection to the named database. Execute then
 * cuts the script at lines that read GO and runs each piece through one shared SqlCommand. A
 * SqlException from a piece goes to ErrorHandlingProcess, which throws, skips the piece or asks
 * whether to go on. CancelExecution sets a flag that is checked before each piece.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using FENSAREX.SharePoint.WinApp.SPEM.Remover;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    class ScriptExecutor : IDisposable
    {
        /// <summary>
        /// One batch cut from the script. Statement starts empty so Execute can test its length.
        /// For a batch ended by GO, Line holds the 1-based number of the line after that GO.
        /// </summary>
        class SqlStatement
        {
            public int Line;
            public string Statement = string.Empty;
        }

        string serverName = "(local)";
        /// <summary>
        /// Taken from Options.DatabaseInfo in the constructor. It supplies the file locations,
        /// size, collation and recovery mode, and the TransactionMode that Execute uses as the
        /// window-mode error rule.
        /// </summary>
        private DatabaseInfo databaseInfo = null;
        private string databaseName = string.Empty;
        SqlConnection sqlConnection;
        SqlCommand sqlCommand;
        private bool createDatabase;
        string userName = string.Empty;
        string password = string.Empty;
        bool integratedSecurity = true;
        /// <summary>
        /// Only CancelExecution sets it, and nothing here clears it, so after a cancel every later
        /// Execute throws before its first statement.
        /// </summary>
        private bool cancelExecution;
        private ErrorHandling errorHandling; // UI mode
        private ErrorHandling errorHandlingCLI; // console mode

        public ScriptExecutor()
        {
            this.databaseInfo = Options.DatabaseInfo;
        }

        #region public properties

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
            get { return errorHandlingCLI; }
            set { errorHandlingCLI = value; }
        }

        public DatabaseInfo DatabaseInfo
        {
            get { return this.databaseInfo; }
            set { this.databaseInfo = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Only raises the flag. A running Execute sees it at the next statement boundary, so a
        /// statement that is already running is not interrupted.
        /// </summary>
        public void CancelExecution()
        {
            cancelExecution = true;
        }

        #endregion

        #region private methods

        void OnStatus(ProgressEventArgs e)
        {
        }

        void OnError(ProgressEventArgs e)
        {
        }

        /// <summary>
        /// With includeDatabase false the string leaves out Initial catalog, so the connection can
        /// open while the database does not exist yet. Example: server "(local)", database "Sales"
        /// and integrated security give "Data Source=(local);Initial catalog=Sales;Integrated
        /// security=SSPI;pooling=false".
        /// </summary>
        private string BuildConnectionString(bool includeDatabase)
        {
            string connectionString = string.Empty;

            connectionString += "Data Source=" + serverName;

            if (includeDatabase)
            {
                connectionString += ";Initial catalog=" + databaseName;
            }

            if (integratedSecurity)
            {
                connectionString += ";Integrated security=SSPI";
            }
            else
            {
                connectionString += ";user id=" + userName + ";password=" + password;
            }

            // With pooling turned off, Close releases the physical connection instead of returning
            // it to a pool.
            connectionString += ";pooling=false";

            return connectionString;
        }

        /// <summary>
        /// Leaves sqlConnection open on the target database. The server-level connection used for
        /// creation is closed in the finally block even if CREATE or ALTER fails, and in that case
        /// the failure propagates before the second connection opens.
        /// </summary>
        private void ConnectToDatabase()
        {
            if (createDatabase)
            {
                try
                {
                    sqlConnection = new SqlConnection(BuildConnectionString(false));
                    sqlConnection.Open();

                    string clause = string.Empty;
                    string location = this.databaseInfo.Location;
                    string logLocation = this.databaseInfo.LogLocation;
                    string collate = this.databaseInfo.Collate;
                    string recoveryMode = this.databaseInfo.RecoveryMode;
                    // Doubling ] escapes the name inside the [ ] delimiters. The file paths below
                    // double ' instead, because they sit in string literals.
                    string quotedDatabaseName = databaseName.Replace("]", "]]");

                    if (location.Length != 0 || logLocation.Length != 0)
                    {
                        string dataName = databaseName + "_Data";
                        string dataFile = databaseName + "_Data.mdf";
                        string logName = databaseName + "_Log";
                        string logFile = databaseName + "_Log.ldf";
                        // An empty location or the text "{Server default}" leaves out the ON
                        // clause. Example: database "Sales" and location D:\Data give ON (NAME=
                        // [Sales_Data], SIZE=<Size>, FILENAME='D:\Data\Sales_Data.mdf').
                        if (location.Length != 0 && location != "{Server default}")
                        {
                            string clauseData = string.Empty;
                            clauseData = clauseData + "NAME= [" + dataName.Replace("]", "]]") + "], ";
                            clauseData = clauseData + "SIZE=" + this.databaseInfo.Size + ", ";
                            clauseData = clauseData + "FILENAME='" + Path.Combine(location, dataFile).Replace("'", "''") + "'";
                            clause += "\r\n ON (" + clauseData + ")";
                        }
                        // Same rule for the log file; no SIZE is given for it.
                        if (logLocation.Length != 0 && logLocation != "{Server default}")
                        {
                            string clauseLog = string.Empty;
                            clauseLog = clauseLog + "NAME= [" + logName.Replace("]", "]]") + "], ";
                            clauseLog = clauseLog + "FILENAME='" + Path.Combine(logLocation, logFile).Replace("'", "''") + "'";
                            clause += "\r\n LOG ON (" + clauseLog + ")";
                        }
                    }

                    if (collate.Length != 0 && collate != "(Server default)")
                    {
                        clause += "\r\n COLLATE " + collate;
                    }
                    ExecuteSQLCommand(@"CREATE DATABASE [" + quotedDatabaseName + "]" + clause);

                    string recoveryModeSql = "SIMPLE"; // default mode, when UI selector is not set
                    // Any non-empty RecoveryMode text is placed after SET RECOVERY unchanged.
                    if (recoveryMode.Length != 0)
                    {
                        recoveryModeSql = recoveryMode;
                    }
                    ExecuteSQLCommand(@"ALTER DATABASE [" + quotedDatabaseName + "]\r\n SET RECOVERY " + recoveryModeSql);
                }
                finally
                {
                    sqlConnection.Close();
                }
            }

            sqlConnection = new SqlConnection(BuildConnectionString(true));
            sqlConnection.Open();
        }

        /// <summary>
        /// Creates the command once with a 6000-second timeout. It rebinds Connection on every
        /// access because ConnectToDatabase replaces sqlConnection after creating the database.
        /// </summary>
        SqlCommand SqlCommand
        {
            get
            {
                if (sqlCommand == null)
                {
                    sqlCommand = new SqlCommand();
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
        /// Execute calls this outside its try block, so the exception always ends the run and never
        /// reaches ErrorHandlingProcess.
        /// </summary>
        private void ExitIfCancel()
        {
            if (cancelExecution)
            {
                throw new Exception("Execution cancelled");
            }
        }

        #endregion

        #region execute scripts

        /// <summary>
        /// Runs each non-empty piece in order. If ErrorHandlingProcess returns true, the piece is
        /// skipped and the error is remembered. If it returns false, the run stops: in console mode
        /// it throws, otherwise it reports through OnError and breaks. Any other exception
        /// propagates.
        /// </summary>
        public void Execute()
        {
            string script = Options.Script;
            // define configdb execution mode
            errorHandling = this.databaseInfo.TransactionMode;

            OnStatus(new ProgressEventArgs("Execute SQL script", 0));

            ConnectToDatabase();
            int statementCount = 0;
            int statementTotal = 0;
            bool errorsFound = false;

            SqlStatement[] statements = SplitScriptByGo(script);
            statementTotal = statements.Length;

            if (statementTotal == 0)
            {
                statementTotal = 1;
            }

            foreach (SqlStatement item in statements)
            {
                ExitIfCancel();

                try
                {
                    statementCount++;
                    // Integer math: with 3 pieces the progress reads 33, 66, 100.
                    OnStatus(new ProgressEventArgs("Execute SQL script", 100 * statementCount / statementTotal));
                    if ((!(item.Statement == null)) && (item.Statement.Length > 0))
                    {
                        ExecuteSQLCommand(item.Statement);
                    }
                }
                catch (SqlException ex)
                {
                    // In Abort mode ErrorHandlingProcess rethrows the SqlException itself, which
                    // leaves Execute without reaching the summary below.
                    if (!ErrorHandlingProcess(ex))
                    {
                        // progress exit when abort
                        string warning = "Execute SQL script canceled";
                        if (OutputHelper.ConsoleMode)
                        {
                            throw new Exception(warning);
                        }
                        else
                        {
                            OnError(new ProgressEventArgs(warning, 0));
                        }
                        break;
                    }
                    else
                    {
                        errorsFound = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            if (errorsFound)
            {
                // report with errors
                string warning = "Execute SQL script complete with errors";
                if (OutputHelper.ConsoleMode)
                {
                    throw new Exception(warning);
                }
                else
                {
                    OnError(new ProgressEventArgs(warning, 0));
                }
            }
        }

		/// <summary>
		/// Returns true to skip the failed piece and false to stop. Console mode reads
		/// errorHandlingCLI; window mode reads errorHandling. Abort rethrows, and Ignore continues
		/// (with a console note in console mode). Any other value asks the user.
		/// </summary>
		private bool ErrorHandlingProcess(Exception exception) 
		{
			// CLI process
			if (OutputHelper.ConsoleMode)
			{
				if (errorHandlingCLI == ErrorHandling.Abort)
				{
					throw exception;
				}
				else
				{
					if (this.errorHandlingCLI == ErrorHandling.Ignore)
					{
						OutputHelper.ShowInfo(exception.Message + "\r\nIgnored.");
					}
					else
					{
						// continue?
						OutputHelper.ShowInfo(exception.Message + "\r\nContinue? (y - yes, n - no)");
						string resp = string.Empty;
						// Loops until the answer is y or n, ignoring case. Other input is read
						// again without printing the prompt again.
						while (true)
						{
							resp = OutputHelper.ReadLineFromConsole();
							if (string.Compare(resp, "n", true) == 0)
							{
								return false;
							}
							if (string.Compare(resp, "y", true) == 0)
							{
								return true;
							}
						}
					}
				}
			}
			// UI process
			else
			{
				// no handling - throw exception
				if (errorHandling == ErrorHandling.Abort)
				{
					throw exception;
				}
					// user response required - continue?
				else if (errorHandling != ErrorHandling.Ignore)
				{
					DialogResult response = MessageBox.Show(exception.Message + "\r\nContinue?",
						OutputHelper.GetPackageName(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (response == DialogResult.No)
					{
						return false;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// Splits at lines whose trimmed, upper-cased text is GO, with \r\n or \n endings. Each row
        /// spans two line-break positions, breaks included, and Trim strips them. A batch runs from
        /// prevStringStart to the start of the break before the GO line, so GO itself is dropped.
        /// Example: "A\r\nGO\r\nXY" gives "A\r" and then "XY".
        /// </summary>
        private SqlStatement[] SplitScriptByGo(string script)
        {
            int matchStart = 0;
            int currentLineNumber = 1;
            int scriptLength = script.Length;
            int matchRowStart = 0;
            int matchRowEnd = 0;
            int prevStringStart = 0;
            int rowSkip = 0;
            ArrayList retList = new ArrayList();

            for (; matchStart < scriptLength; matchStart++)
            {
                if (matchStart + 1 < scriptLength && script.Substring(matchStart, 2) == "\r\n")
                {
                    matchRowEnd = matchStart;
                    matchStart += 2;
                    rowSkip = 2;
                    currentLineNumber++;
                }
                else if (script.Substring(matchStart, 1) == "\n")
                {
                    matchRowEnd = matchStart;
                    matchStart++;
                    rowSkip = 1;
                    currentLineNumber++;
                }

                if (matchRowEnd - matchRowStart > 0)
                {
                    string strCurrentCommandRow = script.Substring(matchRowStart, matchRowEnd - matchRowStart + 1);
                    if (strCurrentCommandRow.ToUpper().Trim() == "GO")
                    {
                        SqlStatement ss = new SqlStatement();
                        ss.Line = currentLineNumber;
                        if (matchRowStart >= prevStringStart)
                        {
                            ss.Statement = script.Substring(prevStringStart, matchRowStart - prevStringStart + 1);
                        }
                        retList.Add(ss);
                        prevStringStart = matchRowEnd + rowSkip;
                    }
                }
                matchRowStart = matchRowEnd;
            }

            // Checks the text after the last line break. A final GO with no newline ends the last
            // batch. Otherwise the rest becomes a batch when at least two characters remain after
            // prevStringStart.
            if (scriptLength - 1 - prevStringStart > 0)
            {
                string strCurrentCommandRow = script.Substring(matchRowStart, scriptLength - 1 - matchRowStart + 1);
                if (strCurrentCommandRow.ToUpper().Trim() == "GO")
                {
                    SqlStatement ss = new SqlStatement();
                    ss.Line = currentLineNumber;
                    if (matchRowStart >= prevStringStart)
                    {
                        ss.Statement = script.Substring(prevStringStart, matchRowStart - prevStringStart + 1);
                    }
                    retList.Add(ss);
                    prevStringStart = matchRowEnd;
                }
                else if (scriptLength - 1 - prevStringStart > 0)
                {
                    SqlStatement ss = new SqlStatement();
                    ss.Line = currentLineNumber;
                    ss.Statement = script.Substring(prevStringStart, scriptLength - prevStringStart);
                    retList.Add(ss);
                    prevStringStart = matchRowEnd;
                }
            }
            // When nothing was collected, for example an empty or one-character script, the whole
            // script becomes the only batch. Execute skips it when it is empty.
            if (retList.Count == 0)
            {
                SqlStatement ss = new SqlStatement();
                ss.Line = currentLineNumber;
                ss.Statement = script;
                retList.Add(ss);
            }
            return (SqlStatement[])retList.ToArray(typeof(SqlStatement));
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Checks both fields for null before disposing them, so a run that never connected is
        /// handled. The connection is closed first only if it is still open.
        /// </summary>
        public void Dispose()
        {
            if (sqlCommand != null)
            {
                sqlCommand.Dispose();
            }
            if (sqlConnection != null)
            {
                if (sqlConnection.State == ConnectionState.Open )
                {
                    sqlConnection.Close();
                }
                sqlConnection.Dispose();
            }
        }

        #endregion

    }
}
