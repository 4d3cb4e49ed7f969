/*
 * Fetches document export archives over HTTP for the ZIP document handling. initialize stores the
 * proxy settings, the parameter dictionary and the decrypted password, and it must run before any
 * download. receiveExportFile posts the login form and then reloads the login page with the same
 * cookies to look for an error message. It then requests the export, writes the body to a file
 * only when the server's export sequence differs from the stored one, and saves the new sequence
 * back into the parameters. CreateEncryptedCredentials fills those parameters and encrypts the
 * password.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

using HtmlAgilityPack;

using FIBUExport.Configuration;
using FIBUExport.Configuration.ConnectivityFolder;

using FIBUExport.Common;

namespace FIBUExport.Connectivity
{
	public partial class InBOX : IConnector
	{
		/// <summary>
		/// Set only by initialize; checkInit throws until then.
		/// </summary>
		private bool init = false;

		public InBOXConfig InBOXConfig { get; set; }
		
		private bool useProxy;
		private string proxyAddress;
		private int proxyPort;
		private string proxyUser;
		private string proxyPassword;

		private SerializableDictionary<string, string> parameters;

		/// <summary>
		/// Written only when the login page reports an error.
		/// </summary>
		private string lastMessage = string.Empty; 

		public InBOX() { }
		
		#region IConnector Members

		public void checkInit()
		{
			if (!init)
				throw new Exception("Instance hasn't been initialized. Call Initialize() first!");
		}

		public Options ReceivingOptions
		{
			get { return Options.Nothing; }
		}

		public Function SupportedFunctions
		{
			get { return Function.READ_DOC; }
		}

		public int MaxDownloadIntervalDays
		{
			get { return 90; }
		}

		public object UploadFile(string fileName, FileFormat fileFormat)
		{
			throw new NotSupportedException();
		}

		public object GetUploadFileInfo(string referenceId)
		{
			throw new NotSupportedException();
		}

		public Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
		{
			eDocuments = new EDocuments(EDocType.ZIP, targetPath);
			// The name carries the local time to the second, so each call normally produces a new
			// archive name.
			string archiveName = "inBOX_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";
			string targetFileName = Path.Combine(targetPath, archiveName);
			Result result = receiveExportFile(targetFileName);
			if (result == Result.SUCCESS)
			{
				eDocuments.AddReceivedFile(archiveName);
				// An archive whose entries were all skipped is reported as NO_DATA.
				if (!eDocuments.HasFiles)
				{ result = Result.NO_DATA; }
			}
			return result;
		}

		private Result receiveExportFile(string targetFileName)
		{
			var encoding = new System.Text.ASCIIEncoding();
			CookieContainer cookies = new CookieContainer();
			HttpWebRequest request;
			HttpWebResponse response;
			Result returnValue = Result.ERROR;
			checkInit();
			//Login
			string postData = string.Format("client={0}&isiwebuserid={1}&isiwebpasswd={2}&submit=Senden", Uri.EscapeDataString(parameters["WESMandant"]), Uri.EscapeDataString(parameters["UserName"]), Uri.EscapeDataString(InBOXConfig.Password));
			byte[] data = encoding.GetBytes(postData);
			request = (HttpWebRequest)WebRequest.Create(LoginURL);
			request.Method = "POST";
			// Redirects are not followed; the session cookie lands in the shared container, and
			// the login page is requested again explicitly below.
			request.AllowAutoRedirect = false;
			request.ContentType = "application/x-www-form-urlencoded";
			request.CookieContainer = cookies;

			if (useProxy)
			{
				var myWebProxy = new WebProxy(proxyAddress, proxyPort);
				myWebProxy.Credentials = CredentialCache.DefaultCredentials;
				request.Proxy = myWebProxy;
				request.Credentials = myWebProxy.Credentials;
			}
			Stream newStream = request.GetRequestStream();
			newStream.Write(data, 0, data.Length);
			newStream.Close();
			response = (HttpWebResponse)request.GetResponse();
			response.Close();
			//Redirect to logpage
			request = (HttpWebRequest)WebRequest.Create(LoginURL);
			request.CookieContainer = cookies;

			if (useProxy)
			{
				var myWebProxy = new WebProxy(proxyAddress, proxyPort);
				myWebProxy.Credentials = CredentialCache.DefaultCredentials;
				request.Proxy = myWebProxy;
				request.Credentials = myWebProxy.Credentials;
			}
			response = (HttpWebResponse)request.GetResponse();
			// The login page is read as a whole so the error block can be looked for in its text.
			string result = new StreamReader(response.GetResponseStream()).ReadToEnd();
			//Check for login failure
			if (result.IndexOf("<div id=\"diverrormsg\"") > 0)
			{
				HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
				doc.LoadHtml(result);
				lastMessage = string.Format("Error while logging on into inBOX. URL '{0}', UserName: {1} Error: {2}",LoginURL, parameters["UserName"], doc.GetElementbyId("diverrormsg").InnerText);
				return Result.ERROR;
			}
			//Get export data
			request = (HttpWebRequest)WebRequest.Create(ExportURL);
			request.CookieContainer = cookies;

			if (useProxy)
			{
				var myWebProxy = new WebProxy(proxyAddress, proxyPort);
				myWebProxy.Credentials = CredentialCache.DefaultCredentials;
				request.Proxy = myWebProxy;
				request.Credentials = myWebProxy.Credentials;
			}
			response = (HttpWebResponse)request.GetResponse();
			// Both headers are parsed unguarded, so a missing or malformed value throws before any
			// file is created.
			bool overflow = Boolean.Parse(response.Headers["x-overflow"]);
			int lastExportSeq = Int32.Parse(response.Headers["x-maxexportseq"]);

			// An unchanged sequence means there is nothing new: no file is written, and NO_DATA is
			// returned.
			if (lastExportSeq == Int32.Parse(parameters["LastExportSeq"]))
			{ returnValue = Result.NO_DATA; }
			else
			{
				Stream rs = response.GetResponseStream();
				byte[] buffer = new byte[8192];
				using (FileStream fs = File.Create(targetFileName))
				{
					while (true)
					{
						// Copies the body in 8 KB chunks until Read returns zero.
						int size = rs.Read(buffer, 0, buffer.Length);
						if (size <= 0)
							break;
						fs.Write(buffer, 0, size);
					}
				}
				// Updated only after the file is complete; the next ExportURL carries this value.
				parameters["LastExportSeq"] = lastExportSeq.ToString();
				returnValue = Result.SUCCESS;
			}

			response.Close();
			return returnValue;
		}

		public void initialize(CryptoData encryptedCredentials, string password, string logPath, bool useProxy, string proxyAddress, int proxyPort, string proxyUser, string proxyPassword, SerializableDictionary<string, string> parameters)
		{
			//*Initialize variables
			this.useProxy = useProxy;
			this.proxyAddress = proxyAddress;
			this.proxyPort = proxyPort;
			this.proxyUser = proxyUser;
			this.proxyPassword = proxyPassword;
			this.parameters = parameters;
			if (encryptedCredentials != null)
			{
				// Without encrypted data, an empty config with no password is used.
				this.InBOXConfig = InBOXConfig.deserialize(encryptedCredentials, password);
			}
			else
			{
				this.InBOXConfig = new InBOXConfig();
			}
			init = true;
		}

		public Result CreateEncryptedCredentials(CryptoData encryptedCredentials, ConnectorConfigData configData, string plainUserPwd, SerializableDictionary<string, string> parameters)
		{
			var logPath = MasterConfiguration.Instance.FibuPath.LOG_PATH;
			var useProxy = FibuSyncConfiguration.Instance.Settings.UseProxy;
			var proxyAddress = Common.Util.GetProxyAddressOnly();
			var proxyPort = Common.Util.GetProxyPortNumber();
			// An existing initialization is kept, so its proxy settings are not replaced.
			if (!init)
			{
				initialize(null, null, logPath, useProxy, proxyAddress, proxyPort, null, null, parameters);
			}
			// Seeds the sequence with "0", so the first export is compared against zero.
			parameters.Add("LastExportSeq", "0");
			parameters.Add("UserName", configData.UserName);
			parameters.Add("WESMandant", FibuSyncConfiguration.Instance.Settings.TopasMandant);
			parameters.Add("URL", "https://inbox.six-multipay.com/inbox");

			// The key file password from the config data becomes the inBOX password and is
			// encrypted with plainUserPwd.
			this.InBOXConfig.Password = configData.KeyFilePwd;
			this.InBOXConfig.serialize(encryptedCredentials, plainUserPwd);

			return Result.SUCCESS;
		}

		public void CloseConnection()
		{ }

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
			get { return lastMessage; }
		}

		#endregion

		private string LoginURL
		{
			// Trailing slashes are trimmed from the base, so "base/" and "base" both give
			// "base/?login".
			get { return string.Format("{0}/?login", parameters["URL"].TrimEnd('/')); }
		}

		private string LogoutURL
		{
			get { return string.Format("{0}/?logout", parameters["URL"].TrimEnd('/')); }
		}

		private string ExportURL
		{
			// Reads the current LastExportSeq, so the request is built before a successful
			// download overwrites that value.
			get { return string.Format("{0}//Content/Logpage.aspx?login&Action=export&LastExportSeq={1}", parameters["URL"].TrimEnd('/'), parameters["LastExportSeq"]); }
		}
	}
}
