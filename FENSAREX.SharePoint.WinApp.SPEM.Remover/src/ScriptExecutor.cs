/*
 * Drops a SQL Server database by name, optionally creating it first, by running a short T-SQL
 * script over a server-level connection. Execute builds the drop script and calls
 * ConnectToDatabase, which issues CREATE DATABASE and ALTER DATABASE first when CreateDatabase is
 * set. It then splits the script at GO lines with SplitScriptByGo and runs each piece through
 * ExecuteSQLCommand on one shared SqlCommand. A SqlException goes to ErrorHandlingProcess, which
 * aborts, ignores or asks, based on the console setting or the DatabaseInfo transaction mode.
 * Connection properties must be set before Execute, and Dispose releases the command and
 * connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    class ScriptExecutor : IDisposable {
        // Fields
        private SqlConnection sqlConnection;
        private SqlCommand sqlCommand;
        /// <summary>
        /// When true, ConnectToDatabase creates the database before the drop script runs; it
        /// defaults to false.
        /// </summary>
        private bool createDatabase;
        /// <summary>
        /// Set by CancelExecution and never reset, so once set, every later Execute throws at its
        /// first statement.
        /// </summary>
        private bool cancelExecution = false;

        private String serverName = "(local)";
        private String databaseName = String.Empty;
        private String userName = String.Empty;
        private String password = String.Empty;
        private Boolean integratedSecurity = true;

        private DatabaseInfo databaseInfo;
        /// <summary>
        /// Copied from DatabaseInfo.TransactionMode at the start of each Execute and used only
        /// outside console mode.
        /// </summary>
        private ErrorHandling errorHandling;
        /// <summary>
        /// Used only in console mode; unless it is assigned, it keeps the enum default, Abort.
        /// </summary>
        private ErrorHandling errorHandlingCLI;

        // Construction
        public ScriptExecutor() {
            databaseInfo = Options.DatabaseInfo;
        }

        // Public properties
        public String ServerName {
            get {
                return serverName;
            }
            set {
                serverName = value;
            }
        }

        public String DatabaseName {
            get {
                return databaseName;
            }
            set {
                databaseName = value;
            }
        }

        public String UserName {
            get {
                return userName;
            }
            set {
                userName = value;
            }
        }

        public String Password {
            get {
                return password;
            }
            set {
                password = value;
            }
        }

        public Boolean IntegratedSecurity {
            get {
                return integratedSecurity;
            }
            set {
                integratedSecurity = value;
            }
        }

        public bool CreateDatabase {
            get {
                return createDatabase;
            }
            set {
                createDatabase = value;
            }
        }

        public ErrorHandling ErrorHandlingCLI {
            get {
                return errorHandlingCLI;
            }
            set {
                errorHandlingCLI = value;
            }
        }

        public DatabaseInfo DatabaseInfo {
            get {
                return databaseInfo;
            }
            set {
                databaseInfo = value;
            }
        }
        // Methods

        public void CancelExecution() {
            // Takes effect only between statements: ExitIfCancel checks it before each one, so a
            // statement already sent to the server runs to its end.
            cancelExecution = true;
        }

        // Virtual methods
        private void OnStatus( ProgressEventArgs e ) {
        }

        private void OnError( ProgressEventArgs e ) {
        }

        // Private methods
        private string BuildConnectionString( bool includeDatabase ) {
            // Example: the default "(local)" server with integrated security gives "Data
            // Source=(local);Integrated security=SSPI;pooling=false". With includeDatabase,
            // ";Initial catalog=<name>" follows the data source.
            string connStr = string.Empty;
            connStr = connStr + "Data Source=" + serverName;
            if ( includeDatabase )
                connStr = connStr + ";Initial catalog=" + databaseName;
            if ( integratedSecurity )
                connStr = connStr + ";Integrated security=SSPI";
            else {
                connStr = connStr + ";user id=" + userName + ";password=" + password;
            }
            // With pooling off, each Close ends the physical connection instead of returning it to
            // a pool.
            connStr = connStr + ";pooling=false";
            return connStr;
        }

        private void ConnectToDatabase() {
            // Creation runs on its own server-level connection, which the finally block closes
            // even when CREATE or ALTER fails. The exception still propagates, so the drop script
            // never runs.
            if ( createDatabase ) {
                try {
                    sqlConnection = new SqlConnection( BuildConnectionString( false ) );
                    sqlConnection.Open();

                    string filespec = string.Empty;
                    string location = databaseInfo.Location;
                    string logLocation = databaseInfo.LogLocation;
                    string collate = databaseInfo.Collate;
                    string recoveryMode = databaseInfo.RecoveryMode;

                    String dataFileName;
                    String dataFilePath;
                    String logFileName;
                    String logFilePath;
                    // Doubling ']' keeps the name valid inside [..] brackets. File paths below use
                    // the raw name and instead double single quotes for the '..' literal.
                    String quotedName = databaseName.Replace( "]", "]]" );

                    // Example: location "D:\Data" and name "Sales" give "ON (NAME= [Sales_Data],
                    // SIZE=<Size>, FILENAME='D:\Data\Sales_Data.mdf')". A blank or "{Server
                    // default}" value omits that clause, leaving the server's choice.
                    if ( location.Length != 0 || logLocation.Length != 0 ) {
                        dataFileName = quotedName + "_Data";
                        dataFilePath = databaseName + "_Data.mdf";
                        logFileName = quotedName + "_Log";
                        logFilePath = databaseName + "_Log.ldf";
                        if ( location.Length != 0 && location != "{Server default}" ) {
                            String file = string.Empty;
                            file = file + "NAME= [" + dataFileName + "], ";
                            file = file + "SIZE=" + databaseInfo.Size + ", ";
                            file = file + "FILENAME='" + Path.Combine( location, dataFilePath ).Replace( "'", "''" ) + "'";
                            filespec = filespec + "\r\n ON (" + file + ")";
                        }

                        if ( logLocation.Length != 0 && logLocation != "{Server default}" ) {
                            string log = string.Empty;
                            log = log + "NAME= [" + logFileName + "], ";
                            log = log + "FILENAME='" + Path.Combine( logLocation, logFilePath ).Replace( "'", "''" ) + "'";
                            filespec = filespec + "\r\n LOG ON (" + log + ")";
                        }
                    }
                    // The collation is appended unquoted, so it must be a bare collation name;
                    // "(Server default)" skips it.
                    if ( collate.Length != 0 && collate != "(Server default)" )
                        filespec = filespec + "\r\n COLLATE " + collate;

                    ExecuteSQLCommand( "CREATE DATABASE [" + quotedName + "]" + filespec );

                    // An empty RecoveryMode falls back to SIMPLE; any other text is placed after
                    // SET RECOVERY as is.
                    String recMode = "SIMPLE";
                    if ( recoveryMode.Length != 0 ) {
                        recMode = recoveryMode;
                    }
                    ExecuteSQLCommand( "ALTER DATABASE [" + quotedName + "]\r\n SET RECOVERY " + recMode );
                } finally {
                    sqlConnection.Close();
                }
            }
            // This connection also omits the catalog, so statements run at server level. That
            // matters because the drop script switches to master and drops the named database.
            sqlConnection = new SqlConnection( BuildConnectionString( false ) );
            sqlConnection.Open();
        }

        /// <summary>
        /// Created once with a 6000-second timeout. The connection is reassigned on every access
        /// because ConnectToDatabase replaces sqlConnection after the creation step.
        /// </summary>
        private SqlCommand SqlCommand {
            get {
                if ( sqlCommand == null ) {
                    sqlCommand = new SqlCommand();
                    sqlCommand.CommandTimeout = 6000;
                }
                sqlCommand.Connection = sqlConnection;
                return sqlCommand;
            }
        }

        private void ExecuteSQLCommand( string sql ) {
            SqlCommand.CommandText = sql;
            SqlCommand.ExecuteNonQuery();
        }

        private void ExitIfCancel() {
            if ( cancelExecution )
                throw new Exception( "Execution cancelled" );
        }

        public void Execute() {
            // GO is not T-SQL, so the script is later split at GO lines into "USE [master]" and
            // the IF EXISTS … DROP batch. The name is escaped twice: single quotes are doubled
            // inside the N'..' literal and ']' is doubled inside the brackets.
            string dropDB = "USE [master]\nGO\n" +
                            "IF  EXISTS (SELECT name FROM sys.databases WHERE name = N'" + DatabaseName.Replace( "'", "''" ) + "')\n" +
                            "DROP DATABASE [" + DatabaseName.Replace( "]", "]]" ) + "]";
            errorHandling = databaseInfo.TransactionMode;

            OnStatus( new ProgressEventArgs( "Execute SQL script", 0 ) );

            ConnectToDatabase();

            int count = 0;
            int total = 0;
            bool existErrors = false;

            SqlStatement[] statements = SplitScriptByGo( dropDB );

            total = statements.Length;
            // Keeps the percentage division from dividing by zero; SplitScriptByGo returns at
            // least one item anyway.
            if ( total == 0 )
                total = 1;

            foreach ( SqlStatement ss in statements ) {
                ExitIfCancel();
                try {
                    count++;
                    // Progress is reported before the statement runs. With two statements it reads
                    // 50, then 100.
                    OnStatus( new ProgressEventArgs( "Execute SQL script", ( 100 * count ) / total ) );

                    if ( ss.Statement != null && ss.Statement.Length > 0 )
                        ExecuteSQLCommand( ss.Statement );
                } catch ( SqlException sqlException ) {
                    // True means the error was ignored or the user chose to continue: the loop
                    // goes on and the run ends with the "complete with errors" report. False stops
                    // the remaining statements. An Abort setting makes ErrorHandlingProcess throw,
                    // so the SqlException leaves Execute.
                    if ( ErrorHandlingProcess( sqlException ) ) {
                        existErrors = true;
                    } else {
                        string message = "Execute SQL script canceled";
                        if ( OutputHelper.ConsoleMode )
                            throw new Exception( message );
                        else
                            OnError( new ProgressEventArgs( message, 0 ) );
                        break;
                    }
                } catch ( Exception ) {
                    // Non-SQL exceptions, including the cancellation from ExitIfCancel, pass
                    // straight to the caller.
                    throw;
                }
            }
            if ( existErrors ) {
                string message = "Execute SQL script complete with errors";
                if ( OutputHelper.ConsoleMode )
                    throw new Exception( message );
                else
                    OnError( new ProgressEventArgs( message, 0 ) );
            }
        }

        /// <summary>
        /// Returns whether execution may continue. Console mode reads errorHandlingCLI, and any
        /// value other than Abort or Ignore prompts on the console. The windowed mode reads
        /// errorHandling, and any value other than Abort or Ignore shows a Yes/No dialog.
        /// </summary>
        private Boolean ErrorHandlingProcess( Exception exception ) {
            if ( OutputHelper.ConsoleMode ) {
                if ( errorHandlingCLI == ErrorHandling.Abort ) {
                    throw exception;
                } else if ( errorHandlingCLI == ErrorHandling.Ignore ) {
                    OutputHelper.ShowInfo( exception.Message + "\r\nIgnored." );
                } else {
                    OutputHelper.ShowInfo( exception.Message + "\r\nContinue? (y - yes, n - no)" );
                    String buffer = String.Empty;
                    do {
                        buffer = OutputHelper.ReadLineFromConsole();
                        // Keeps reading until the answer is "y" or "n", case-insensitive; any
                        // other input repeats the read without a new prompt.
                        if ( String.Compare( buffer, "n", true ) == 0 ) {
                            return false;
                        }
                    } while ( String.Compare( buffer, "y", true ) != 0 );
                    return true;
                }
            } else {
                if ( errorHandling == ErrorHandling.Abort ) {
                    throw exception;
                } else if ( errorHandling != ErrorHandling.Ignore ) {
                    DialogResult dialogResult = MessageBox.Show( exception.Message + "\r\nContinue?", OutputHelper.GetPackageName(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
                    if ( dialogResult == DialogResult.No ) {
                        return false;
                    }
                }
            }
            return true;
        }

        private SqlStatement[] SplitScriptByGo( string script ) {
            int matchStart = 0;
            int lineNumber = 1;
            int scriptLength = script.Length;
            int matchRowStart = 0;
            int matchRowEnd = 0;
            int prevStringStart = 0;
            int rowSkip = 0;
            ArrayList statements = new ArrayList();

            for ( ; matchStart < scriptLength; matchStart++ ) {
                // On "\r\n" the row end is at '\r', and the skip of 2 moves the next statement's
                // start past both characters. A lone "\n" skips 1.
                if ( ( matchStart + 1 < scriptLength ) && ( script.Substring( matchStart, 2 ) == "\r\n" ) ) {
                    matchRowEnd = matchStart;
                    matchStart += 2;
                    rowSkip = 2;
                    lineNumber++;
                } else
                    if ( script.Substring( matchStart, 1 ) == "\n" ) {
                        matchRowEnd = matchStart;
                        matchStart++;
                        rowSkip = 1;
                        lineNumber++;
                    }
                if ( matchRowEnd - matchRowStart > 0 ) {
                    string buf = script.Substring( matchRowStart, ( matchRowEnd - matchRowStart + 1 ) );
                    // The line slice includes its bounding newline characters, so Trim removes
                    // them before the comparison with "GO".
                    if ( buf.ToUpper().Trim() == "GO" ) {
                        SqlStatement item = new SqlStatement();
                        if ( matchRowStart >= prevStringStart )
                            item.Statement = script.Substring( prevStringStart, ( matchRowStart - prevStringStart + 1 ) );
                        // lineNumber has already been advanced past the GO line, so Line holds the
                        // number of the line that follows it.
                        item.Line = lineNumber;
                        statements.Add( item );
                        prevStringStart = matchRowEnd + rowSkip;
                    }
                }
                matchRowStart = matchRowEnd;
            }
            // Handles the text after the last newline. A final GO line without a newline closes
            // the pending statement; otherwise the remaining text from prevStringStart is kept as
            // the last statement.
            if ( ( scriptLength - 1 - prevStringStart ) > 0 ) {
                string buf = script.Substring( matchRowStart, ( ( scriptLength - 1 ) - matchRowStart + 1 ) );
                if ( buf.ToUpper().Trim() == "GO" ) {
                    SqlStatement item = new SqlStatement();
                    if ( matchRowStart >= prevStringStart )
                        item.Statement = script.Substring( prevStringStart, ( matchRowStart - prevStringStart + 1 ) );
                    item.Line = lineNumber;
                    statements.Add( item );
                    prevStringStart = matchRowEnd;
                } else if ( ( scriptLength - 1 - prevStringStart ) > 0 ) {
                    SqlStatement item = new SqlStatement();
                    item.Statement = script.Substring( prevStringStart, ( scriptLength - prevStringStart ) );
                    item.Line = lineNumber;
                    statements.Add( item );
                    prevStringStart = matchRowEnd;
                }
            }
            // A script of one character or less yields nothing above; the whole script is then
            // returned as a single statement.
            if ( statements.Count == 0 ) {
                SqlStatement item = new SqlStatement();
                item.Statement = script;
                item.Line = lineNumber;
                statements.Add( item );
            }
            return ( SqlStatement[] ) statements.ToArray( typeof ( SqlStatement ) );
        }

        /// <summary>
        /// Disposes the command before the connection and closes the connection first when it is
        /// still open.
        /// </summary>
        public void Dispose() {
            if ( sqlCommand != null )
                sqlCommand.Dispose();
            if ( sqlConnection != null ) {
                if ( sqlConnection.State == ConnectionState.Open )
                    sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Line records the script line after a GO separator; Execute uses only Statement.
        /// </summary>
        private class SqlStatement {
            public int Line;
            public string Statement = string.Empty;
        }

    }
}
