using FIBUExport.Common;
using FIBUExport.Configuration.ConnectivityFolder;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// A bank connection; Bank.Connector creates one by the class name its Bankware names.
    /// </summary>
    public interface IConnector
    {
        Options ReceivingOptions { get; }

        Function SupportedFunctions { get; }

        int MaxDownloadIntervalDays { get; }

        object UploadFile(string fileName, FileFormat fileFormat);

        object GetUploadFileInfo(string referenceId);

        Result ReceiveMT940Data(string targetFileName, ReceivingOptions options = null);

        Result ReceiveMT942Data(string targetFileName, ReceivingOptions options = null);

        Result ReceiveESR(string targetFileName, ReceivingOptions options = null);

        Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true);

        void initialize(CryptoData encryptedCredentials, string password, string logPath,
                        bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword,
                        SerializableDictionary<string, string> parameters);

        void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword);

        Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData configData, string plainUserPwd,
                                          SerializableDictionary<string, string> parameters);

        void Abort();

        void CloseConnection();

        bool IsSetupStatusRequired { get; }

        bool IsPasswordBasedAuthentication { get; }

        string LastMessage { get; }
    }
}
