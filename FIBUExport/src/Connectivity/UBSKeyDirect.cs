/*
 * Connector that downloads bank data by running external executables stored in a Connectivity
 * subfolder next to the assembly. initialize checks the SHA-1 hashes of those binaries, writes a
 * temporary communication config file, and stores the encrypted credentials and password. receive
 * decrypts the user file to a temp file, runs FixReceive.exe on it, maps the exit code to a Result
 * and deletes the temp file. CreateEncryptedCredentials runs FiXConfigUser.exe to build the user
 * file from a key file and encrypts its bytes into CryptoData. Process output collects in logData
 * and is forwarded through LogEventReceived.
 */
using FIBUExport.Common;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Resources;
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Reflection;

namespace FIBUExport.Connectivity
{
    public class UBSKeyDirect : IConnector
    {
        private Result lastResult;
        /// <summary>
        /// Set once by the static constructor and shared by all instances.
        /// </summary>
        private static string fixProgramPath;
        private bool init;
        /// <summary>
        /// In seconds; it is multiplied by 1000 for WaitForExit, so each external run may take up
        /// to 120 s.
        /// </summary>
        private const int timeout = 120;
        /// <summary>
        /// Holds the running receive process, so Abort on another thread can kill it; it is null
        /// when no receive is running.
        /// </summary>
        private Process process;
        /// <summary>
        /// Temp file written by getCommConfigFile. Each initialize replaces it and deletes the
        /// previous one.
        /// </summary>
        private string commConfigFileName;
        private CryptoData encryptedCredentials;
        private string password;

        private const string certFile = "UbsAuth.pem";

        private string logPath;
        private string logFileName;
        private LogLevel logLevel = LogLevel.Functions;
        /// <summary>
        /// Stdout lines of the external runs. It is cleared at the start of each receive and
        /// exposed through LastMessage.
        /// </summary>
        private StringBuilder logData = new StringBuilder();
        private string server = "keydirect.ubs.com";
        private int serverPort = 7005;

        public delegate void LogEventHandler(Object sender, LogEventArgs e);

        /// <summary>
        /// EscapedCodeBase is turned into a file path through Uri.LocalPath, so escaped characters
        /// such as spaces become plain again before the folder name is taken.
        /// </summary>
        static UBSKeyDirect()
        {
            fixProgramPath = Path.Combine(
                Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().EscapedCodeBase).LocalPath),
                "Connectivity\\UBSKeyDirect\\");
        }

        public UBSKeyDirect()
        {
        }

        /// <summary>
        /// The hash checks run first, so a changed binary throws before any state changes. The log
        /// handler is attached only once, even when initialize runs again.
        /// </summary>
        public void initialize(CryptoData encryptedCredentials, string password, string logPath, bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword, SerializableDictionary<string, string> parameters)
        {
            Util.checkHash(Path.Combine(fixProgramPath, "UbsUtil.dll"), "D5A4BCF2921E96EBB0F11573D4AD4CFC2BC5ED8E");
            Util.checkHash(Path.Combine(fixProgramPath, "UbsXc.dll"), "61F06136F516BA91CED0BECBDA11DA8227B31DBF");
            Util.checkHash(Path.Combine(fixProgramPath, "FiXConfigUser.exe"), "318DE3750832F0F2F0AA54978F834BFFFB4C0751");
            Util.checkHash(Path.Combine(fixProgramPath, "FixReceive.exe"), "876523A5B7CCEB8CE6C054E2B88BB53C6E15FD65");

            // The old name is kept so the previous temp file can be deleted after the new one
            // exists. On the first call it is null, File.Exists returns false, and nothing is
            // deleted.
            string previousCommConfigFileName = commConfigFileName;
            commConfigFileName = getCommConfigFile(useProxy, proxyAddress, proxyPort, proxyUser, proxyPassword, logPath);
            tryDeleteFile(previousCommConfigFileName);
            this.encryptedCredentials = encryptedCredentials;
            this.password = password;
            this.logPath = logPath;

            if (logPath != null)
            {
                // One log file per day under UBS_XC, named FiX_log_ followed by today's date
                // formatted as yyyyMMdd; the folder is created if it is missing.
                logFileName = Path.Combine(logPath, string.Format("UBS_XC\\FiX_log_{0:yyyyMMdd}.txt", DateTime.Today));
                if (!Directory.Exists(Path.GetDirectoryName(logFileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFileName));
                }
            }

            if(LogEventReceived == null)
            {
                LogEventReceived += new LogEventHandler(logEventReceived);
            }

            init = true;
        }

        public bool Init
        {
            get
            {
                return init;
            }
        }

        public void checkInit()
        {
            if (!init)
            {
                throw new Exception("Instance hasn't been initialized. Call Initialize() first!");
            }
        }

        public void checkConnection()
        {
            if (!SafeNativeMethods.HasActiveConnection())
            {
                throw new Exception(Resource.GetString("S852"));
            }
        }

        /// <summary>
        /// Used after a failed receive. It starts a TCP connect to the configured server and port,
        /// waits at most 3000 ms for it to complete, and throws a resource message naming host:port
        /// if it has not. The socket is closed on every path.
        /// </summary>
        public void checkSocketConnection()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            try
            {
                bool connected = socket.BeginConnect(server, serverPort, null, null).AsyncWaitHandle.WaitOne(3000, true);
                if (!connected)
                {
                    string serverPortTxt = string.Format("{0}:{1}", server, serverPort);
                    throw new Exception(string.Format(Resource.GetString("S854"), serverPortTxt));
                }
            }
            finally
            {
                socket.Close();
            }
        }

        /// <summary>
        /// Runs receive on a new thread and returns at once. Exceptions are not thrown to the
        /// caller: they set lastResult to ERROR and are reported through LogEventReceived.
        /// OnDataReceived fires only when the process reached an exit code.
        /// </summary>
        public void beginReceive(UBSFunction function, string targetFileName)
        {
            checkInit();
            new Thread(() =>
            {
                try
                {
                    receive(function, targetFileName);
                }
                catch (Exception ex)
                {
                    lastResult = Result.ERROR;
                    OnRaiseLogEvent(new LogEventArgs(ex.Message));
                }
            }).Start();            
        }


        public Result receive(UBSFunction function, string targetFileName)
        {
            checkInit();

            // The lock serializes concurrent calls on this instance, because they share process,
            // logData and lastResult.
            lock (this)
            {
                logData.Length = 0;

                OnRaiseLogEvent(new LogEventArgs("Starting external application..."));

                // The decrypted credentials are written to a temp file before the try block. The
                // finally deletes that file on every path that follows.
                string decryptedUserFileName = getDecryptedUserFile(encryptedCredentials, password);
                process = null;
                Process proc = null;

                try
                {                   
                    // An old target file is removed so that stale data from an earlier run cannot
                    // be mistaken for new data.
                    if (File.Exists(targetFileName))
                    {
                        File.Delete(targetFileName);
                    }

                    string fixReceiveApp = Path.Combine(fixProgramPath, "FixReceive.exe");
                    if (!File.Exists(fixReceiveApp))
                    {
                        lastResult = Result.ERROR;
                        throw new Exception(string.Format("External Application {0} not found!", fixReceiveApp));
                    }

                    proc = new Process();
                    process = proc;
                    ProcessStartInfo pInfo = new ProcessStartInfo(fixReceiveApp);

                    pInfo.Arguments = getReceiveArguments(function, decryptedUserFileName, targetFileName, commConfigFileName, false);
                    pInfo.WorkingDirectory = fixProgramPath;
                    pInfo.CreateNoWindow = true;

                    pInfo.UseShellExecute = false;
                    // Stdout is redirected and read asynchronously, and each line goes to
                    // process_OutputDataReceived.
                    pInfo.RedirectStandardOutput = true;

                    proc.StartInfo = pInfo;
                    proc.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                    proc.Start();
                    proc.BeginOutputReadLine();
                    // On timeout the process is killed and an exception is thrown; the finally
                    // still deletes the credentials file.
                    if (!proc.WaitForExit(timeout * 1000))
                    {
                        proc.Kill();
                        process = null;
                        lastResult = Result.ERROR;
                        throw new Exception("External process has timed out");
                    }

                    // Exit code 0 means success and 2 means no data; 1 and every other code mean
                    // error.
                    switch (proc.ExitCode)
                    {
                        case 0:
                            lastResult = Result.SUCCESS;
                            break;
                        case 1:
                            lastResult = Result.ERROR;
                            break;
                        case 2:
                            lastResult = Result.NO_DATA;
                            break;
                        default:
                            lastResult = Result.ERROR;
                            break;
                    }

                    // Raised before the connectivity check, so listeners are notified even if that
                    // check then throws.
                    OnDataReceivedEvent();

                    if (lastResult.Equals(Result.ERROR))
                    {
                        // If the server cannot be reached, the ERROR result is replaced by an
                        // exception with a specific message; if it can be reached, ERROR is
                        // returned.
                        checkSocketConnection();
                    }                    

                    return lastResult;
                }
                finally
                {
                    // The process is killed here only if it is still running after an exception.
                    // Kill errors are ignored because the process may exit between the check and
                    // the call.
                    if (proc != null)
                    {
                        if (!proc.HasExited)
                        {
                            try
                            {
                                proc.Kill();
                            }
                            catch { }
                        }
                        process = null;
                    }

                    // Delete temp. credentials file
                    tryDeleteFile(decryptedUserFileName);
                }
            }
        }

        /// <summary>
        /// Without a prior initialize, it runs initialize with null values, so the hashes are still
        /// checked and a config file exists. The user file is written to a fresh temp file that the
        /// finally deletes whatever the outcome.
        /// </summary>
        public Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData cd, String plainUserPwd, SerializableDictionary<string, string> parameters)
        {
            if (!init)
            {
                initialize(null, null, null, false, null, 0, null, null, null);
            }

            // Create a temporary file for unencrypted userFile
            string temporaryUserFile = Path.GetTempFileName();

            Process proc = null;
            try
            {
                string fixConfigApp = Path.Combine(fixProgramPath, "FiXConfigUser.exe");
                if (!File.Exists(fixConfigApp))
                {
                    lastResult = Result.ERROR;
                    throw new Exception(string.Format("External Application {0} not found!", fixConfigApp));
                }
                else
                {
                    proc = new Process();
                    ProcessStartInfo pInfo = new ProcessStartInfo(fixConfigApp);

                    // The key file password goes through quoteArgument, while the key file path is
                    // only wrapped in quotes.
                    pInfo.Arguments = string.Format("-keyfile \"{0}\" -pw {1} -userfile \"{2}\"",
                        cd.KeyFile,
                        quoteArgument(cd.KeyFilePwd),
                        temporaryUserFile);
                    pInfo.WorkingDirectory = fixProgramPath;
                    pInfo.CreateNoWindow = true;

                    pInfo.UseShellExecute = false;
                    pInfo.RedirectStandardOutput = true;

                    proc.StartInfo = pInfo;
                    proc.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                    proc.Start();
                    proc.BeginOutputReadLine();

                    if (!proc.WaitForExit(timeout * 1000))
                    {
                        proc.Kill();
                        // Set to null so the finally block skips the kill check for this process.
                        proc = null;
                        lastResult = Result.ERROR;
                        throw new Exception("External process has timed out");
                    }

                    if (proc.ExitCode == 0)
                    {
                        lastResult = Result.SUCCESS;
                    }
                    else
                    {
                        lastResult = Result.ERROR;
                    }

                    // The user file's bytes are encrypted into encryptedCredentials with
                    // plainUserPwd only when the exit code is 0.
                    if (lastResult.Equals(Result.SUCCESS))
                    {
                        serialize(encryptedCredentials, temporaryUserFile, plainUserPwd);
                    }

                    return lastResult;
                }
            }
            finally
            {
                if (proc != null)
                {
                    if (!proc.HasExited)
                    {
                        try
                        {
                            proc.Kill();
                        }
                        catch { }
                    }
                    proc = null;
                }
                

                // Delete unencrypted temporary file
                tryDeleteFile(temporaryUserFile);
            }
        }

        /// <summary>
        /// Quotes a value for the Windows command-line rules. Backslashes before a quote are
        /// doubled and the quote is escaped, and trailing backslashes are doubled so they do not
        /// escape the closing quote. For example, a"b becomes "a\"b", c:\dir\ becomes "c:\dir\\",
        /// and null becomes "".
        /// </summary>
        private static string quoteArgument(string value)
        {
            if (value == null)
            {
                return "\"\"";
            }

            string escaped = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// A salt is created only if none exists; then the whole file content is encrypted with
        /// plainUserPwd.
        /// </summary>
        public void serialize(CryptoData encryptedCredentials, string userFileName, string plainUserPwd)
        {
            if (encryptedCredentials.RandomSalt.Length == 0)
            {
                encryptedCredentials.setRandomSalt();
            }

            encryptedCredentials.encryptData(File.ReadAllBytes(userFileName), plainUserPwd);            
        }

        /// <summary>
        /// Errors are ignored. Null or missing names do nothing, because File.Exists returns false
        /// for them.
        /// </summary>
        private void tryDeleteFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch { }
        }

        public event LogEventHandler LogEventReceived;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnRaiseLogEvent(LogEventArgs e)
        {
            LogEventHandler handler = LogEventReceived;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler OnDataReceived;
        protected virtual void OnDataReceivedEvent()
        {
            EventHandler handler = OnDataReceived;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs once for each stdout line, on a thread other than the caller's. At the end of the
        /// stream e.Data is null, and AppendLine then adds an empty line.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            logData.AppendLine(e.Data);
            OnRaiseLogEvent(new LogEventArgs(e.Data));
        }

        /// <summary>
        /// When multi is false, the {5} slot stays empty and leaves two spaces between the -file
        /// and -logfile arguments; loglevel is passed as the enum's integer value.
        /// </summary>
        private string getReceiveArguments(UBSFunction function, string decryptedUserFileName, string targetFileName, string commConfigFileName, bool multi)
        {
            return string.Format("-function {0} -userfile \"{1}\" -commfile \"{2}\" -loglevel {3} -file \"{4}\" {5} -logfile \"{6}\"",
                function.ToString(),
                decryptedUserFileName,
                commConfigFileName,
                (int)logLevel,
                targetFileName,
                multi ? "-multi" : string.Empty,
                logFileName);
        }

        public Result LastResult
        {
            get
            {
                return lastResult;
            }
        }

        /// <summary>
        /// Writes key = value lines: the same server as both IP1 and IP2, the port, the certificate
        /// file name, an optional log path, and either the proxy route or the direct network route.
        /// Proxy credentials are written only when both the user and the password are non-null.
        /// </summary>
        private string getCommConfigFile(bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword, string logPath)
        {
            string tmp = Path.GetTempFileName();
            using(StreamWriter sw = new StreamWriter(tmp, false))
            {
                sw.WriteLine(string.Format("IP1 = {0}", server));
                sw.WriteLine(string.Format("IP2 = {0}", server));                
                sw.WriteLine(string.Format("PORT = {0}", serverPort.ToString()));
                sw.WriteLine(string.Format("CERTIFICATE = {0}", certFile));                
                if (logPath != null)
                {
                    sw.WriteLine(string.Format("LOGPATH = {0}", logPath));
                }
                if (useProxy)
                {
                    sw.WriteLine("PATH = PROXY");
                    sw.WriteLine(string.Format("PROXY-ADDRESS = {0}", proxyAddress));
                    sw.WriteLine(string.Format("PROXY-PORT = {0}", proxyPort));

                    if (proxyUser != null && 
                        proxyPassword != null)
                    {
                        sw.WriteLine(string.Format("PROXY-USER = {0}", proxyUser));
                        sw.WriteLine(string.Format("PROXY-PASS = {0}", proxyPassword));
                    }
                }
                else
                {
                    sw.WriteLine("PATH = NETWORK");
                }
            }
            return tmp;
        }
        
        /// <summary>
        /// The caller owns the returned temp file and must delete it.
        /// </summary>
        private string getDecryptedUserFile(CryptoData cryptoData, string password)
        {
            string userFileName = Path.GetTempFileName();
            cryptoData.decryptDataToFile(password, userFileName);
            return userFileName;
        }

        private LogLevel LogLevel
        {
            get
            {
                return logLevel;
            }
            set
            {
                logLevel = value;
            }
        }

        private void logEventReceived(object sender, LogEventArgs e)
        {
            if (e.Data != null)
            {
                if (e.Data.ToString().Length > 0)
                {
                }
            }
        }

        #region IConnector Members

        public Options ReceivingOptions
        {
            get { return Options.Nothing; }
        }

        public Function SupportedFunctions
        {
            get { return Function.READ_MT940 | Function.READ_MT942 | Function.READ_DOC | Function.READ_ESR; }
        }

        public int MaxDownloadIntervalDays
        {
            get { return 45; }
        }

        public object UploadFile(string fileName, FileFormat fileFormat)
        {
            throw new NotSupportedException();
        }

        public object GetUploadFileInfo(string referenceId)
        {
            throw new NotSupportedException();
        }

        public Result ReceiveMT940Data(string targetFileName, FIBUExport.Configuration.ConnectivityFolder.ReceivingOptions options = null)
        {
            return receive(UBSFunction.BD21, targetFileName);
        }

        public Result ReceiveMT942Data(string targetFileName, FIBUExport.Configuration.ConnectivityFolder.ReceivingOptions options = null)
        {
            return receive(UBSFunction.BD16, targetFileName);
        }

        public Result ReceiveESR(string targetFileName, FIBUExport.Configuration.ConnectivityFolder.ReceivingOptions options = null)
        {
            return receive(UBSFunction.BD31, targetFileName);
        }

        /// <summary>
        /// The MIME file is named with a yyyyMMddHHmmss timestamp and is added to eDocuments only
        /// on SUCCESS.
        /// </summary>
        public Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
        {
            eDocuments = new EDocuments(EDocType.MIME, targetPath);
            string fileName = "E-Documents_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".mime.txt";
            string receiveFileName = Path.Combine(targetPath, fileName);

            Result result = receive(UBSFunction.ES01, receiveFileName);

            if (result == Result.SUCCESS) { eDocuments.AddReceivedFile(fileName); }

            return result;
        }

        /// <summary>
        /// The same user file is re-encrypted under the new password. The plaintext temp file is
        /// deleted even if encryption throws.
        /// </summary>
        public void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
        {
            string decryptedUserFile = getDecryptedUserFile(encryptedCredentials, oldPassword);
            try
            {
                serialize(encryptedCredentials, decryptedUserFile, newPassword);
            }
            finally
            {
                tryDeleteFile(decryptedUserFile);
            }
        }

        /// <summary>
        /// Meant to be called from another thread while receive is waiting. Errors during the kill
        /// are ignored, and process is cleared in every case.
        /// </summary>
        public void Abort()
        {
            try
            {
                if (process != null)
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                    OnRaiseLogEvent(new LogEventArgs("User aborted the external application."));
                }
            }
            catch { }

            process = null;
        }

        public void CloseConnection()
        {
        }

        public bool IsSetupStatusRequired
        {
            get { return false; }
        }

        public bool IsPasswordBasedAuthentication
        {
            get { return false; }
        }

        /// <summary>
        /// logData is cleared only in receive, so output from CreateEncryptedCredentials is
        /// appended to whatever the last run left there.
        /// </summary>
        public string LastMessage
        {
            get { return logData.ToString(); }
        }

        #endregion
    }    
}
