using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.EFTConnect
{
    /// <summary>Implementation of the AdunoEFT interface.</summary>
    /// <seealso cref="Raldatec.Utils.Common.ConnectBase" />
    public class ConnectEFTAduno : Raldatec.Utils.Common.ConnectBase, IConnectEFT
    {
        /// <summary>
        /// Minutes. A token older than this is reported as SessionTimeout.
        /// </summary>
        private const int tokenExpireTime = 15;
        private AdunoEFT.ExternalServiceClient client;
        private string tokenId;
        private DateTime loginTime;
        private string username, password;

        #region Constructor/Destructor

        /// <summary>Initializes a new instance of the <see cref="ConnectEFTAduno" />	class.</summary>
        public ConnectEFTAduno()
        {
        }

        /// <summary>
        /// Runs before each API request. It only renews an expired token with the credentials
        /// cached by the last successful Login. When no token exists yet (Yes), it does not log in.
        /// </summary>
        void DoReloginIfRequired()
        {
            if (LoginRequired == LoginRequiredResult.SessionTimeout)
            {
                if (Login(username, password, null) != LoginResult.Success)
                    throw new ApplicationException("Relogin faild.");
            }
        }

        #endregion

        #region Properties

        /// <summary>Gets the service client.</summary>
        /// <value>The client.</value>
        protected AdunoEFT.ExternalServiceClient ServiceClient
        {
            get
            {
                // Created once and reused. The proxy settings applied in Login are made on this
                // same instance.
                if (client == null)
                    client = new AdunoEFT.ExternalServiceClient();

                return client;
            }
        }

        /// <summary>Gets the login required.</summary>
        public LoginRequiredResult LoginRequired
        {
            get
            {
                if (tokenId == null)
                    return LoginRequiredResult.Yes;

                // Local clock. Expiry is strictly greater than 15 minutes: with a login at 10:00,
                // the state at 10:15:30 is 15.5 > 15, so SessionTimeout.
                var durationSinceLogin = System.DateTime.Now.Subtract(loginTime);
                if (durationSinceLogin.TotalMinutes > tokenExpireTime)
                    return LoginRequiredResult.SessionTimeout;

                return LoginRequiredResult.No;
            }
        }

        /// <summary>Gets the login URL.</summary>
        public string LoginURL { get { return ServiceClient.Endpoint.Address.Uri.AbsoluteUri; } }

        /// <summary>Login to service for account.</summary>
        /// <param name="username">The user.</param>
        /// <param name="password">The password.</param>
        /// <param name="secureId">The secure id (not used).</param>
        /// <returns></returns>
        public LoginResult Login(string username, string password, string secureId)
        {
            if (!string.IsNullOrEmpty(ProxyAddress))
            {
                // Requires the configured binding to be a BasicHttpBinding. Any other type gives
                // null here and fails on the next line.
                var binding = ServiceClient.Endpoint.Binding as System.ServiceModel.BasicHttpBinding;
                binding.ProxyAddress = new System.Uri(ProxyAddress);
                binding.BypassProxyOnLocal = false;
                binding.UseDefaultWebProxy = false;
            }

            // The masked copy exists only for the log, so the real password is never logged.
            // password must not be null.
            var starPwd = new string('*', password.Length);
            var cmdStar = new AdunoEFT.GetUniqueIDRequest(username, starPwd);
            LogMessage(cmdStar);

            var cmd = new AdunoEFT.GetUniqueIDRequest(username, password);
            var resultXML = ServiceClient.GetUniqueID(cmd).GetUniqueIDResult;
            LogMessage(resultXML);
            // An empty or null parse result counts as a failed login.
            tokenId = Common.ParseUniqueID(resultXML);
            if (string.IsNullOrEmpty(tokenId))
                return LoginResult.Failed;

            loginTime = System.DateTime.Now;

            // Cached only after success, for DoReloginIfRequired.
            this.username = username;
            this.password = password;

            return LoginResult.Success;
        }

        /// <summary>Logout (not supported).</summary>
        public void Logout()
        {
            return;
        }

        /// <summary>Sets the configuration (not supported).</summary>
        /// <param name="configuration">The configuration (not supported).</param>
        public void SetConfiguration(int configuration)
        {
            return;
        }

        /// <summary>ImpersonateUser the service, to impersonate a different user and refresh the session (not supported).</summary>
        public bool ImpersonateUser(string impersonateUserName)
        {
            throw new NotSupportedException();
        }

        /// <summary>Changes the password for the current user (not supported).</summary>
        /// <param name="newPassword">The new password.</param>
        public LoginResult ChangePassword(string username, string password, string newPassword)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region API-Interface

        /// <summary>Gets the merchant structure for the current user and the mandant.</summary>
        public XDocument GetMerchantStructure()
        {
            try
            {
                DoReloginIfRequired();

                // A Mandant containing ';' sends an empty root merchant id. Otherwise Mandant
                // itself is the root. Mandant must not be null.
                var rootMerchantId = Mandant.Contains(';') ? string.Empty : Mandant;

                var cmd = new AdunoEFT.GetMerchantStructureRequest(tokenId, rootMerchantId);
                LogMessage(cmd);

                var result = ServiceClient.GetMerchantStructure(cmd).GetMerchantStructureResult;
                LogMessage(result);

                return XDocument.Parse(result);
            }
            catch (FaultException ex)
            {
                var msg = ex.Message;
                if (msg.Contains("InvalidRootMerchantIdException"))
                    msg = string.Format("Invalid Root Merchant ID '{0}' for current user.", Mandant);

                // Rethrown as a plain Exception, so callers cannot catch FaultException from here.
                throw new Exception(msg);
            }
        }

        /// <summary>Gets the financial data as XML.</summary>
        public XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo)
        {
            try
            {
                DoReloginIfRequired();

                // Divergence between sequence number and sequence number in response of API calls (SEQ should be 1485)
                //
                // Expectation from API documentation:
                // If series is triggered through SeqNr 149587002 a next export-query has to be carried out on SeqNr 149587002
                // and not on the “adn:SeqStartNo” value of the export-element of the radius-file (e.g. 149587003).
                //
                // Expectation from the supported radius file example:
                // If series is triggered through SeqNr 109421742 a next export-query has to be carried out on SeqNr 109421743
                // and not on the “adn:SeqStartNo” value of the export-element of the radius-file (e.g. 109421744).
                List<string> data_blocs;
                // The request starts one past the given number. For example, 109421742 requests
                // 109421743. This value is overwritten by the parse at the end.
                startSequenceNo = sequenceNo + 1; /*Request next number after excpected SeqStartNo*/
                // The cast wraps silently for values above int.MaxValue (2147483647).
                var cmd = new AdunoEFT.GetFinancialDataRequest(tokenId, clientId, (int)startSequenceNo, maxDataBlocNumber);
                LogMessage(cmd);
                data_blocs = ServiceClient.GetFinancialData(cmd).GetFinancialDataResult;

                var result = string.Empty;
                // The wrapper is in the same namespace as XmlNamespace.AdunoEftUri. Being
                // namespaced, it is not tagged by AppendAttributeEndpointPMS. An empty bloc list
                // yields just this element.
                result = "<adn:FinancialData xmlns:adn='http://www.aduno.ch' adn:version='1.0'>";
                foreach (string bloc in data_blocs)
                {
                    // Remove the XML declaration from each bloc: <?xml version="1.0" encoding="UTF-8"?>
                    result += bloc.Remove(0, 38);
                }
                result += "</adn:FinancialData>";
                LogMessage(result);

                // startSequenceNo is read as an argument before the out parameter overwrites it.
                return Common.ParseSeqNumbersForRAF(result, false, startSequenceNo, out startSequenceNo, out endSequenceNo);
            }
            catch (FaultException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>Merges the received late and early radius day files (just delegated to 'Common'-helper file).</summary>
        /// <param name="receivedFiles">The received files.</param>
        public XmlDocument ConsolidateFinancialFiles(System.Collections.Generic.IList<string> receivedFiles)
        {
            return Common.ConsolidateFinancialFilesForRAF(receivedFiles);
        }
        #endregion

        /// <summary>Gets or sets the logging handler.</summary>
        Raldatec.Utils.Common.NetLogEventHandler IConnectEFT.LoggingHandler
        {
            get { return base.LoggingHandler; }
            set { base.LoggingHandler = value; }
        }
    }

    /// <summary>Aduno EFT XML namespaces.</summary>
    public class XmlNamespace
    {
        public const string Ep2Uri = "http://www.eftpos2000.ch";
        /// <summary>
        /// Same URI as the literal in the Aduno FinancialData wrapper.
        /// </summary>
        public const string AdunoEftUri = "http://www.aduno.ch";
        public const string InnocardEftUri = "http://www.innocard.ch";
        public const string camt053Uri = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.04";
    }

    /// <summary>Internal Topas configuration values parsed from config</summary>
    public class TopasConfig
    {
        public string Username { set; get; }
        public string Password { set; get; }
        public string Client { set; get; }
        public string ApiClientId { set; get; }
        public string ApiClientSecret { set; get; }
        public int MaxDataBlocNumber { set; get; }
        public int? RequestTimeout { set; get; }
        public long LastExportSeq { set; get; }
        public string ApiBaseEndpoint { set; get; }
        public string ApiOAuthEndpoint { set; get; }
        public string LoginEndpoint { set; get; }
        public string TokenEndpoint { set; get; }
    }
}
