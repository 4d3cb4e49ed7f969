using Raldatec.Modules.WelmeZo.ELink;
using Raldatec.Utils.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Raldatec.Modules.WelmeZo
{
    /// <summary>
    /// Talks to the eLink 2.0 service: certificate logon, order ids, payment file upload and
    /// status, MT940 and document download, logout. Every call runs as a task; a failure does not
    /// throw but is kept in Error (HasError) and the task returns null.
    /// </summary>
    public class DataLinkClient : ConnectBase
    {
        public delegate long ExtractDataHandler(byte[] data, string targetDirectory);
        public delegate byte[] CompressFileHandler(string fileFullName);

        /// <summary>Unpacks a ZIP received from the bank into a folder; when set, documents are fetched as ZIP.</summary>
        public event ExtractDataHandler ExtractFilesFromBytes;
        /// <summary>Packs a file to ZIP; when set, payment files are uploaded as ZIP.</summary>
        public event CompressFileHandler CompressFile;

        private readonly IDataLink20 client;

        public DataLinkClient(IDataLink20 client)
        {
            this.client = client;
            this.Timeout = 300000;
        }

        public string SessionId { get; set; }

        /// <summary>Milliseconds the callers wait for a task.</summary>
        public int Timeout { get; set; }

        public Exception Error { get; private set; }

        public bool HasError
        {
            get { return this.Error != null; }
        }

        private Task<T> Run<T>(Func<T> call, T onError = default(T))
        {
            this.Error = null;
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    return call();
                }
                catch (Exception ex)
                {
                    this.Error = ex;
                    this.LogMessage(ex.Message, true);
                    return onError;
                }
            });
        }

        private TResponse Call<TRequest, TResponse>(Func<TRequest, TResponse> call, TRequest request)
        {
            this.LogMessage(request, false, call.Method.Name);
            TResponse response = call(request);
            this.LogMessage(response, false, call.Method.Name);
            return response;
        }

        /// <summary>Logs on with the certificate: the server's challenge is signed with its private key. Returns the session id.</summary>
        public Task<string> Login(LogonParam logonParam)
        {
            return this.Run(() =>
            {
                ClientBase<elink_v2_0PortType> wcfClient = this.client as ClientBase<elink_v2_0PortType>;
                if (!string.IsNullOrEmpty(this.ProxyAddress) && wcfClient != null && wcfClient.Endpoint.Binding is BasicHttpBinding)
                {
                    BasicHttpBinding binding = (BasicHttpBinding)wcfClient.Endpoint.Binding;
                    binding.ProxyAddress = new WebProxy(this.ProxyAddress).Address;
                    binding.BypassProxyOnLocal = false;
                    binding.UseDefaultWebProxy = false;
                }

                Logon1ZertifikatResponse logon1 = this.Call(this.client.logon1Zertifikat, new Logon1ZertifikatRequest()
                {
                    logonName = logonParam.LogonName,
                    software = logonParam.Software,
                    version = logonParam.Version,
                    sprache = logonParam.LanguageCode
                });

                byte[] signature;
                using (RSA key = logonParam.Certificate.GetRSAPrivateKey())
                    signature = key.SignData(logon1.challenge, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                Logon2ZertifikatResponse logon2 = this.Call(this.client.logon2Zertifikat,
                    new Logon2ZertifikatRequest() { sessionId = logon1.sessionId, signatur = signature });

                this.SessionId = logon2.sessionId;
                return logon2.sessionId;
            });
        }

        /// <summary>Asks the bank for a new order id (reference of a payment file).</summary>
        public Task<string> GetAuftragId()
        {
            return this.Run(() => this.Call(this.client.getAuftragId, new GetAuftragIdRequest() { sessionId = this.SessionId }).auftragId);
        }

        /// <summary>Uploads a payment file under the given order id; returns the bank's first view of it.</summary>
        public Task<ZahlungsdateiInfo> UploadDtaFile(string fileName, string auftragId)
        {
            return this.Run(() =>
            {
                CompressFileHandler compress = this.CompressFile;
                UploadZahlungenRequest request = new UploadZahlungenRequest()
                {
                    sessionId = this.SessionId,
                    auftragId = auftragId,
                    dateiname = Path.GetFileName(fileName),
                    komprimierungArt = compress != null ? KomprimierungArt.ZIP : KomprimierungArt.KEINE,
                    daten = compress != null ? compress(fileName) : File.ReadAllBytes(fileName)
                };
                return this.Call(this.client.uploadZahlungen, request).zahlungsdateiInfo;
            });
        }

        /// <summary>Reads the processing state of the payment file uploaded under the order id.</summary>
        public Task<ZahlungsdateiInfo> GetInfoDtaFile(string auftragId)
        {
            return this.Run(() => this.Call(this.client.getZahlungsdateiInfo,
                new GetZahlungsdateiInfoRequest() { sessionId = this.SessionId, auftragId = auftragId }).zahlungsdateiInfo);
        }

        /// <summary>
        /// Downloads MT940 statements (of one account if given; in the time span if given, else the
        /// ones not fetched yet) into targetFileName. Returns targetFileName, or null if there were none.
        /// </summary>
        public Task<string> GetMt940File(string targetFileName, string accountNo, DateTime? timestampFrom, DateTime? timestampUntil)
        {
            return this.Run(() =>
            {
                DownloadMt940Request request = new DownloadMt940Request()
                {
                    sessionId = this.SessionId,
                    kontoNummer = accountNo,
                    komprimierungArt = KomprimierungArt.KEINE
                };
                if (timestampFrom.HasValue)
                {
                    request.zeitpunktVon = timestampFrom.Value;
                    request.zeitpunktVonSpecified = true;
                }
                if (timestampUntil.HasValue)
                {
                    request.zeitpunktBis = timestampUntil.Value;
                    request.zeitpunktBisSpecified = true;
                }

                DownloadMt940Response response = this.Call(this.client.downloadMt940, request);
                if (response == null || response.dateien == null || response.dateien.Length == 0)
                    return null;

                using (FileStream fs = File.Create(targetFileName))
                {
                    foreach (Datei datei in response.dateien)
                        fs.Write(datei.inhalt, 0, datei.inhalt.Length);
                }
                return targetFileName;
            });
        }

        /// <summary>Downloads the documents (all, or only the new ones) into targetPath; returns the files written.</summary>
        public Task<IList<string>> GetDocuments(string targetPath, bool getDelta)
        {
            return this.Run<IList<string>>(() =>
            {
                List<string> files = new List<string>();
                ExtractDataHandler extract = this.ExtractFilesFromBytes;
                DokumentHeader[] headers = this.Call(this.client.getDokumentUebersicht,
                    new GetDokumentUebersichtRequest() { sessionId = this.SessionId, nurNeue = getDelta });

                foreach (DokumentHeader header in headers ?? new DokumentHeader[0])
                {
                    Datei datei = this.Call(this.client.downloadDokument, new DownloadDokumentRequest()
                    {
                        sessionId = this.SessionId,
                        dokumentId = header.dokumentId,
                        komprimierungArt = extract != null ? KomprimierungArt.ZIP : KomprimierungArt.KEINE
                    }).datei;

                    string target = Path.Combine(targetPath, Path.GetFileName(header.dateiname));
                    if (datei.komprimierungArt == KomprimierungArt.ZIP)
                        extract(datei.inhalt, targetPath);
                    else
                        File.WriteAllBytes(target, datei.inhalt);
                    files.Add(target);
                }
                return files;
            }, new List<string>());
        }

        /// <summary>Ends the session, if there is one.</summary>
        public void Logout()
        {
            if (string.IsNullOrEmpty(this.SessionId))
                return;

            try
            {
                LogoutRequest request = new LogoutRequest() { sessionId = this.SessionId };
                this.LogMessage(request, false, "logout");
                this.client.logout(request);
            }
            catch (Exception ex)
            {
                this.Error = ex;
            }
            finally
            {
                this.SessionId = null;
            }
        }
    }
}
