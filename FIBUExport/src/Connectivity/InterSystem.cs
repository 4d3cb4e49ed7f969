using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration.ConnectivityFolder;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Sessions the InterSystem client (IsClnt32.exe) runs against the bank.
    /// </summary>
    public enum Sessiontyp
    {
        AbholenKontoauszug = 1,
        AbholenESR = 2,
        AbholenKontoauszugXML = 3
    }

    /// <summary>
    /// Base of the connectors that drive the InterSystem client IsClnt32.exe (PostFinance). The
    /// client runs one session per call with a parameter file written from the decrypted
    /// InterSystemConfig; its exit code gives the result (0 data, 2 no data, else error), like the
    /// UBS KeyDirect tools.
    /// </summary>
    public abstract class InterSystem : IConnector
    {
        private const int timeout = 120;
        private InterSystemConfig config;
        private string logPath;
        private bool init;
        private Process process;
        private ISResult lastResult;
        private StringBuilder logData = new StringBuilder();

        private static string ProgramFile
        {
            get { return Path.Combine(FIBUExport.Constants.ASSEMBLY_PATH, Constants.IsClnt32Exe); }
        }

        public Options ReceivingOptions
        {
            get { return Options.Nothing; }
        }

        public virtual Function SupportedFunctions
        {
            get { return Function.READ_MT940 | Function.READ_ESR | Function.READ_DOC; }
        }

        public int MaxDownloadIntervalDays
        {
            get { return -1; }
        }

        public void initialize(CryptoData encryptedCredentials, string password, string logPath, bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword, SerializableDictionary<string, string> parameters)
        {
            this.config = InterSystemConfig.deserialize(encryptedCredentials, password);
            this.logPath = logPath;
            init = true;
        }

        /// <summary>
        /// The key medium files found by ReadInterSystemKey are handed in through
        /// configData.AddFile under their file names: INTERSYS.ISS holds the bank key,
        /// PARAMETERS.INI the contract data and SESSIONS.INI the session parameters.
        /// </summary>
        public Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData configData, string plainUserPwd, SerializableDictionary<string, string> parameters)
        {
            SerializableDictionary<string, string> contract = Util.parseIniFile(configData.GetFile("PARAMETERS.INI"));
            InterSystemConfig newConfig = new InterSystemConfig();
            newConfig.BankKey = File.ReadAllBytes(configData.GetFile("INTERSYS.ISS"));
            newConfig.SessionParameters = Util.parseIniFile(configData.GetFile("SESSIONS.INI"));
            newConfig.ISKeySpecValue1 = configData.ActivationA;
            newConfig.ISKeySpecValue2 = configData.ActivationB;
            newConfig.VertragsNummer = GetValue(contract, "VertragsNummer");
            newConfig.PartnerId = GetValue(contract, "PartnerId");
            newConfig.DestHost = GetValue(contract, "DestHost");
            newConfig.DestHostPort = GetValue(contract, "DestHostPort");
            newConfig.Password = configData.KeyFilePwd;
            // The key package goes to the bank with the first session only.
            newConfig.SendKeyPack = true;
            newConfig.serialize(encryptedCredentials, plainUserPwd);
            return Result.SUCCESS;
        }

        private static string GetValue(SerializableDictionary<string, string> ini, string key)
        {
            foreach (var entry in ini)
            {
                if (entry.Key.Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return entry.Value.Trim();
                }
            }
            return string.Empty;
        }

        public void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
        {
            InterSystemConfig.ChangePassword(encryptedCredentials, oldPassword, newPassword);
        }

        /// <summary>
        /// Checks that the client is initialised and that IsClnt32.exe is the pinned build.
        /// </summary>
        protected void startProcess()
        {
            if (!init)
                throw new Exception("Instance hasn't been initialized. Call Initialize() first!");
            Util.checkHash(ProgramFile, Constants.IsClnt32Hash);
            logData.Length = 0;
            lastResult = null;
        }

        /// <summary>
        /// Runs one session of the client; the received file is written to targetFileName.
        /// </summary>
        protected void receiveFile(Sessiontyp session, string targetFileName, string accountNo, string workDirectory)
        {
            string parameterFile = Path.GetTempFileName();
            try
            {
                writeParameterFile(parameterFile, targetFileName, accountNo);
                if (File.Exists(targetFileName))
                    File.Delete(targetFileName);

                process = new Process();
                ProcessStartInfo pInfo = new ProcessStartInfo(ProgramFile);
                pInfo.Arguments = string.Format("/session {0} /parameters \"{1}\"", (int)session, parameterFile);
                pInfo.WorkingDirectory = workDirectory;
                pInfo.CreateNoWindow = true;
                pInfo.UseShellExecute = false;
                pInfo.RedirectStandardOutput = true;
                process.StartInfo = pInfo;
                process.OutputDataReceived += (sender, e) => logData.AppendLine(e.Data);
                process.Start();
                process.BeginOutputReadLine();
                if (!process.WaitForExit(timeout * 1000))
                {
                    process.Kill();
                    lastResult = new ISResult(-1, ISStatus.ERROR, "External process has timed out", logData.ToString());
                    return;
                }

                int exitCode = process.ExitCode;
                ISStatus status = exitCode == 0 ? ISStatus.OK : (exitCode == 2 ? ISStatus.NO_DATA : ISStatus.ERROR);
                lastResult = new ISResult(exitCode, status, status == ISStatus.ERROR ? logData.ToString() : string.Empty, targetFileName);
                if (status == ISStatus.OK)
                {
                    // The key package has reached the bank.
                    config.SendKeyPack = false;
                }
            }
            finally
            {
                process = null;
                try { File.Delete(parameterFile); } catch { }
            }
        }

        private void writeParameterFile(string parameterFile, string targetFileName, string accountNo)
        {
            using (StreamWriter sw = new StreamWriter(parameterFile, false))
            {
                sw.WriteLine("[InterSystem]");
                sw.WriteLine("VertragsNummer=" + config.VertragsNummer);
                sw.WriteLine("PartnerId=" + config.PartnerId);
                sw.WriteLine("DestHost=" + config.DestHost);
                sw.WriteLine("DestHostPort=" + config.DestHostPort);
                sw.WriteLine("KeySpec1=" + config.ISKeySpecValue1);
                sw.WriteLine("KeySpec2=" + config.ISKeySpecValue2);
                sw.WriteLine("BankKey=" + config.BankKeyBase64);
                sw.WriteLine("Password=" + config.Password);
                sw.WriteLine("SendKeyPack=" + (config.SendKeyPack ? "1" : "0"));
                sw.WriteLine("File=" + targetFileName);
                sw.WriteLine("Account=" + accountNo);
                if (logPath != null)
                    sw.WriteLine("LogPath=" + logPath);
                sw.WriteLine("[Sessions]");
                if (config.SessionParameters != null)
                {
                    foreach (var entry in config.SessionParameters)
                        sw.WriteLine(entry.Key + "=" + entry.Value);
                }
            }
        }

        protected Result getResult()
        {
            if (lastResult == null)
                return Result.ERROR;
            switch (lastResult.ISStatus)
            {
                case ISStatus.OK:
                    return Result.SUCCESS;
                case ISStatus.NO_DATA:
                    return Result.NO_DATA;
                default:
                    return Result.ERROR;
            }
        }

        private Result receive(Sessiontyp session, string targetFileName, ReceivingOptions options)
        {
            startProcess();
            receiveFile(session, targetFileName, options != null ? options.AccountNo : string.Empty, Path.GetDirectoryName(targetFileName));
            return getResult();
        }

        public Result ReceiveMT940Data(string targetFileName, ReceivingOptions options = null)
        {
            return receive(Sessiontyp.AbholenKontoauszug, targetFileName, options);
        }

        public Result ReceiveMT942Data(string targetFileName, ReceivingOptions options = null)
        {
            throw new NotSupportedException();
        }

        public Result ReceiveESR(string targetFileName, ReceivingOptions options = null)
        {
            return receive(Sessiontyp.AbholenESR, targetFileName, options);
        }

        public virtual Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
        {
            throw new NotSupportedException();
        }

        public object UploadFile(string fileName, FileFormat fileFormat)
        {
            throw new NotSupportedException();
        }

        public object GetUploadFileInfo(string referenceId)
        {
            throw new NotSupportedException();
        }

        public void Abort()
        {
            try
            {
                if (process != null && !process.HasExited)
                    process.Kill();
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

        public string LastMessage
        {
            get { return lastResult != null ? lastResult.ToString() : logData.ToString(); }
        }
    }
}
