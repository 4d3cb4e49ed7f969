/*
 * Implements IConnector for the WelmeZo ELink web service, passing each request through a
 * DataLinkClient that wraps the generated SOAP client. initialize must run first: it decrypts a
 * PFX certificate from the stored credentials, builds the clients and keeps the logon parameters.
 * Every transfer method then calls Login, waits on the client's task and checks the client's error
 * state, either throwing it or turning it into Result.ERROR. CreateEncryptedCredentials is the
 * setup counterpart that stores the certificate encrypted.
 */
using Raldatec.Modules.WelmeZo;
using Raldatec.Modules.WelmeZo.ELink;
using FIBUExport.Common;
using FIBUExport.Configuration;
using ConnectivityFolder = FIBUExport.Configuration.ConnectivityFolder;
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;


namespace FIBUExport.Connectivity
{

    public class WelmeZo : IConnector
    {
        /// <summary>
        /// Key under which CreateEncryptedCredentials stores the logon name in the connector
        /// parameters and initialize reads it back.
        /// </summary>
        public const string LogonNameKey = "LogonName";

        private string lastMessage = string.Empty;

        private LogonParam logonParams;

        private DataLinkClient dataLinkClient;

        private elink_v2_0PortTypeClient wsClient;


        /// <summary>
        /// The decrypted bytes are a PFX protected by the same password that encrypts the
        /// CryptoData, so one password opens both layers.
        /// </summary>
        private X509Certificate2 getCertificate(CryptoData cryptoData, string password)
        {
            return new X509Certificate2(cryptoData.decryptData(password), password);
        }

        private void storeCertificate(CryptoData cryptoData, string password, X509Certificate2 cert)
        {
            // Export needs the certificate to be loaded as exportable, which
            // CreateEncryptedCredentials ensures with X509KeyStorageFlags.Exportable.
            byte[] data = cert.Export(X509ContentType.Pfx, password);
            cryptoData.encryptData(data, password);
        }


        /// <summary>
        /// Replaces both clients and re-attaches the zip, compression and logging handlers; the
        /// proxy address is read from the FibuSyncConfiguration settings.
        /// </summary>
        private void setupClient()
        {
            this.wsClient = new elink_v2_0PortTypeClient();
            this.dataLinkClient = new DataLinkClient(this.wsClient);
            this.dataLinkClient.ExtractFilesFromBytes += new DataLinkClient.ExtractDataHandler(extractZipFile);
            this.dataLinkClient.CompressFile += new DataLinkClient.CompressFileHandler(compressZipFile);
            this.dataLinkClient.LoggingHandler += Common.Util.LogXmlNetTraffic;

            if (FibuSyncConfiguration.Instance.Settings.UseProxy)
                this.dataLinkClient.ProxyAddress = FibuSyncConfiguration.Instance.Settings.Proxy;
        }

        /// <summary>
        /// This is the extraction callback handed to DataLinkClient; the byte array is wrapped in a
        /// MemoryStream for Common.Util.ExtractFiles.
        /// </summary>
        private long extractZipFile(byte[] data, string targetDirectory)
        {
            return Common.Util.ExtractFiles(new MemoryStream(data), targetDirectory);
        }

        private byte[] compressZipFile(string fileFullName)
        {
            return Common.Util.CompressFiles(new[] { fileFullName }, SevenZip.OutArchiveFormat.Zip);
        }


        #region IConnector Members

        public Options ReceivingOptions
        {
            get { return Options.AccountNo | Options.DateRestriction; }
        }

        public Function SupportedFunctions
        {
            get { return Function.READ_MT940 | Function.READ_DOC | Function.WRITE_DTA; }
        }

        public int MaxDownloadIntervalDays
        {
            get { return -1; }
        }

        /// <summary>
        /// Throwing variant: records the client's error text in lastMessage, then rethrows the
        /// client's own exception object.
        /// </summary>
        private void CheckErrors()
        {
            if (this.dataLinkClient.HasError)
            {
                this.lastMessage = this.dataLinkClient.Error.ToString();
                throw this.dataLinkClient.Error;
            }
        }

        /// <summary>
        /// Non-throwing variant: returns Result.ERROR when the client reports an error, otherwise
        /// the result the caller computed, so NO_DATA stays NO_DATA.
        /// </summary>
        private Result CheckErrors(Result resultOnSuccess)
        {
            if (this.dataLinkClient.HasError)
            {
                this.lastMessage = this.dataLinkClient.Error.ToString();
                return Result.ERROR;
            }

            return resultOnSuccess;
        }

        /// <summary>
        /// Lazy sign-in: an existing session id is reused, so after the first call later transfers
        /// skip the login round trip.
        /// </summary>
        private void Login()
        {
            if (string.IsNullOrEmpty(this.dataLinkClient.SessionId))
            {
                Task<string> task = this.dataLinkClient.Login(this.logonParams);
                task.Wait(this.dataLinkClient.Timeout);
                this.dataLinkClient.SessionId = task.Result;
                // Errors are checked before the empty-session test so that a service error
                // surfaces as that error rather than as the generic message.
                this.CheckErrors();

                if (string.IsNullOrEmpty(this.dataLinkClient.SessionId))
                    throw new Exception("No Session-ID received");
            }
        }

        public object UploadFile(string fileName, FileFormat fileFormat)
        {
            if (fileFormat != FileFormat.DTA)
                throw new NotImplementedException();

            // Order matters: a reference id must be obtained before the upload, because the upload
            // is filed under it, and the returned info keeps it for later status queries through
            // GetUploadFileInfo.
            Login();

            Task<string> tr = this.dataLinkClient.GetAuftragId();
            tr.Wait(this.dataLinkClient.Timeout);
            string referenceId = tr.Result;

            if (string.IsNullOrEmpty(referenceId))
                throw new ApplicationException("No referenceId has been received.");

            Task<ZahlungsdateiInfo> t = this.dataLinkClient.UploadDtaFile(fileName, referenceId);
            t.Wait(this.dataLinkClient.Timeout);
            ZahlungsdateiInfo fileInfo = t.Result;

            this.CheckErrors();

            if (fileInfo == null)
                throw new ApplicationException("No file info has been received.");

            return new ElleliaPaymentInfo() { ReferenceId = referenceId, PaymentFileInfo = fileInfo };
        }

        public object GetUploadFileInfo(string referenceId)
        {
            if (string.IsNullOrEmpty(referenceId))
                throw new ApplicationException("referenceId");

            Login();

            Task<ZahlungsdateiInfo> t = this.dataLinkClient.GetInfoDtaFile(referenceId);
            t.Wait(this.dataLinkClient.Timeout);
            ZahlungsdateiInfo fileInfo = t.Result;

            this.CheckErrors();

            if (fileInfo == null)
                throw new ApplicationException("No file info has been received.");

            return new ElleliaPaymentInfo() { ReferenceId = referenceId, PaymentFileInfo = fileInfo };
        }

        public Result ReceiveMT940Data(string targetFileName, ConnectivityFolder.ReceivingOptions options = null)
        {
            this.Login();

            string accountNo = null;
            DateTime? timestampFrom = null;
            DateTime? timestampUntil = null;

            // Without options, all filters stay null. With ReceiveDelta set, only the account
            // number is passed and no date range; otherwise StartDate and EndDate bound the
            // request.
            if (options != null)
            {
                accountNo = options.AccountNo;

                if (!options.ReceiveDelta)
                {
                    timestampFrom = options.StartDate;
                    timestampUntil = options.EndDate;
                }
            }

            Task<string> t = this.dataLinkClient.GetMt940File(targetFileName, accountNo, timestampFrom, timestampUntil);
            string receivedFileName = null;
            t.Wait(this.dataLinkClient.Timeout);
            receivedFileName = t.Result;

            // An empty returned name means NO_DATA; a client error then overrides either result
            // with ERROR.
            Result res = string.IsNullOrEmpty(receivedFileName) ? Result.NO_DATA : Result.SUCCESS;
            Result res1 = this.CheckErrors(res);

            // On success the service must have written exactly the requested file name; any other
            // name is treated as a failure.
            if (res1 == Result.SUCCESS && targetFileName != receivedFileName)
                throw new ApplicationException(string.Format("Unexpected File received: '{0}'", receivedFileName));

            return res1;
        }

        public Result ReceiveMT942Data(string targetFileName, ConnectivityFolder.ReceivingOptions options = null)
        {
            throw new NotImplementedException();
        }


        public Result ReceiveESR(string targetFileName, ConnectivityFolder.ReceivingOptions options = null)
        {
            throw new NotImplementedException();
        }

        public Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
        {
            this.Login();

            Task<IList<string>> t = this.dataLinkClient.GetDocuments(targetPath, getDelta);

            List<string> receivedFiles = null;

            t.Wait(this.dataLinkClient.Timeout);
            receivedFiles = t.Result.ToList();
            
            eDocuments = new EDocuments(EDocType.PDF, targetPath) { ReceivedFiles = receivedFiles };

            // Success means at least one file arrived. eDocuments is assigned before this, so the
            // out parameter is set even for NO_DATA or ERROR.
            Result res = receivedFiles.Count > 0 ? Result.SUCCESS : Result.NO_DATA;

            return CheckErrors(res);
        }

        public void initialize(CryptoData encryptedCredentials, string password, string logPath,
                               bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword,
                               SerializableDictionary<string, string> parameters)
        {
            // Without the right password this step throws, so initialize fails before any client
            // is created.
            X509Certificate2 cert = getCertificate(encryptedCredentials, password);

            // The private key is required because the certificate is passed to the login as
            // LogonParam.Certificate.
            if (!cert.HasPrivateKey)
                throw new Exception("Private key could not be found");

            this.setupClient();

            // parameters must hold the LogonNameKey entry written by CreateEncryptedCredentials.
            this.logonParams = new LogonParam()
            {
                Certificate = cert,
                LogonName = parameters[LogonNameKey],
                Software = Common.Util.SoftwareName,
                Version = Common.Util.ApplicationVersion.ToString(),
                LanguageCode = "DE"
            };
        }

        public void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
        {
            throw new NotImplementedException();
        }

        public Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData configData, string plainUserPwd,
                                                 SerializableDictionary<string, string> parameters)
        {
            parameters.Add(LogonNameKey, configData.UserName);
            // Exportable is needed so that storeCertificate can export the key again as a PFX
            // protected by plainUserPwd instead of the key file password.
            X509Certificate2 cert = new X509Certificate2(configData.KeyFile, configData.KeyFilePwd, X509KeyStorageFlags.Exportable);
            this.storeCertificate(encryptedCredentials, plainUserPwd, cert);

            return Result.SUCCESS;
        }

        public void Abort()
        {
            // Aborting the SOAP client first cuts off any call in progress. setupClient then
            // builds fresh clients, while logonParams are kept, so the connector works on without
            // calling initialize again.
            this.wsClient.Abort();
            this.dataLinkClient.Logout();
            this.setupClient();
        }

        public void CloseConnection()
        {
            this.dataLinkClient.Logout();
        }

        public bool IsSetupStatusRequired
        {
            get { return false; }
        }

        public bool IsPasswordBasedAuthentication
        {
            get { return true; }
        }

        public string LastMessage
        {
            get { return this.lastMessage; }
        }

        #endregion IConnector Members
    }
}
