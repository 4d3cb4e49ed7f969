/*
 * Holds one bank connection's settings, persisted through XmlSerializer, and runs downloads and
 * uploads through an IConnector session. The Institute attribute looks up a Bank in the global
 * BankPool, and each read of IConnector builds a fresh connector object from that bank's Bankware.
 * Secret credentials live in a CryptoData whose salt comes from the Guid. They are encrypted
 * either with a random per-connector password, stored through the PasswordProtector base, or with
 * the shared common password. The iconnector field holds the live session: receive methods reuse
 * it once it is open, uploads and setup clear it after use, and CloseConnection ends it.
 */
using System;
using System.Text;
using FIBUExport.Configuration.ConnectivityFolder;
using System.Xml.Serialization;
using FIBUExport.Common;
using FIBUExport.Connectivity;
using System.IO;
using FIBUExport.Resources;
using FIBULicence;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class Connector : PasswordProtector, IComparable, IHTMLOverview
    {
        /// <summary>
        /// Replaced by a new Guid in the constructor; deserialization then overwrites it with the
        /// stored value, and that value also fixes the encryption salt.
        /// </summary>
        private Guid guid = Guid.Empty;
        private string name = string.Empty;
        private string description = string.Empty;
        private string destFolder = string.Empty;
        private string fileExtension = string.Empty;
        private string filePrefix = string.Empty;
        private string eDocDestinationPath = string.Empty;
        /// <summary>
        /// Looked up in BankPool by the Institute setter; members that read institute data throw
        /// NullReferenceException until Institute has been set.
        /// </summary>
        private Bank bankInstitute;
        private string bankInstituteId;
        private CryptoData encryptedConfig;
        /// <summary>
        /// Live session used by the transfer methods; null means no session is open, and the
        /// receive methods then open a new one.
        /// </summary>
        private IConnector iconnector;
        /// <summary>
        /// Copy of the session's LastMessage taken after each transfer, so it survives after the
        /// session is dropped.
        /// </summary>
        private string lastMessage = string.Empty;

        public Connector()
        {
            Parameters = new SerializableDictionary<string, string>();
            guid = Guid.NewGuid();
        }

        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        [XmlAttribute("Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Trimmed when stored, so a null value throws NullReferenceException; the same
                // holds for the other setters that trim.
                name = value.Trim();
            }
        }

        [XmlAttribute("FilePrefix")]
        public string FilePrefix
        {
            get
            {
                return filePrefix;
            }
            set
            {
                filePrefix = value.Trim();
            }
        }

        [XmlAttribute("FileExtension")]
        public string FileExtension
        {
            get
            {
                return fileExtension;
            }
            set
            {
                fileExtension = value.Trim();
            }
        }

        [XmlAttribute("DestFolder")]
        public string DestFolder
        {
            get
            {
                return destFolder;
            }
            set
            {
                destFolder = value.Trim();
                // A path equal to the import default, compared case-insensitively after trimming,
                // is stored as empty so the connector keeps following the default if the default
                // changes; e.g. ' C:\Data ' against the default 'c:\data' is stored as ''.
                if (destFolder.ToLower() == DefaultPathMT940.ToLower())
                {
                    destFolder = string.Empty;
                }
            }
        }

        [XmlElement("EDocDestinationPath")]
        public string EDocDestinationPath
        {
            get { return eDocDestinationPath; }
            set
            {
                eDocDestinationPath = value.Trim();
                // Same rule as DestFolder, checked against the receipt path.
                if (eDocDestinationPath.ToLower() == DefaultPathEDoc.ToLower())
                {
                    eDocDestinationPath = string.Empty;
                }
            }
        }

        public string DefaultPathMT940
        {
            get { return FibuSyncConfiguration.Instance.Settings.GetImportPath(TransformationType.Swift); }
        }

        public string DefaultPathEDoc
        {
            get { return FibuSyncConfiguration.Instance.Settings.ReceiptPath; }
        }

        public string DestinationPathMT940
        {
            get
            {
                // Empty means the default, which is read at call time, so changed settings take
                // effect without saving the connector again.
                if (DestFolder == string.Empty)
                    return DefaultPathMT940;
                else
                    return DestFolder;

            }
        }

        public string DestinationPathEDoc
        {
            get
            {
                if (EDocDestinationPath == string.Empty)
                    return DefaultPathEDoc;
                else
                    return EDocDestinationPath;

            }
        }

        [XmlElement("EDocDownloadEnabled")]
        public bool EDocDownloadEnabled { get; set; }

        [XmlElement("EsrDownloadEnabled")]
        public bool EsrDownloadEnabled { get; set; }

        public bool MT940DownloadEnabled
        {
            get
            {
                // True when the bankware connector reports the ReceivePayments flag; this value is
                // not stored in XML.
                return (SupportedFunctions & Function.ReceivePayments) > 0;
            }
        }

        /// <summary>
        /// Joins prefix plus underscore, a timestamp and dot plus extension, leaving out the prefix
        /// and extension parts when they are empty; asFormat true puts the literal pattern where
        /// the time would go. E.g. prefix ABC and extension sta give ABC_yyyyMMddHHmmss.sta as the
        /// format, and otherwise ABC_ followed by the 14-digit local time and .sta.
        /// </summary>
        private string GetSwiftFilename(bool asFormat)
        {
            return string.Format(
                "{0}{1}{2}",
                FilePrefix.Length > 0 ? string.Format("{0}_", FilePrefix) : string.Empty,
                                                        (asFormat) ? "yyyyMMddHHmmss" : DateTime.Now.ToString("yyyyMMddHHmmss"),
                                                        FileExtension.Length > 0 ? string.Format(".{0}", FileExtension) : string.Empty);
        }

        public string Filename
        {
            get
            {
                return GetSwiftFilename(false);
            }
        }

        public string FilenameFormat
        {
            get
            {
                return GetSwiftFilename(true);
            }
        }
        
        /// <summary>
        /// Only an open session is aborted; with none open this does nothing.
        /// </summary>
        public void AbortProcess()
        {
            if (iconnector != null)
            {
                iconnector.Abort();
            }
        }

        public void CloseConnection()
        {
            if (iconnector != null)
                iconnector.CloseConnection();

            // Cleared even when no session existed, so the next receive call opens a new one.
            iconnector = null;
        }

        public IConnector IConnector
        {
            get
            {
                // Each read creates a new instance through Bank.Connector, so the properties that
                // use it never touch the open session.
                return bankInstitute.Connector;
            }
        }

        public bool IsSetupStatusRequired
        {
            get
            {
                return IConnector.IsSetupStatusRequired;
            }
        }

        public bool IsPasswordBasedAuthentication
        {
            get
            {
                return IConnector.IsPasswordBasedAuthentication;
            }
        }

        private byte[] GetSalt()
        {
            // The salt is the MD5 hash of the Guid's string form, so it is the same on every call
            // for a given Guid; re-salting after a load therefore reproduces the salt used when
            // the data was encrypted.
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return md5.ComputeHash(FIBUExport.Connectivity.Util.ConvertStringToBytes(guid.ToString()));
            }
        }

        /// <summary>
        /// Encrypts the credentials in config into a new CryptoData and returns true only when the
        /// connector reports SUCCESS; exceptions propagate. With an individual password, a random
        /// connector password encrypts the data and is then stored under config.UserPwd. Otherwise
        /// the common password, decoded from ConnectorSettings with config.UserPwd, is used
        /// directly and no password is stored on this connector.
        /// </summary>
        public bool SetupConfiguration(ConnectorConfigData config)
        {
            bool result = false;
            try
            {
                #region Encrypt the secret data (password, authorization names)

                string randomConnectorPwd = string.Empty;

                if (config.IsIndividualPwd)
                {
                    // Generate random connector password,
                    // which will be used for encrypting the secret data.
                    randomConnectorPwd = GetRandomPassword();
                }
                else
                {
                    // Decode the connector password located in connectorSettings (Connectivity/Configuration)
                    if (!FibuSyncConfiguration.Instance.Settings.ConnectorSettings.DecodePassword(config.UserPwd, ref randomConnectorPwd))
                        throw new Exception("Could not decode the connector common password."); // unexpected error
                }

                // A fresh connector object used only for this call; finally clears the field again
                // so no session is left open.
                iconnector = IConnector;
                encryptedConfig = new CryptoData();

                // Create connector specific "salt"
                encryptedConfig.RandomSalt = GetSalt();

                // CreateEncryptedCredentials()
                if (iconnector.CreateEncryptedCredentials(encryptedConfig, config, randomConnectorPwd, Parameters).Equals(Result.SUCCESS))
                {
                    // The random password is stored only after the encryption has succeeded.
                    if (config.IsIndividualPwd)
                    {
                        EncodePassword(randomConnectorPwd, config.UserPwd);
                    }

                    result = true;
                }
                #endregion
            }
            catch
            {
                throw;
            }
            finally
            {
                iconnector = null;
            }
            return result;
        }
        
        [XmlAttribute("Description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value.Trim();
            }
        }

        [XmlAttribute("Institute")]
        public string Institute
        {
            get
            {
                return bankInstituteId;
            }
            set
            {
                // The bank is looked up at once, so BankPool must be loaded before connectors are
                // deserialized; an unknown id throws and stops the load.
                bankInstituteId = value;
                bankInstitute = FibuSyncConfiguration.Instance.BankPool.GetBank(bankInstituteId);
                if (bankInstitute == null)
                    throw new Exception(string.Format("Missing Finance Institute '{0}'", value));
            }
        }
        
        [XmlIgnore]
        public string InstituteName
        {
            get
            {
                return bankInstitute.Name;
            }
        }

        [XmlIgnore]
        public string InstituteAPI
        {
            get
            {
                return bankInstitute.Bankware.Name;
            }
        }

        [XmlIgnore]
        public bool MT940Support
        {
            get
            {
                return bankInstitute.Bankware.MT940;
            }
        }

        [XmlIgnore]
        public string MT940FileExtension
        {
            get
            {
                return bankInstitute.Bankware.MT940FileExtension;
            }
        }

        [XmlIgnore]
        public bool eDocumentSupport
        {
            get
            {
                return bankInstitute.Bankware.eDocs;
            }
        }

        /// <summary>
        /// Re-encrypts the secret data under the other password level. Switching to common decodes
        /// the stored random password with individualUserPwd, decrypts with it, re-encrypts with
        /// commonPlainPwd and clears the stored password. Switching to individual decrypts with
        /// commonPlainPwd and re-encrypts with a new random password stored under
        /// individualUserPwd. With encryptedConfig null, both branches throw
        /// NullReferenceException.
        /// </summary>
        public void ChangePasswordLevel(bool useCommonPsw, string commonPlainPwd, string individualUserPwd)
        {
            var cs = FibuSyncConfiguration.Instance.Settings.ConnectorSettings; // is actually not used!

            string randomConnectorPwd = null;
            CryptoData crypto = encryptedConfig;
            if (useCommonPsw)
            {
                if (!DecodePassword(individualUserPwd, ref randomConnectorPwd))
                    throw new Exception("Unexpected error during decoding.");

                byte[] secureData = crypto.decryptData(randomConnectorPwd);

                // Connector "salt" bound to the GUID of the connector,
                // used for encrypting the secure data
                crypto.RandomSalt = GetSalt();
                crypto.encryptData(secureData, commonPlainPwd);

                // Clears the stored random password, which is no longer needed once the data is
                // under the common password.
                EncodedData = null;
            }
            else
            {
                // Generate random connector password,
                // which will be used for encrypting the secret data.
                randomConnectorPwd = GetRandomPassword();
                byte[] secureData = crypto.decryptData(commonPlainPwd);

                // The random password is stored only once the data could be decrypted, so a
                // wrong common password leaves the connector on the common one.
                EncodePassword(randomConnectorPwd, individualUserPwd);

                // Connector "salt" bound to the GUID of the connector,
                // used for encrypting the secure data
                crypto.RandomSalt = GetSalt();
                crypto.encryptData(secureData, randomConnectorPwd);
            }
            
            encryptedConfig = crypto;
        }

        [XmlElement("EncryptedBase64")]
        public string EncryptedBase64
        {
            get
            {
                // A connector with no credentials yet serializes an empty element.
                if (encryptedConfig == null)
                    return string.Empty;

                return encryptedConfig.CryptedDataBase64;
            }
            set
            {
                // Runs during deserialization. Guid is an XML attribute and is read before this
                // element, so GetSalt uses the restored Guid; an empty value leaves
                // encryptedConfig unchanged.
                if (!value.Equals(string.Empty))
                {
                    encryptedConfig = new CryptoData();

                    // Create connector specific "salt"
                    encryptedConfig.RandomSalt = GetSalt();

                    // Restore the state of the object
                    encryptedConfig.CryptedDataBase64 = value;
                }
            }
        }

        [XmlIgnore]
        public PasswordProtector PwdProtector
        {
            get
            {
                // Tells callers which protector holds the password to ask for: this connector when
                // it has its own, otherwise the shared settings.
                if (HasPassword)
                    return this;
                else
                    return FibuSyncConfiguration.Instance.Settings.ConnectorSettings;
            }
        }

        [XmlIgnore]
        public CryptoData EncryptedConfig
        {
            get
            {
                return encryptedConfig;
            }
        }

        public SerializableDictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Aborts any running transfer, then opens a new session with the stored credentials, the
        /// caller's password, the log path, the proxy settings and the connector parameters.
        /// </summary>
        private void InitializeConnector(string password)
        {
            AbortProcess();
            iconnector = IConnector;

            iconnector.initialize(encryptedConfig, password, MasterConfiguration.Instance.FibuPath.LOG_PATH, 
                FibuSyncConfiguration.Instance.Settings.UseProxy, FIBUExport.Common.Util.GetProxyAddressOnly(), FIBUExport.Common.Util.GetProxyPortNumber(),
                null, null, Parameters);
        }

        public object UploadDtaFile(string password, string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);

            InitializeConnector(password);
            object reference = iconnector.UploadFile(fileName, FileFormat.DTA);
            lastMessage = iconnector.LastMessage;
            // Uploads and info queries do not keep the session, while receive methods do.
            iconnector = null;
            return reference;
        }

        public object GetUploadFileInfo(string password, string referenceId)
        {
            if (string.IsNullOrEmpty(referenceId))
                throw new NullReferenceException("parameter 'referenceId' is required");

            InitializeConnector(password);
            object info = iconnector.GetUploadFileInfo(referenceId);
            lastMessage = iconnector.LastMessage;
            iconnector = null;
            return info;
        }

        #region Receiving

        public Result ReceiveMT940File(string password, ReceivingOptions options, out string targetFileName)
        {
            if (!Directory.Exists(DestinationPathMT940))
                throw new DirectoryNotFoundException(string.Format(Resource.GetString("S829"), DestinationPathMT940));

            // An open session is reused, so several receives can run after one initialization
            // until CloseConnection is called.
            if (iconnector == null)
                InitializeConnector(password);

            // Filename inserts the current time, so each call names a new file.
            targetFileName = Path.Combine(DestinationPathMT940, Filename); // time is added automatically
            Result result = iconnector.ReceiveMT940Data(targetFileName, options);
            lastMessage = iconnector.LastMessage;

            return result;
        }

        [XmlIgnore]
        public string LastMessage
        {
            get
            {
                return lastMessage;
            }
        }

        [XmlIgnore]
        public Function SupportedFunctions
        {
            get
            {
                return IConnector.SupportedFunctions;
            }
        }

        public bool Supports(FunctionGroup group)
        {
            // Non-zero when any flag in the group is supported.
            return ((int)SupportedFunctions & (int)group) > 0;
        }

        #endregion
        #region Retrieving Data

        public Result ReceiveEDocuments(string password, out EDocuments targetEDocuments)
        {
            if (iconnector == null)
                InitializeConnector(password);

            // Here the session is opened before the directory check, unlike in the other receive
            // methods.
            if (!Directory.Exists(DestinationPathEDoc))
                throw new DirectoryNotFoundException(string.Format(Resource.GetString("S829"), DestinationPathEDoc));

            // download e-documents
            Result result = iconnector.ReceiveEDocuments(DestinationPathEDoc, out targetEDocuments, true);
            lastMessage = iconnector.LastMessage;
            return result;
        }

        public Result ReceiveESR(string password, out string targetFileName)
        {
            if (!Directory.Exists(DestinationPathMT940))
                throw new DirectoryNotFoundException(String.Format(Resource.GetString("S829"), DestinationPathMT940));

            if (iconnector == null)
                InitializeConnector(password);

            // Both replacements act on the whole path and are case-sensitive; with prefix MT940
            // and extension sta, MT940_ plus the time plus .sta becomes BESR_ plus the time plus
            // .v11.
            targetFileName = Path.Combine(DestinationPathMT940, Filename.Replace("MT940", "BESR"));
            targetFileName = targetFileName.Replace(".sta", ".v11");
            Result result = iconnector.ReceiveESR(targetFileName, null);
            lastMessage = iconnector.LastMessage;

            return result;
        }

        #endregion

        /// <summary>
        /// Renders the connector as HTML: a general table, then a download table when
        /// ReceivePayments is supported, and an e-document table when ReceiveEDocuments is
        /// supported and the licence enables e-documents.
        /// </summary>
        public string GetHTMLOverview()
        {
            var builder = new StringBuilder();

            builder.AppendLine(string.Format("<div class=header>{0}</div><table>", Resource.GetString("S837")));
            builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S130") + "</td><td>{0}</td></tr>", Name));
            builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S190") + "</td><td>{0}</td></tr>", Description));
            builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S811") + "</td><td>{0}</td></tr>", InstituteName));
            builder.AppendLine(string.Format("<tr><td class=left>API</td><td>{0}</td></tr>", InstituteAPI));
            builder.AppendLine("</table>");

            /* DOWNLOAD FUNCTIONS */
            if ((SupportedFunctions & Function.ReceivePayments) > 0)
            {
                builder.AppendLine(string.Format("<div class=header>{0}</div><table>", Resource.GetString("S241")));
                // Shows the filename pattern, not a concrete name.
                builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S828") + "</td><td>{0}</td></tr>", FilenameFormat));
                builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S812") + "</td><td>{0}</td></tr>", DestinationPathMT940));
                builder.AppendLine("</table>");
            }

            /* RETRIEVE */
            if ((SupportedFunctions & Function.ReceiveEDocuments) > 0 & FIBULicence.Licence.Instance.EnableEDocs)
            {
                builder.AppendLine(string.Format("<div class=header>{0}</div><table>", Resource.GetString("S931")));
                builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S954") + "</td><td>{0}</td></tr>", Resource.GetString((EDocDownloadEnabled) ? "S168" : "S169")));

                builder.AppendLine(string.Format("<tr><td class=left>" + Resource.GetString("S812") + "</td><td>{0}</td></tr>", DestinationPathEDoc));
                builder.AppendLine("</table>");

            }

            return builder.ToString();
        }

        /// <summary>
        /// Orders connectors by name for ConnectorPool's sort; an argument that is not a Connector
        /// throws InvalidCastException.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            var other = (Connector)obj;
            return this.name.CompareTo(other.name);
        }
    }
}
