/*
 * Fetches merchant structure and financial export data from a REST API that uses an OAuth 2.0
 * client-credentials bearer token. It then rewrites the API's nested XML into export-data and
 * reimbursement elements with the ExportSeq and FirstExportSeq/LastExportSeq attributes that
 * ConsolidateFinancialFiles reads. Login stores the client id and secret and gets a token. Every
 * API call then goes through CreateApiRequest, which checks the login, renews the token when it is
 * under a minute from expiry and adds the Authorization header. TransformXml recursively flattens
 * wrapper lists, turns leaf elements into attributes, renames them and converts dates and amounts.
 * GetFinancialData then adds sequence bounds and defaults through AddMissingData.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using Raldatec.Utils.Common;
using Newtonsoft.Json;

namespace Raldatec.EFTConnect
{
    public class ConnectEFTTopasApi : ConnectBase, IConnectEFT
    {
        /// <summary>
        /// Deserialized from the token endpoint's JSON reply. ExpiresIn is in seconds; TokenType
        /// becomes the scheme word in the Authorization header.
        /// </summary>
        public class TopasApiAccessToken
        {
            [JsonProperty("access_token")]
            public string AccessToken { get; set; }

            [JsonProperty("expires_in")]
            public int ExpiresIn { get; set; }

            [JsonProperty("token_type")]
            public string TokenType { get; set; }
        }

        /// <summary>
        /// These are read once when the class is first used. A missing or non-numeric timeout
        /// setting makes int.Parse fail inside the type initializer.
        /// </summary>
        private static readonly string apiBaseEndpointAddress = ConfigurationManager.AppSettings["EftTopasApiBaseUrl"];
        private static readonly string tokenEndpointAddress= ConfigurationManager.AppSettings["EftTopasApiTokenUrl"];
        private static readonly string apiExportDataRelativeUrl = ConfigurationManager.AppSettings["EftTopasApiExportDataRelativeUrl"];
        private static readonly string apiOrganizationStructureRelativeUrl = ConfigurationManager.AppSettings["EftTopasApiOrganizationStructureRelativeUrl"];
        /// <summary>
        /// Applied as HttpWebRequest.Timeout, which is in milliseconds.
        /// </summary>
        private static readonly int timeout = int.Parse(ConfigurationManager.AppSettings["EftTopasApiTimeout"]);

        /// <summary>
        /// TransformToAttribute matches these keys against the end of the original leaf name. So
        /// Amount also converts GrossAmount, NetAmount, FeeAmount and DccMerchantAmount. A name
        /// like BatchDate matches both BatchDate and Date, and the entry found first in enumeration
        /// is used.
        /// </summary>
        private static readonly Dictionary<string, Func<string, string>> converters = new Dictionary<string, Func<string, string>>
        {
            { "BatchDate", ConvertDateTime },
            { "TransactionDate", ConvertDateTime },
            { "Date", ConvertDate },
            { "Time", ConvertDateTime },
            { "Amount", ConvertAmountToMinor },
            { "CashPart", ConvertAmountToMinor },
            { "RoundingDifference", ConvertAmountToMinor }
        };

        /// <summary>
        /// Keys are source local names, matched ignoring case. Each value's Key is null when the
        /// rename applies under any parent; otherwise it lists lowercase parent names, tested with
        /// a substring check. In the Value, [Parent] is replaced by the parent's name. Example:
        /// GrossAmount under Transaction becomes TransactionGrossAmount. Under Settlement it stays
        /// GrossAmount. ErrorAmount becomes BatchErrorAmount only under Batch.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, string>> nameReplacements = new Dictionary<string, KeyValuePair<string, string>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Central", new KeyValuePair<string,string>(null, "cpcentral") },
            { "Branch", new KeyValuePair<string,string>(null, "cpbranch") },
            { "OrganizationStructureVersion", new KeyValuePair<string,string>(null, "version") },
            { "OrganizationStructureResult", new KeyValuePair<string,string>(null, "export-structure") },
            { "exportdataresult", new KeyValuePair<string,string>(null, "export-data") },
            { "ExportDataVersion", new KeyValuePair<string,string>(null, "version") },
            { "ReimbursementRn", new KeyValuePair<string,string>(null, "ReimbursementRN") },
            { "ExportSeq", new KeyValuePair<string,string>(null, "ReimbursementExportSeq") },
            { "ErrorAmount", new KeyValuePair<string,string>("batch", "BatchErrorAmount") },
            { "BatchRn", new KeyValuePair<string,string>(null, "BatchRN") },
            { "BatchDate", new KeyValuePair<string,string>(null, "BatchTime") },
            { "TransactionCount", new KeyValuePair<string,string>("batch", "BatchTransactionCount") },
            { "CommissionAmount", new KeyValuePair<string,string>("batch", "BatchCommissionAmount") },
            { "SettlementCurrency", new KeyValuePair<string,string>("transaction", "TransactionCurrency") },
            { "FeeAmount", new KeyValuePair<string,string>(null, "TransactionFeeAmount") },
            { "DccExchangeRate", new KeyValuePair<string,string>(null, "DCCExchangeRate") },
            { "DccMerchantAmount", new KeyValuePair<string,string>(null, "DCCMerchantAmount") },
            { "DccCardCurrency", new KeyValuePair<string,string>(null, "DCCCardCurrency") },
            { "DccKickbackAmount", new KeyValuePair<string,string>(null, "DCCKickbackAmount") },
            { "TransactionDate", new KeyValuePair<string,string>(null, "TransactionTime") },
            { "GrossAmount", new KeyValuePair<string,string>("transaction,batch", "[Parent]GrossAmount") },
            { "NetAmount", new KeyValuePair<string,string>("transaction,batch", "[Parent]NetAmount") },
            { "OriginalAmount", new KeyValuePair<string,string>(null, "[Parent]OriginalAmount") },
            { "OriginalCurrency", new KeyValuePair<string,string>(null, "[Parent]OriginalCurrency") }
        };

        /// <summary>
        /// Wrapper lists whose children are lifted straight into the wrapper's parent. For example,
        /// Settlement/Batches/Batch becomes settlement/batch.
        /// </summary>
        private static readonly HashSet<string> skipElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Centrals", "Branches", "Reimbursements", "Batches", "Settlements", "Transactions" };
        /// <summary>
        /// The mapped text is removed from matching values before conversion, so a version "V3"
        /// becomes "3". Replace removes every occurrence of it, not just a prefix.
        /// </summary>
        private static readonly Dictionary<string, string> stripValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "OrganizationStructureVersion", "V" }, { "ExportDataVersion", "V" } };

        private CookieContainer cookieContainer;
        private bool loggedIn;
        private string clientId;
        private string clientSecret;
        /// <summary>
        /// Null until the first GetToken. Login fetches a token only when none is held, so a later
        /// login with other credentials keeps the old token until RefreshToken renews it.
        /// </summary>
        private TopasApiAccessToken token;
        /// <summary>
        /// Defaults to DateTime.MinValue, so the first RefreshToken always fetches a token.
        /// </summary>
        private DateTime tokenExpirationDateTime;

        NetLogEventHandler IConnectEFT.LoggingHandler { get => base.LoggingHandler; set => base.LoggingHandler = value; }

        public LoginRequiredResult LoginRequired => loggedIn ? LoginRequiredResult.No : LoginRequiredResult.Yes;
        /// <summary>
        /// Returns the token endpoint, because there is no login page.
        /// </summary>
        public string LoginURL => ConfigurationManager.AppSettings["EftTopasApiTokenUrl"];

        public LoginResult ChangePassword(string username, string password, string newPassword) => throw new NotSupportedException();

        public LoginResult PasswordChangeRequired(string username, string password, string newPassword) => throw new NotSupportedException();

        /// <summary>
        /// Same merge as the portal connector, except the last file is read as an XDocument. An
        /// empty list throws, and the first file must already carry LastExportSeq.
        /// </summary>
        public XmlDocument ConsolidateFinancialFiles(IList<string> receivedFiles)
        {
            XmlDocument firstFile = new XmlDocument();
            firstFile.Load(receivedFiles.First());
            XDocument lastDoc = XDocument.Load(receivedFiles.Last());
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

        public XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo)
        {
            // The API takes the last exported sequence and a count. Its reply is transformed
            // before AddMissingData derives the out values from the reimbursements it contains.
            var request = CreateApiRequest($"{apiExportDataRelativeUrl}?lastExportSeq={sequenceNo}&count={maxDataBlocNumber}");
            var responseXml = GetApiResponseXml(request);
            var transformedXml = TransformXml(responseXml);
            AddMissingData(out startSequenceNo, out endSequenceNo, transformedXml);
            return transformedXml;
        }

        public XDocument GetMerchantStructure()
        {
            var request = CreateApiRequest(apiOrganizationStructureRelativeUrl);
            var responseXml = GetApiResponseXml(request);
            // No AddMissingData here. The renamed root of this document is export-structure.
            return TransformXml(responseXml);
        }

        public bool ImpersonateUser(string impersonateUserName) => throw new NotSupportedException();

        /// <summary>
        /// Trims the credentials and requests a token only when none is held. Any exception,
        /// whether a network error, an HTTP error status or bad JSON, is logged and reported as
        /// Failed, and loggedIn is left unchanged.
        /// </summary>
        public LoginResult Login(string username, string password, string secureId)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                this.clientId = username?.Trim();
                this.clientSecret = password?.Trim();

                if (this.token == null)
                {
                    this.GetToken();
                }

                this.loggedIn = true;
                return LoginResult.Success;
            }
            catch (Exception ex)
            {
                this.LogMessage("Login Failed: " + ex.Message);
                return LoginResult.Failed;
            }

        }

        /// <summary>
        /// Only clears the local flag. The token stays cached and no request is sent.
        /// </summary>
        public void Logout() => this.loggedIn = false;

        /// <summary>
        /// The configuration is ignored; amounts are always converted to minor units.
        /// </summary>
        public void SetConfiguration(int configuration) { }

        private static string ConvertDate(string value)
        {
            // DateTime.Parse uses the current culture, so the input format it accepts depends on
            // the machine.
            DateTime dt = DateTime.Parse(value);
            return dt.ToString("dd.MM.yyyy");
        }

        private static string ConvertDateTime(string value)
        {
            DateTime dt = DateTime.Parse(value);
            return dt.ToString("dd.MM.yyyy HH:mm:ss");
        }

        /// <summary>
        /// Parses with the de-CH culture and NumberStyles.Any, multiplies by 100 and rounds to a
        /// long. Example: "12.34" gives 1234. Convert.ToInt64 rounds halves to even, so 0.125 gives
        /// 12. Text that does not parse is returned unchanged.
        /// </summary>
        private static string ConvertAmountToMinor(string value)
        {
            bool result = decimal.TryParse(value, NumberStyles.Any, new CultureInfo("de-CH"), out decimal decimalValue);

            if (result)
            {
                return Convert.ToString(Convert.ToInt64(decimalValue * 100M));
            }

            return value;
        }

        /// <summary>
        /// Walks the reimbursement elements in document order. The first one's
        /// ReimbursementExportSeq becomes the start and the last one's becomes the end. Example:
        /// 121, 122, 125 give 121 and 125. With no reimbursements both are 0. Every settlement gets
        /// FinAdjAmount="0". The root gets the sequence bounds and AmountFormat=minor. The root
        /// must be export-data, and each reimbursement must have the sequence attribute, or this
        /// throws.
        /// </summary>
        private void AddMissingData(out long startSequenceNo, out long endSequenceNo, XDocument transformedXml)
        {
            XElement rootNode = transformedXml.Element("export-data");
            bool isFirst = true;
            startSequenceNo = 0;
            endSequenceNo = 0;

            foreach (XElement transaction in rootNode.Elements("reimbursement"))
            {
                if (isFirst)
                {
                    startSequenceNo = long.Parse(transaction.Attribute("ReimbursementExportSeq").Value);
                }

                endSequenceNo = long.Parse(transaction.Attribute("ReimbursementExportSeq").Value);

                foreach (XElement settlement in transaction.Elements("settlement"))
                {
                    settlement.Add(new XAttribute("FinAdjAmount", "0"));
                }

                isFirst = false;
            }

            rootNode.Add(new XAttribute("FirstExportSeq", startSequenceNo));
            rootNode.Add(new XAttribute("LastExportSeq", endSequenceNo));
            rootNode.Add(new XAttribute("AmountFormat", "minor"));
            transformedXml.Declaration = new XDeclaration("1.0", "utf-8", "");
        }

        private void CheckLogin()
        {
            if (this.LoginRequired != LoginRequiredResult.No)
            {
                throw new Exception("Login required");
            }
        }

        /// <summary>
        /// The login check runs before RefreshToken, so a logged-out call never contacts the token
        /// endpoint. The refresh runs before the header is built, so the header uses the current
        /// token. The base URL and the relative path are joined with a slash.
        /// </summary>
        private HttpWebRequest CreateApiRequest(string relativeRequestUrl)
        {
            CheckLogin();

            RefreshToken();

            relativeRequestUrl = apiBaseEndpointAddress + "/" + relativeRequestUrl;
            HttpWebRequest request = CreateRequest(relativeRequestUrl);

            request.Headers.Add("Authorization", this.token.TokenType + " " + this.token.AccessToken);
            request.Timeout = timeout;
            request.Accept = "application/xml";

            return request;
        }

        private HttpWebRequest CreateRequest(string targetUrl)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(targetUrl);
            request.AllowAutoRedirect = false;
            SetWebReqProxy(request);

            return request;
        }

        private XDocument GetApiResponseXml(HttpWebRequest request)
        {
            // GetResponse throws a WebException for error statuses. The body is read whole before
            // parsing.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            string content = GetContent(response.GetResponseStream());
            response.Close();

            return XDocument.Parse(content);
        }

        private string GetContent(Stream responseStream)
        {
            using (StreamReader reader = new StreamReader(responseStream))
            {
                return reader.ReadToEnd();
            }
        }

        private long GetExportSeq(XDocument doc, bool isFirst)
        {
            var attribute = doc.Element("export-data").Attribute(isFirst ? "FirstExportSeq" : "LastExportSeq");

            if (attribute != null)
            {
                return long.Parse(attribute.Value);
            }

            return 0L;
        }

        /// <summary>
        /// Builds a Basic header from the URL-encoded id and secret joined by a colon and
        /// Base64-encoded. It posts grant_type=client_credentials and stores the reply through
        /// SetTokenInfo.
        /// </summary>
        private void GetToken()
        {
            string clientIdForAuthentication = HttpUtility.UrlEncode(this.clientId);
            string clientSecretForAuthentication = HttpUtility.UrlEncode(this.clientSecret);

            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(clientIdForAuthentication + ":" + clientSecretForAuthentication));

            HttpWebRequest httpWebRequest = CreateRequest(tokenEndpointAddress);
            httpWebRequest.Headers.Add("Authorization", "Basic " + credentials);

            string requestParameters = "grant_type=client_credentials";
            byte[] data = Encoding.UTF8.GetBytes(requestParameters);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.ContentLength = data.Length;

            Stream stream = httpWebRequest.GetRequestStream();
            stream.Write(data, 0, data.Length);
            stream.Close();
            HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();

            this.SetTokenInfo(response.GetResponseStream());

            response.Close();
        }

        private void RefreshToken()
        {
            // Renews when the token expires within a minute. Example: expires_in 3600 lets one
            // token serve about 59 minutes. Both times are local clock readings.
            if (this.tokenExpirationDateTime < DateTime.Now.AddMinutes(1))
            {
                GetToken();
            }
        }

        private void SetTokenInfo(Stream responseStream)
        {
            string content = GetContent(responseStream);

            this.token = JsonConvert.DeserializeObject<TopasApiAccessToken>(content);
            // Expiry is counted from the moment the reply has been read, not from when the request
            // was sent.
            this.tokenExpirationDateTime = DateTime.Now.AddSeconds(this.token.ExpiresIn);
        }

        private void SetWebReqProxy(HttpWebRequest httpWebRequest)
        {
            if (!string.IsNullOrEmpty(ProxyAddress))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var proxy = new WebProxy(ProxyAddress);
                proxy.Credentials = CredentialCache.DefaultCredentials;
                httpWebRequest.Proxy = proxy;
                httpWebRequest.Credentials = proxy.Credentials;
            }
        }
        /// <summary>
        /// Yields the transformed children of a container lazily; each is an element for a child
        /// with children and an attribute for a leaf. Wrapper children are replaced by their own
        /// transformed children, so an empty wrapper yields nothing. Names are taken from
        /// LocalName, so namespaces are dropped. Two leaves under one element that map to the same
        /// attribute name make XElement throw.
        /// </summary>
        private IEnumerable<XObject> TransformContainer(XContainer container)
        {
            var excludedTerminalIds = new[] { "X30010174" };
            var elementContainer = container as XElement;
            if (elementContainer != null)
            {
                var ns = elementContainer.GetDefaultNamespace();
                // For a Batch whose first TerminalId is in the listed set, ExternTerminalId is
                // blanked in the source element before its children are emitted.
                if (elementContainer.Name == ns + "Batch" && elementContainer.Elements(ns + "TerminalId").Any() &&
                    excludedTerminalIds.Contains(elementContainer.Elements(ns + "TerminalId").First().Value))
                {
                    var externTerminalId = elementContainer.Elements(ns + "ExternTerminalId").FirstOrDefault();
                    if (externTerminalId != null)
                        externTerminalId.Value = "";
                }
            }

            foreach (var child in container.Elements())
            {
                if (skipElements.Contains(child.Name.LocalName))
                {
                    foreach (var ret in this.TransformContainer(child))
                    {
                        yield return ret;
                    }
                }
                else if (child.HasElements)
                {
                    // The parent passed is the source parent's local name. For an element lifted
                    // out of a wrapper, that is the wrapper's name, for example Batches.
                    yield return this.TransformToElement(child, child.Parent?.Name.LocalName);
                }
                else
                {
                    yield return this.TransformToAttribute(child.Name.LocalName, child.Value, child.Parent?.Name.LocalName);
                }
            }
        }
        /// <summary>
        /// Example: NetAmount with parent Batch finds the key "transaction,batch", which contains
        /// "batch", and returns BatchNetAmount. Names with no entry are returned as they are.
        /// </summary>
        private string TransformName(string name, string parent)
        {
            if (nameReplacements.TryGetValue(name, out var replacement))
            {
                return replacement.Key == null || replacement.Key.Contains(parent.ToLower())
                    ? replacement.Value.Replace("[Parent]", parent)
                    : name;
            }

            return name;
        }

        /// <summary>
        /// Stripping and conversion run first and use the original name; only then is the name
        /// replaced. Example: ExportDataVersion "V3" becomes version="3"; Amount "12.50" becomes
        /// Amount="1250".
        /// </summary>
        private XAttribute TransformToAttribute(string name, string value, string parent)
        {
            foreach (var strip in stripValues.Where(s => name.EndsWith(s.Key)))
            {
                value = value.Replace(strip.Value, string.Empty);
            }
            var converter = converters.FirstOrDefault(s => name.EndsWith(s.Key));
            // When no key matches, FirstOrDefault returns the default pair with a null converter,
            // and the value is kept as it is.
            if (!converter.Equals(default(KeyValuePair<string, Func<string, string>>)))
            {
                value = converter.Value(value);
            }

            return new XAttribute(TransformName(name, parent), value);
        }

        /// <summary>
        /// Element names are lowercased after renaming, so Reimbursement becomes reimbursement and
        /// exportdataresult becomes export-data; attribute names keep their case.
        /// </summary>
        private XElement TransformToElement(XElement element, string parent) => new XElement(this.TransformName(element.Name.LocalName, parent).ToLower(), this.TransformContainer(element));

        /// <summary>
        /// The source's own root element is transformed into the new document's single root. The
        /// source declaration is not copied; AddMissingData sets one for export data.
        /// </summary>
        private XDocument TransformXml(XDocument responseXml)
        {
            XDocument xDocument = new XDocument();
            xDocument.Add(this.TransformContainer(responseXml));
            return xDocument;
        }
    }
}
