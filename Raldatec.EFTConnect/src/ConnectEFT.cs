using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.EFTConnect
{
    /// <summary>A Wrapper class for Raldatec.EftConnect.Lib.dll.</summary>
    public class ConnectEFT : Component
    {
        /// <summary>
        /// Holds the implementation picked by the EndpointPMS setter. Until EndpointPMS is set it
        /// is null, so every member that delegates to it throws NullReferenceException.
        /// </summary>
        private EndpointPMS endpointPMS;
        private IConnectEFT connectEFT;
        private System.ComponentModel.IContainer components;

        /// <summary>Initializes a new instance of the <see cref="ConnectEFT" />	class.</summary>
        public ConnectEFT()
        {
            InitializeComponent();
        }

        /// <summary>Initializes a new instance of the <see cref="ConnectEFT" />	class.</summary>
        public ConnectEFT(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>Gets or sets the endpoint of the connect interface. <see cref="EndpointPMS" />.</summary>
        public EndpointPMS EndpointPMS
        {
            get => endpointPMS;

            // Each assignment creates a fresh implementation, so ProxyAddress, Mandant,
            // LoggingHandler and configuration flags set earlier are lost. Set EndpointPMS first.
            // ConfigurationFlags keeps its value here but is not pushed to the new instance.
            set
            {
                endpointPMS = value;
                switch (endpointPMS)
                {
                    case EndpointPMS.TopasPMS:
                    {
                        connectEFT = new ConnectEFTTopas();
                        break;
                    }
                    case EndpointPMS.TopasPMSAPI:
                    {
                        connectEFT = new ConnectEFTTopasApi();
                        break;
                    }
                    case EndpointPMS.AdunoPMS:
                    {
                        connectEFT = new ConnectEFTAduno();
                        break;
                    }
                    case EndpointPMS.CcvPMS:
                    {
                        connectEFT = new ConnectEFTCCV();
                        break;
                    }
                    case EndpointPMS.InnPMS:
                    {
                        connectEFT = new ConnectEFTInnocard();
                        break;
                    }
                    case EndpointPMS.CoopPMS:
                    {
                        connectEFT = new ConnectEFTCoop();
                        break;
                    }
                    // Enum values without a case here throw.
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>Gets or sets the proxy address.</summary>
        public string ProxyAddress
        {
            get { return connectEFT.ProxyAddress; }
            set { connectEFT.ProxyAddress = value; }
        }

        /// <summary>Gets or sets the mandant.</summary>
        public string Mandant
        {
            get { return connectEFT.Mandant; }
            set { connectEFT.Mandant = value; }
        }

        /// <summary>Gets or sets the user name.</summary>
        public string Username { get; set; }

        /// <summary>Gets or sets the password.</summary>
        public string Password { get; set; }

        /// <summary>Name of the user to impersonate.</summary>
        public string ImpersonateUserName { get; set; }

        /// <summary>Indicates whether SmartCard secure login is enabled.</summary>
        public string SecureId { get; set; }

        /// <summary>Gets or sets the configuration flags.</summary>
        public int ConfigurationFlags { get; private set; }

        /// <summary>Sets the configuration flag.</summary>
        /// <param name="flag">The flag.</param>
        /// <param name="enabled">if set to <c>true</c> the flag will be enabled.</param>
        public void SetConfigurationFlag(EFTConfigurationFlag flag, bool enabled)
        {
            // Disabling ANDs with the flag XOR 0xFFFF. For example, flag 4 gives the mask 65531
            // (0xFFFB), which clears bit 2. Any bits above the lowest 16 are cleared as well.
            if (enabled)
                ConfigurationFlags |= (int)flag;
            else
                ConfigurationFlags &= (int)flag ^ 65535;

            // The whole accumulated value is pushed each time, not just the changed flag.
            connectEFT.SetConfiguration(ConfigurationFlags);
        }

        /// <summary>Gets the login required.</summary>
        public LoginRequiredResult LoginRequired => connectEFT.LoginRequired;

        /// <summary>Gets or sets the logging handler.</summary>
        /// <value>
        /// The logging handler.
        /// </value>
        public Raldatec.Utils.Common.NetLogEventHandler LoggingHandler
        {
            get { return connectEFT.LoggingHandler; }
            set { connectEFT.LoggingHandler = value; }
        }

        /// <summary>Gets the login URL.</summary>
        public string LoginURL => connectEFT.LoginURL;

        /// <summary>Login to service for account.</summary>
        public LoginResult Login()
        {
            // Only LoginRequiredResult.No skips the call. Both Yes and SessionTimeout go on to log
            // in.
            if (LoginRequired == LoginRequiredResult.No)
                return LoginResult.Success;

            return connectEFT.Login(Username, Password, SecureId);
        }

        /// <summary>Logouts the current login session.</summary>
        public void Logout()
        {
            connectEFT.Logout();
        }

        /// <summary>Changes the password for the current user.</summary>
        /// <param name="newPassword">The new password.</param>
        public LoginResult ChangePassword(string newPassword)
        {
            // On success the stored Password is replaced, so later Login calls and relogins use
            // the new one.
            var result = connectEFT.ChangePassword(Username, Password, newPassword);
            if (result == LoginResult.Success)
                Password = newPassword;

            return result;
        }

        /// <summary>Gets the merchant structure for the current user and the mandant.</summary>
        public XDocument GetMerchantStructure()
        {
            var xmlData = connectEFT.GetMerchantStructure();

            // Only roots without a namespace get the EndpointPMS attribute. See
            // Utils.AppendAttributeEndpointPMS.
            Utils.AppendAttributeEndpointPMS(xmlData, endpointPMS);

            return xmlData;
        }
        
        /// <summary>Gets the financial data as XML.</summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="sequenceNo">The sequence no.</param>
        /// <param name="maxDataBlocNumber">Maximum number of data blocs.</param>
        public XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo)
        {
            var xmlData = connectEFT.GetFinancialData(clientId, sequenceNo, maxDataBlocNumber, out startSequenceNo, out endSequenceNo);
        
            Utils.AppendAttributeEndpointPMS(xmlData, endpointPMS);

            return xmlData;
        }

        /// <summary>ImpersonateUser the wsFibu service, to impersonate a different user and refresh the session.</summary>
        /// <returns></returns>
        public bool ImpersonateUser()
        {
            return connectEFT.ImpersonateUser(ImpersonateUserName);
        }

        /// <summary>Merges the received late and early radius day files.</summary>
        /// <param name="receivedFiles">The received files.</param>
        public XmlDocument ConsolidateFinancialFiles(System.Collections.Generic.IList<string> receivedFiles, bool delete)
        {
            // At least two files are required. An empty list or a single file throws before the
            // service is called.
            if (receivedFiles.Count < 2)
                throw new Exception("ConsolidateFinancialFiles requires more than one file");

            // If consolidation throws, the files are not deleted.
            var xmlData = connectEFT.ConsolidateFinancialFiles(receivedFiles);

            if (delete)
            {
                // Deletion happens only after the merged document exists. It is still only in
                // memory, so the caller must save it or the data is gone.
                foreach (var file in receivedFiles)
                    File.Delete(file);
            }

            return xmlData;
        }

        /// <summary>Set configuration value of currently selected endpoint connection (overwrites config file and configuration flags).</summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void SetEndpointConfigurationValue(string key, object value)
        {
            // Uses the runtime type of the current implementation, so the keys that work depend on
            // EndpointPMS. The key must match a public property name exactly (case-sensitive).
            // Unknown keys are ignored silently. A value of the wrong type makes SetValue throw.
            var connectEftType = connectEFT.GetType();
            var endpointProperyInfo = connectEftType.GetProperty(key);
            if (endpointProperyInfo != null)
                endpointProperyInfo.SetValue(connectEFT, value);
        }

        /// <summary>Releases the resources used by the component.</summary>
        /// <param name="disposing"><c>true</c> to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
