/*
 * Logs in to a web portal by posting its HTML login form, keeps the session in a shared cookie
 * container, and then downloads merchant structure and financial export data as XML from the
 * portal's engine page. Every request is built by GetNewRequest, which attaches that cookie
 * container, turns off automatic redirects and applies the optional proxy, so DoLogin follows
 * redirects itself and keeps the cookies set along the way. The export methods throw unless a
 * login has set loggedIn. SetConfiguration supplies the query suffix and amount format that
 * GetFinancialData puts into its URL. ConsolidateFinancialFiles merges saved export pages from
 * disk into one document.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Raldatec.Utils.Common;

namespace Raldatec.EFTConnect
{
    public class ConnectEFTTopas : ConnectBase, IConnectEFT
    {
        /// <summary>
        /// Set only when DoLogin sees the success marker; cleared at the start of DoLogin and by
        /// Logout. LoginRequired reads only this flag and never asks the server.
        /// </summary>
        private bool loggedIn;
        /// <summary>
        /// Null until SetConfiguration runs; both concatenation and string.Format treat null as
        /// empty, so queries then get no suffix.
        /// </summary>
        private string urlAddition;
        private string amountFormat;
        /// <summary>
        /// Replaced on every DoLogin, so a new login drops the previous session's cookies. Before
        /// the first login it is null and requests carry no cookies.
        /// </summary>
        private CookieContainer cookieContainer;

        NetLogEventHandler IConnectEFT.LoggingHandler { get => base.LoggingHandler; set => base.LoggingHandler = value; }

        /// <summary>
        /// Reads the FirstExportSeq or LastExportSeq attribute of the root export-data element
        /// through XPath. A missing attribute gives 0, and a non-numeric value makes long.Parse
        /// throw.
        /// </summary>
        private long GetExportSeq(XmlDocument doc, bool isFirst)
        {
            XmlNode node = doc.SelectSingleNode("export-data/@" + (isFirst ? "First" : "Last") + "ExportSeq");
            if (node != null)
            {
                return long.Parse(node.Value);
            }

            return 0;
        }

        /// <summary>
        /// Same lookup for an XDocument. A root not named export-data makes Element return null,
        /// and the attribute access then throws.
        /// </summary>
        private long GetExportSeq(XDocument doc, bool isFirst)
        {
            var attribute = doc.Element("export-data").Attribute(isFirst ? "FirstExportSeq" : "LastExportSeq");

            if (attribute != null)
            {
                return long.Parse(attribute.Value);
            }

            return 0;

        }

        /// <summary>
        /// Used only when ProxyAddress is set: the process's default credentials go to the proxy
        /// and are also set on the request.
        /// </summary>
        private void setWebReqProxy(HttpWebRequest httpWebRequest)
        {
            if (!string.IsNullOrEmpty(ProxyAddress))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                WebProxy proxy = new WebProxy(ProxyAddress);
                proxy.Credentials = CredentialCache.DefaultCredentials;
                httpWebRequest.Proxy = proxy;
                httpWebRequest.Credentials = proxy.Credentials;
            }
        }

        /// <summary>
        /// Timeout is in milliseconds; null keeps the request's default. Because redirects are off,
        /// a redirect reply is returned instead of being followed.
        /// </summary>
        private HttpWebResponse sendWebRequest(string url, int? timeout)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest httpWebRequest = GetNewRequest(url);

            if (timeout.HasValue)
            {
                httpWebRequest.Timeout = timeout.Value;
            }

            return (HttpWebResponse)httpWebRequest.GetResponse();
        }

        private XmlDocument receiveXmlDocument(string url, int? timeout)
        {
            HttpWebResponse httpWebResp = this.sendWebRequest(url, timeout);

            XmlDocument xmlDoc = new XmlDocument();
            // Load reads the whole stream before the response is closed below.
            xmlDoc.Load(httpWebResp.GetResponseStream());

            httpWebResp.Close();

            return xmlDoc;
        }

        private XDocument receiveXDocument(string url, int? timeout)
        {
            HttpWebResponse httpWebResp = this.sendWebRequest(url, timeout);

            XDocument xmlDoc = XDocument.Load(httpWebResp.GetResponseStream());
            httpWebResp.Close();
            return xmlDoc;
        }

        /// <summary>
        /// Reads the whole body as one string and closes the response, so the caller must not use
        /// the response again.
        /// </summary>
        private string getHtmlText(HttpWebResponse httpWResp)
        {
            StreamReader asyncReader = new StreamReader(httpWResp.GetResponseStream());
            string htmlText = asyncReader.ReadToEnd();
            httpWResp.Close();

            return htmlText;
        }

        private HttpWebRequest GetNewRequest(string targetUrl)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetUrl);
            request.CookieContainer = cookieContainer;
            request.AllowAutoRedirect = false;
            setWebReqProxy(request);
            return request;
        }

        /// <summary>
        /// Posts client, user and password as a form, follows 302 replies, and may run a second
        /// SecurID step. It then classifies the final HTML by marker strings. loggedIn becomes true
        /// only on the success marker.
        /// </summary>
        private LoginResult DoLogin(string username, string password, string newPassword, string secureId)
        {
            loggedIn = false;
            // A fresh container per attempt captures the session cookies from the login and
            // redirect replies, and every later request reuses it.
            cookieContainer = new CookieContainer();

            UTF8Encoding encoding = new UTF8Encoding();
            string loginData = string.Format("client={0}&isiwebuserid={1}&isiwebpasswd={2}&submit=Senden", HttpUtility.UrlEncode(Mandant), HttpUtility.UrlEncode(username), HttpUtility.UrlEncode(password));
            if (!string.IsNullOrEmpty(newPassword))
            {
                // The same encoded new password fills both new-password fields, because {0}
                // appears twice.
                loginData += string.Format("&isiwebnewpw1={0}&isiwebnewpw2={0}", HttpUtility.UrlEncode(newPassword));
            }

            byte[] data = encoding.GetBytes(loginData);

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            HttpWebRequest loginRequest = GetNewRequest(LoginURL);
            loginRequest.Method = "POST";
            loginRequest.ContentType = "application/x-www-form-urlencoded";
            loginRequest.ContentLength = data.Length;

            Stream stream = loginRequest.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();

            HttpWebResponse response = (HttpWebResponse)loginRequest.GetResponse();

            // Redirects are off, so each 302 is followed with a GET to its Location header using
            // the same cookies. The loop stops at the first status other than Found; other
            // redirect codes are not followed.
            while (response.StatusCode == HttpStatusCode.Found)
            {
                string redirectUrl = response.Headers["Location"];
                response.Close();
                response = (HttpWebResponse)GetNewRequest(redirectUrl).GetResponse();
            }

            string text = getHtmlText(response);

            LogMessage(text);

            // A password-input field in the reply means the server wants a SecurID before it
            // completes the login.
            if (text.IndexOf("name=\"isiwebpasswdInput\"") >= 0)
            {
                // Login form password SecurID requested
                if (string.IsNullOrEmpty(secureId))
                {
                    LogMessage("Login failed: Server requested SecurID but not provided");
                    return LoginResult.Failed;
                }

                Thread.Sleep(2000);

                // The second post relies on the session cookies from the first step and sends the
                // token in the isiwebpasswdInput field. The password field carries a fixed
                // placeholder.
                loginData = string.Format("isiwebpasswdInput={0}&submit=Login&isiwebpasswd=NOT_SET&nevislogin=1", secureId);

                data = encoding.GetBytes(loginData);
                HttpWebRequest secureIdRequest = GetNewRequest(LoginURL);
                secureIdRequest.Method = "POST";
                secureIdRequest.ContentType = "application/x-www-form-urlencoded";
                secureIdRequest.ContentLength = data.Length;

                stream = secureIdRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                response = (HttpWebResponse)secureIdRequest.GetResponse();

                while (response.StatusCode == HttpStatusCode.Found)
                {
                    string redirectUrl = response.Headers["Location"];
                    response.Close();
                    response = (HttpWebResponse)GetNewRequest(redirectUrl).GetResponse();
                }

                text = getHtmlText(response);
                LogMessage(text);
            }

            // The checks run in this order and the first match decides: success marker, the
            // new-password field (change required), the client field of the plain login form
            // (rejected credentials), the SecurID field again (wrong token). Any other page is
            // reported as UserLocked.
            if (text.IndexOf("<meta name=\"topas\" content=\"3C72E8E7-BBE2-4abe-B009-5AB508E15368\"/>") >= 0)
            {
                loggedIn = true;
                return LoginResult.Success;
            }
            else if (text.IndexOf("<input class=\"inputpw-text\" autocomplete=\"off\" name=\"isiwebnewpw1\" type=\"password\"") >= 0)
            {
                return LoginResult.PasswordChangeRequired;
            }
            else if (text.IndexOf("<input class=\"inputtext\" autocomplete=\"off\" name=\"client\"") >= 0)
            {
                return LoginResult.Failed;
            }
            else if (text.IndexOf("name=\"isiwebpasswdInput\"") >= 0)
            {
                LogMessage("Login failed: Probably wrong SecurID");
                return LoginResult.Failed;
            }
            else
            {
                return LoginResult.UserLocked;
            }
        }

        public LoginRequiredResult LoginRequired
        {
            get
            {
                if (!loggedIn)
                {
                    return LoginRequiredResult.Yes;
                }
                return LoginRequiredResult.No;
            }
        }

        /// <summary>
        /// All three portal URLs are built from the same two app settings; only the query part
        /// differs.
        /// </summary>
        public string LoginURL => string.Format("{0}/{1}/pm.asp?login", ConfigurationManager.AppSettings["EFTTopasURL"], ConfigurationManager.AppSettings["EFTTopasWESApplicationName"]);

        private string EngineURL => string.Format("{0}/{1}/pm.asp", ConfigurationManager.AppSettings["EFTTopasURL"], ConfigurationManager.AppSettings["EFTTopasWESApplicationName"]);

        private string LogoutURL => string.Format("{0}/{1}/pm.asp?logout", ConfigurationManager.AppSettings["EFTTopasURL"], ConfigurationManager.AppSettings["EFTTopasWESApplicationName"]);

        public LoginResult Login(string username, string password, string secureId) => DoLogin(username, password, null, secureId);

        public void Logout()
        {
            HttpWebRequest httpWebRequest = GetNewRequest(LogoutURL);
            // KeepAlive is off, so the connection is closed after the logout reply.
            httpWebRequest.KeepAlive = false;

            ((HttpWebResponse)httpWebRequest.GetResponse()).Close();

            // The flag is cleared only after the logout request returns; if GetResponse throws,
            // loggedIn stays true.
            loggedIn = false;
        }

        /// <summary>
        /// Requests the engine page with StartImpersonate and the name inserted as given. Returns
        /// true only when the reply has the portal marker and also contains SuspendImpersonate.
        /// </summary>
        public bool ImpersonateUser(string impersonateUserName)
        {

            if (LoginRequired != LoginRequiredResult.No)
            {
                throw new Exception("Login required");
            }

            string url = string.Format("{0}?StartImpersonate={1}", EngineURL, impersonateUserName);

            HttpWebResponse httpWebResp = this.sendWebRequest(url, default);

            string htmlText = getHtmlText(httpWebResp);

            return (htmlText.IndexOf("<meta name=\"topas\" content=\"3C72E8E7-BBE2-4abe-B009-5AB508E15368\"/>") >= 0) && (htmlText.IndexOf("SuspendImpersonate") >= 0);

        }

        /// <summary>
        /// Reruns the whole login with the new-password fields filled in. Success means the portal
        /// accepted the change and the session is logged in.
        /// </summary>
        public LoginResult ChangePassword(string username, string password, string newPassword)
        {
            return DoLogin(username, password, newPassword, null);
        }

        public void SetConfiguration(int configuration)
        {
            // Only the IsNKTU flag is read. When it is set, export queries become for example
            // export-structure-nktu. The amount format is always minor.
            urlAddition = ((configuration & (int)EFTConfigurationFlag.IsNKTU) != 0) ? "-nktu" : "";
            amountFormat = "minor";
        }


        public XDocument GetMerchantStructure()
        {
            if (LoginRequired != LoginRequiredResult.No)
            {
                throw new Exception("Login required");
            }

            string url = EngineURL + "?export-structure" + urlAddition;

            // Timeout 300000 ms is five minutes. This first download is only logged; the returned
            // document comes from a second request to the same URL.
            XmlDocument xmlDoc = this.receiveXmlDocument(url, 300000);
            LogMessage(xmlDoc);

            XDocument responseXml = this.receiveXDocument(url, 300000);
            LogMessage(responseXml);

            return responseXml;
        }

        public XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo)
        {
            if (LoginRequired != LoginRequiredResult.No)
            {
                throw new Exception("Login required");
            }

            // Example: sequence 120, 50 records, NKTU set gives
            // EngineURL?export-data-detailed-nktu(AmountFormat=minor&ExportSeq=120&recordcount=50).
            // Timeout 600000 ms is ten minutes.
            string url = string.Format("{0}?export-data-detailed{1}(AmountFormat={2}&ExportSeq={3}&recordcount={4})", EngineURL, urlAddition, amountFormat, sequenceNo, maxDataBlocNumber);

            XDocument xmlDoc = this.receiveXDocument(url, 600000);
            LogMessage(xmlDoc);

            // Both out values come from the root attributes the server returns, and each is 0 when
            // its attribute is missing.
            startSequenceNo = this.GetExportSeq(xmlDoc, true);
            endSequenceNo = this.GetExportSeq(xmlDoc, false);

            return xmlDoc;
        }

        /// <summary>
        /// Uses the first file as the base, sets its LastExportSeq to the last file's value, and
        /// appends the reimbursement elements of every later file. Example: pages ending at 150,
        /// 200 and 260 give one document with the first page's FirstExportSeq and LastExportSeq
        /// 260. An empty list makes First throw. A single file is returned unchanged in content.
        /// The first file must have a LastExportSeq attribute, or the assignment throws on null.
        /// </summary>
        public XmlDocument ConsolidateFinancialFiles(IList<string> receivedFiles)
        {
            XmlDocument firstFile = new XmlDocument();
            firstFile.Load(receivedFiles.First());
            XmlDocument lastDoc = new XmlDocument();
            lastDoc.Load(receivedFiles.Last());
            long lastExportSeq = GetExportSeq(lastDoc, false);
            firstFile.SelectSingleNode("export-data/@LastExportSeq").Value = lastExportSeq.ToString();
            XmlNode exportData = firstFile.SelectSingleNode("export-data");

            for (int i = 1; i < receivedFiles.Count; i++)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(receivedFiles[i]);
                foreach (XmlNode node in doc.SelectNodes("export-data/reimbursement"))
                {
                    XmlNode importedNode = firstFile.ImportNode(node, true);
                    exportData.AppendChild(importedNode);
                }
            }
            return firstFile;
        }
    }
}
