/*
 * Talks to the FibuSync web service through one lazily created WCF client: Login trades a username
 * and password for a token, and the data calls send that token to fetch the merchant structure or
 * blocks of financial data. Login records the token, the login time and the credentials. Both data
 * calls first run DoReloginIfRequired, which logs in again with the stored credentials once the
 * token is older than 15 minutes. Financial responses are checked by Common.ParseSeqNumbersForRAF,
 * and saved response files are merged by Common.ConsolidateFinancialFilesForRAF. A token that was
 * never obtained is not fetched by DoReloginIfRequired, so Login has to succeed before the data
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;

using Raldatec.Utils.Common;
using Raldatec.EFTConnect.CcvEFT;
using System.ServiceModel.Configuration;

namespace Raldatec.EFTConnect
{
    /// <summary>
    /// holds the calls for EFTConnect
    /// </summary>
    public class ConnectEFTCCV : ConnectBase, IConnectEFT
    {
        /// <summary>
        /// LoginRequired compares the minutes since loginTime against this value with a strict
        /// greater-than, so a token is still treated as valid at exactly 15 minutes.
        /// </summary>
        private const int tokenExpireTime = 15;   
            // in minutes; server expire time is 20 minutes; so let 5 minutes for data transfer
        private FibuSyncPortTypeClient client = null;

        /// <summary>
        /// Holds the result of the last Login call. A failed login can leave it as an empty string
        /// rather than null, so LoginRequired then checks the timer instead of returning Yes.
        /// </summary>
        private string tokenId;
        private DateTime loginTime;

        /// <summary>
        /// Kept from the last successful Login so that DoReloginIfRequired can log in again without
        /// the caller.
        /// </summary>
        private string username;
        private string password;

        public ConnectEFTCCV()
        {
        }

        /// <summary>
        /// Creates the client on first use with fixed service credentials and reuses that same
        /// instance afterwards, so proxy settings applied in Login stay in effect for later calls.
        /// </summary>
        protected FibuSyncPortTypeClient ServiceClient
        {
            get
            {
                if (client == null)
                {
                    client = new FibuSyncPortTypeClient();
                    client.ClientCredentials.UserName.UserName = "fibusync";
                    client.ClientCredentials.UserName.Password = "SERVICE_PASSWORD_PLACEHOLDER";
                }

                return client;
            }
        }

        /// <summary>
        /// Logs in again only on SessionTimeout. A missing token (LoginRequired Yes) is passed
        /// over, and a failed relogin surfaces as an exception instead of a LoginResult.
        /// </summary>
        private void DoReloginIfRequired()
        {
            if (LoginRequired == LoginRequiredResult.SessionTimeout)
            {
                if (Login(username, password, null) != LoginResult.Success)
                {
                    throw new ApplicationException("Relogin faild.");
                }
            }
        }

        #region IConnectEFT Members

        public LoginRequiredResult LoginRequired
        {
            get
            {
                // check for tokenid
                if (this.tokenId == null)
                {
                    return LoginRequiredResult.Yes;
                }

                // Example: login at 10:00 and a check at 10:16 gives 16 > 15, so the result is
                // SessionTimeout.
                TimeSpan ts = DateTime.Now.Subtract(this.loginTime);
                if (ts.TotalMinutes > tokenExpireTime)
                {
                    return LoginRequiredResult.SessionTimeout;
                }

                return LoginRequiredResult.No;
            }
        }

        public string LoginURL
        {
            // Reading this property also creates the client if it does not exist yet.
            get { return ServiceClient.Endpoint.Address.Uri.AbsoluteUri; }
        }

        public LoginResult Login(string username, string password, string secureId)
        {
            if (!string.IsNullOrEmpty(ProxyAddress))
            {
                // Assumes the endpoint uses a BasicHttpBinding, because the as cast gives null for
                // any other binding type.
                BasicHttpBinding httpBinding = ServiceClient.Endpoint.Binding as BasicHttpBinding;
                httpBinding.ProxyAddress = new Uri(ProxyAddress);
                httpBinding.BypassProxyOnLocal = false;
                httpBinding.UseDefaultWebProxy = false;
            }

            // The request is logged while it holds a row of asterisks of the same length, and the
            // real password is put in only afterwards.
            string hiddenPassword = new string('*', password.Length);
            GetUniqueIDRequest request = new GetUniqueIDRequest(username, hiddenPassword);
            LogMessage(request, false);
            request.Password = password;
            string result = ServiceClient.GetUniqueID(request).@return;
            LogMessage(result);

            // The old token is overwritten before the check, so a failed login discards it even
            // though loginTime and the stored credentials keep their earlier values.
            this.tokenId = Common.ParseUniqueID(result);
            if (string.IsNullOrEmpty(this.tokenId))
            {
                return LoginResult.Failed;
            }

            this.loginTime = DateTime.Now;

            this.username = username;
            this.password = password;
            return LoginResult.Success;
        }

        public void Logout()
        {
        }

        public void SetConfiguration(int configuration)
        {
        }

        public bool ImpersonateUser(string impersonateUserName)
        {
            // not valid here
            throw new NotSupportedException();
        }

        public LoginResult ChangePassword(string username, string password, string newPassword)
        {
            // to change the password there is a connect.ChangePasswort(username, password, newPassword) on EFTServer available
            throw new NotSupportedException();
        }

        public XDocument GetMerchantStructure()
        {
            try
            {
                DoReloginIfRequired();

                // A Mandant that contains a semicolon is sent as an empty string; any other
                // Mandant is passed unchanged.
                string mandant = this.Mandant.Contains(";") ? string.Empty : this.Mandant;

                GetMerchantStructureRequest request = new GetMerchantStructureRequest(tokenId, mandant);
                LogMessage(request, false);
                string result = ServiceClient.GetMerchantStructure(request).@return;
                LogMessage(result);

                return XDocument.Parse(result);
            }
            catch (FaultException ex)
            {
                // Service faults are rethrown as plain exceptions that carry only the fault
                // message.
                throw new Exception(ex.Message);
            }
        }

        public XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo)
        {
            try
            {
                DoReloginIfRequired();

                // Example: a last read sequence of 41 requests blocks from 42. The int cast
                // truncates the value before it is widened back to long.
                startSequenceNo = (int)sequenceNo + 1; // last read sequence +1
                GetFinancialDataRequest request = new GetFinancialDataRequest(tokenId, clientId, (int)startSequenceNo, maxDataBlocNumber);
                LogMessage(request, false);
                string result = ServiceClient.GetFinancialData(request).@return;
                LogMessage(result);

                // Passing true requires every block to have the same first eight characters of
                // MctID. The parser throws if the lowest ExportSeq differs from the requested
                // start. Both out values are replaced by the lowest and highest ExportSeq, or by
                // -1 when no rafrsp messages come back.
                return Common.ParseSeqNumbersForRAF(result, true, startSequenceNo, out startSequenceNo, out endSequenceNo);
            }
            catch (FaultException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Appends the root children of each later file under the root element of the first file;
        /// the list must not be empty.
        /// </summary>
        public System.Xml.XmlDocument ConsolidateFinancialFiles(IList<string> receivedFiles)
        {
            return Common.ConsolidateFinancialFilesForRAF(receivedFiles);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the LoggingHandler of the base class.
        /// </summary>
        Raldatec.Utils.Common.NetLogEventHandler IConnectEFT.LoggingHandler
        {
            get
            {
                return this.LoggingHandler;
            }
            set
            {
                this.LoggingHandler = value;
            }
        }

        #endregion  //  IConnectEFT Members
    }
}
