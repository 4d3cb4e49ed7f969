using System;
using System.Net;
using System.Text;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Connectivity
{
	/// <summary>
	/// Connector for CLX/Raiffeisenbanking
	/// </summary>
	class ClxEBanking : IConnector
	{
		/// <summary>
		/// Holds the session cookies that the logon sets. Every later request must use this same
		/// container so it runs inside that session.
		/// </summary>
		private CookieContainer cc = new CookieContainer();
		private HttpWebRequest req;
		private HttpWebResponse rsp;
		private string errorCode;
		private string lastMessage = string.Empty;

		/// <summary>
		/// Decrypts the stored PFX bytes with the user password. The same password then opens the
		/// PFX, because storeCertificate exports it with that password.
		/// </summary>
		private X509Certificate2 getCertificate(CryptoData cryptoData, string password)
		{
			return new X509Certificate2(cryptoData.decryptData(password), password);
		}

		/// <summary>
		/// Export only works because CreateEncryptedCredentials loads the certificate with
		/// X509KeyStorageFlags.Exportable. Without that flag the private key cannot be written out
		/// and Export throws.
		/// </summary>
		private void storeCertificate(CryptoData cryptoData, string password, X509Certificate2 cert)
		{
			byte[] certBytes = cert.Export(X509ContentType.Pfx, password);
			cryptoData.encryptData(certBytes, password);
		}

		/// <summary>
		/// What options this connector supports
		/// </summary>
		public Options ReceivingOptions
		{
			// Advertises account and date filtering, which ReceiveMT940Data turns into the
			// oldMT940 range request.
			get { return Options.AccountNo | Options.DateRestriction; }
		}

		/// <summary>
		/// What functions this connector supports
		/// </summary>
		public Function SupportedFunctions
		{
			get { return Function.READ_MT940 | Function.READ_DOC | Function.WRITE_DTA; }
		}

		/// <summary>
		/// What maximum interval in days can be downloaded, -1 if no restriction
		/// </summary>
		public int MaxDownloadIntervalDays { get { return -1; } }

		/// <summary>
		/// Uploads a file to the bank
		/// </summary>
		/// <param name="fileName">The file name</param>
		/// <param name="fileFormat">The format of the file</param>
		/// <returns>Upload id or other information provided by connector</returns>
		public object UploadFile(string fileName, FileFormat fileFormat)
		{
			// Only FileFormat.DTA, the format Connector.UploadDtaFile passes, is accepted. Every
			// other format throws before any network traffic.
			if (fileFormat != FileFormat.DTA) throw new NotImplementedException();

			string url = "https://ebanking.raiffeisen.ch/root/datatransfer/dta-up-load?" +
				"DTAFileName=" + Uri.EscapeDataString(Path.GetFileName(fileName)) + "&Upload=Senden&" +
				"SignImmediate=1&Tool=1&DropOnError=1&" +
				"DebitForm=1&output=xml&Mode=sync";

			// Reuses the cookie container, so this request only runs inside a session that
			// initialize has opened.
			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.CookieContainer = this.cc;
			// The file content goes into the body as the form's file part under its bare name.
			Common.Util.WriteMultipartFile(this.req, "DTAFileName", fileName);

			// GetResponse throws WebException on an HTTP error status, so only successful statuses
			// reach the return.
			this.rsp = (HttpWebResponse)this.req.GetResponse();
			StreamReader rspReader = new StreamReader(this.rsp.GetResponseStream());
			string rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();
			using (XmlReader xr = XmlReader.Create(new StringReader(rspFromServer)))
			{
				if (xr.ReadToFollowing("ErrorCode") && xr.ReadElementContentAsString() != "0")
					return Result.ERROR;
			}
			return Result.SUCCESS;
		}

		/// <summary>
		/// Gets information regarding the status of a file upload
		/// </summary>
		/// <param name="referenceId">the reference id</param>
		/// <returns>Refer documentation for more details</returns>
		public object GetUploadFileInfo(string referenceId)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Receives MT940 messages from the institute
		/// </summary>
		/// <param name="targetFileName">File in which to write the received messages</param>
		/// <param name="options">Options for account number and period</param>
		/// <returns>Download status</returns>
		public Result ReceiveMT940Data(string targetFileName, Configuration.ConnectivityFolder.ReceivingOptions options = null)
		{
			// Both dates stay null unless a date-range request is built below.
			DateTime? startDate = null;
			DateTime? endDate = null;
			// Default request: newMT940 across all accounts, meaning statements not yet fetched.
			string url = "https://ebanking.raiffeisen.ch/root/datatransfer/mt940download?MT940AccountNumber=all&MT940DataType=newMT940&Download=Abholen&output=xml";
			if (options != null)
			{
				// Switches to the range request only when an account is given and delta mode is
				// off. Otherwise it falls back to newMT940.
				if (options.AccountNo != null && !options.ReceiveDelta)
				{
					startDate = options.StartDate;
					endDate = options.EndDate;
					// Both dates are formatted as day.month.year in the invariant culture. A
					// null date becomes an empty string.
					url = "https://ebanking.raiffeisen.ch/root/datatransfer/mt940download?MT940AccountNumber=" + Uri.EscapeDataString(options.AccountNo.ToString()) + "&MT940DataType=oldMT940&StartDate=" + Uri.EscapeDataString(startDate.HasValue ? startDate.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) : string.Empty) +
						"&EndDate=" + Uri.EscapeDataString(endDate.HasValue ? endDate.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) : string.Empty) + "&Download=Abholen&output=xml";
				}
			}

			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "GET";
			this.req.CookieContainer = this.cc;

			this.rsp = (HttpWebResponse)this.req.GetResponse();
			// Code page 28591 is ISO-8859-1, the same encoding used for the file write below.
			// Statement bytes therefore pass through unchanged.
			StreamReader rspReader = new StreamReader(this.rsp.GetResponseStream(), Encoding.GetEncoding(28591));
			string rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();

			// A second reader is needed later because XmlReader only moves forward. This one is
			// used up finding ErrorCode, which may come after EXPORT_DATA.
			using (XmlReader xr = XmlReader.Create(new StringReader(rspFromServer)))
			{
				// If ErrorCode is missing, ReadToFollowing returns false and the next read throws
				// InvalidOperationException.
				xr.ReadToFollowing("ErrorCode");
				this.errorCode = xr.ReadElementContentAsString();
			}

			switch (this.errorCode)
			{
				// Code "0" means data is present. WriteAllText creates the target file or
				// overwrites an existing one.
				case "0":
					using (XmlReader xr = XmlReader.Create(new StringReader(rspFromServer)))
					{
						xr.ReadToFollowing("EXPORT_DATA");
						System.IO.File.WriteAllText(targetFileName, xr.ReadElementContentAsString(), System.Text.Encoding.GetEncoding("ISO-8859-1"));
					}
					break;
				// Code "5000" returns NO_DATA and leaves the target file untouched.
				case "5000":
					return Result.NO_DATA;
				// Any other code, including an empty one, maps to ERROR. The raw code stays in
				// errorCode.
				default:
					return Result.ERROR;
			}

			return Result.SUCCESS;
		}

		/// <summary>
		/// Receives MT942 messages from the institute
		/// </summary>
		/// <param name="targetFileName">File in which to write the received messages</param>
		/// <param name="options">Options for account number and period</param>
		/// <returns>Download status</returns>
		public Result ReceiveMT942Data(string targetFileName, Configuration.ConnectivityFolder.ReceivingOptions options = null)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Receives ESR data from the institute
		/// </summary>
		/// <param name="targetFileName">File in which to write the ESR data</param>
		/// <param name="options">Options for account number and period</param>
		/// <returns>Download status</returns>
		public Result ReceiveESR(string targetFileName, Configuration.ConnectivityFolder.ReceivingOptions options = null)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets electronic documents
		/// </summary>
		/// <param name="targetPath">directory in which to store them</param>
		/// <param name="eDocuments">the received documents</param>
		/// <param name="getDelta">True if only new documents should be fetched, otherwise false</param>
		public Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
		{
			throw new NotImplementedException();
		}

		private Raldatec.Modules.WelmeZo.LogonParam logonParams;
		public const string LogonNameKey = "LogonName";
		/// <summary>
		/// Initializes the connector, has to be called before any I/O with bank
		/// </summary>
		/// <param name="encryptedCredentials">Encrypted certificate etc.</param>
		/// <param name="password">password</param>
		/// <param name="logPath">path for log</param>
		/// <param name="useProxy">true if proxy should be used</param>
		/// <param name="proxyAddress">proxy address if used</param>
		/// <param name="proxyPort">proxy port if used</param>
		/// <param name="proxyUser">proxy user if used</param>
		/// <param name="proxyPassword">proxy password if used</param>
		/// <param name="parameters">bank specific parameter</param>
		public void initialize(CryptoData encryptedCredentials, string password, string logPath, bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword, SerializableDictionary<string, string> parameters)
		{
			// The PFX must decrypt with this password, otherwise the constructor throws a
			// CryptographicException.
			X509Certificate2 cert = getCertificate(encryptedCredentials, password);
			// Without a private key the TLS client-certificate handshake cannot succeed, so this
			// fails early.
			if (!cert.HasPrivateKey)
				throw new System.Exception("Private key could not be found");

			Raldatec.Modules.WelmeZo.LogonParam logonParams = new Raldatec.Modules.WelmeZo.LogonParam
			{
				Certificate = cert,
				LogonName = parameters[LogonNameKey],
				Software = FIBUExport.Common.Util.SoftwareName,
				Version = FIBUExport.Common.Util.ApplicationVersion.ToString(),
				LanguageCode = "de",
			};

			// Stored so that Login can reuse the certificate and language code. Login throws
			// NullReferenceException if initialize has not run first.
			this.logonParams = logonParams;
            string url = "https://ebanking.raiffeisen.ch/softCertLogin/";
            string enc_logonname = Uri.EscapeDataString(logonParams.LogonName);
			string postData = "lang=" + logonParams.LanguageCode + "&password=" + enc_logonname;
			byte[] byteArray = Encoding.UTF8.GetBytes(postData);

			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.ContentType = "application/x-www-form-urlencoded";
			// The bank authenticates the session by this client certificate during the TLS
			// handshake.
			this.req.ClientCertificates.Add(cert);
			this.req.KeepAlive = true;
			// The session cookies from this response land in cc and carry over to the download,
			// upload and logout calls.
			this.req.CookieContainer = cc;

			// Method is always POST here, so the stream is never null. The body must be written
			// before GetResponse sends the request.
			Stream reqStream = this.req.Method == "POST" ? this.req.GetRequestStream() : null;
			reqStream.Write(byteArray, 0, byteArray.Length);

			this.rsp = (HttpWebResponse)this.req.GetResponse();
			StreamReader rspReader = new StreamReader(this.rsp.GetResponseStream());
			string rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();


		}

		/// <summary>
		/// Changes password of the connector
		/// </summary>
		public void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Ecrypts all parameters with the given password.
		/// Has to be called before initialize if the data has not been encrypted yet.
		/// </summary>
		/// <param name="encryptedCredentials">container for the encrypted certificate</param>
		/// <param name="configData">user name, certificate file and activation codes</param>
		/// <param name="plainUserPwd">password used to encrypt the certificate</param>
		/// <param name="parameters">bank specific parameters</param>
		public Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData configData, string plainUserPwd, SerializableDictionary<string, string> parameters)
		{
			// Dictionary.Add throws ArgumentException if the key already exists, so a repeated
			// setup on the same parameters fails here before any network call.
			parameters.Add(LogonNameKey, configData.UserName);

			// Exportable is required so that storeCertificate can export the private key.
			X509Certificate2 cert = new X509Certificate2(configData.KeyFile, configData.KeyFilePwd, X509KeyStorageFlags.Exportable);
			// The certificate is stored before activation, so it is kept even if a request below
			// throws.
			this.storeCertificate(encryptedCredentials, plainUserPwd, cert);

			string url = "https://ebanking.raiffeisen.ch/softCertActivation/";
			string postData = "lang=de&codeA=" + Uri.EscapeDataString(configData.ActivationA) + "&codeB=" + Uri.EscapeDataString(configData.ActivationB);
			byte[] byteArray = Encoding.UTF8.GetBytes(postData);

			// The activation request sets no cookie container. Only the following logon collects
			// session cookies.
			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.ContentType = "application/x-www-form-urlencoded";
			this.req.ClientCertificates.Add((X509Certificate)cert);
			Stream activationStream = this.req.Method == "POST" ? this.req.GetRequestStream() : null;
			activationStream.Write(byteArray, 0, byteArray.Length);
			
			this.rsp = (HttpWebResponse)this.req.GetResponse();
			StreamReader rspReader = new StreamReader(this.rsp.GetResponseStream());
			string rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();

			/*************************************************************
			*  Second part of the activation.
			*
			*  The activation has now been started by the bank. During this
			*  first activation-request, a new password has been delivered
			*  to the bank. After setting the new password, the logon to the
			*  ebankings service has to be executed. The activation is only
			*  completed after the first logon procedure.
			*
			*  Setting the new password is required.
			*
			*  Additional documentation regarding its usage and the soft
			*  certificate handling is available in the user documentation-
			*  pages of the ebankings service.
			*
			************************************************************/

			string newPassword = parameters[LogonNameKey];

			url = "https://ebanking.raiffeisen.ch/softCertLogin/";
			postData = "lang=DE&password=" + Uri.EscapeDataString(configData.OldPwd) + "&new_password=" + Uri.EscapeDataString(newPassword);
			byteArray = Encoding.UTF8.GetBytes(postData);

			// Second request of the activation: the logon that completes it, per the block above.
			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.ContentType = "application/x-www-form-urlencoded";
			this.req.ClientCertificates.Add((X509Certificate)cert);

			this.req.KeepAlive = true;
			// Cookies from this logon keep the session open for later calls on this instance.
			this.req.CookieContainer = cc;

			Stream loginStream = this.req.Method == "POST" ? this.req.GetRequestStream() : null;
			loginStream.Write(byteArray, 0, byteArray.Length);

			this.rsp = (HttpWebResponse)this.req.GetResponse();
			rspReader = new StreamReader(this.rsp.GetResponseStream());
			rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();

			// Returned once both requests have completed without an exception. The response bodies
			// are not inspected.
			return Result.SUCCESS;

		}

		/// <summary>
		/// Abort the current connection
		/// </summary>
		public void Abort()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Closes connection to bank, has to be called after all I/O operations are done
		/// </summary>
		public void CloseConnection()
		{
			// Posting to the logout URL with the session cookies ends the session opened by the
			// logon.
			String url = "https://ebanking.raiffeisen.ch/root/extras/logout";
			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.CookieContainer = this.cc;

			this.rsp = (HttpWebResponse)this.req.GetResponse();
			this.rsp.Close();
		}

		/// <summary>
		/// Does this connector need explicit setup status
		/// </summary>
		public bool IsSetupStatusRequired { get { return false; } }

		/// <summary>
		/// Does this connector use password based authentication
		/// </summary>
		public bool IsPasswordBasedAuthentication { get { return true; } }

		public string LastMessage
		{
			get { return this.lastMessage; }
		}

		#region privates

		/// <summary>
		/// Relies on logonParams being set by initialize.
		/// </summary>
		private void Login()
		{
			string url = "https://ebanking.raiffeisen.ch/softCertLogin/";
			string postData = "lang=" + logonParams.LanguageCode + "&password=";
			byte[] byteArray = Encoding.UTF8.GetBytes(postData);

			this.req = (HttpWebRequest)WebRequest.Create(url);
			this.req.Method = "POST";
			this.req.ContentType = "application/x-www-form-urlencoded";
			this.req.ClientCertificates.Add((X509Certificate)logonParams.Certificate);
			this.req.KeepAlive = true;
			this.req.CookieContainer = cc;

			Stream dataStream = this.req.Method == "POST" ? this.req.GetRequestStream() : null;
			// The request always uses POST, so dataStream is not null.
			dataStream.Write(byteArray, 0, byteArray.Length);

			this.rsp = (HttpWebResponse)this.req.GetResponse();
			StreamReader rspReader = new StreamReader(this.rsp.GetResponseStream());
			string rspFromServer = rspReader.ReadToEnd();
			this.rsp.Close();
		}
		#endregion
	}
}
