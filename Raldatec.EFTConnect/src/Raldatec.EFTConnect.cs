namespace Raldatec.EFTConnect
{
    /// <summary>
    /// Defines special connect behavior.
    /// </summary>
    public enum EFTConfigurationFlag
    {
        /// <summary>
        /// SetConfiguration receives these flags combined into an int bitmask, so each flag needs
        /// its own bit. A new flag would take 0x2, then 0x4.
        /// </summary>
        IsNKTU = 0x1
    }
}

namespace Raldatec.EFTConnect
{
    using System.ComponentModel;

    /// <summary>
    /// Defines the PMS endpoint types.
    /// </summary>
    public enum EndpointPMS
    {
        /// <summary>
        /// Members take implicit values in order starting at 0, so None is the default. Inserting a
        /// member renumbers every later one; add new members at the end if the values are stored.
        /// </summary>
        None,
        [Description("SIX")]
        TopasPMS,
        [Description("http://www.aduno.ch")] 
        AdunoPMS,
        /// <summary>
        /// This description matches the inn namespace URI used in the sample XML documents.
        /// </summary>
        [Description("http://www.innocard.ch")]
        InnPMS,
        [Description("CCV")]
        CcvPMS,
        [Description("Coop")]
        CoopPMS,
        [Description("SIX API")]
        TopasPMSAPI
    }
}

namespace Raldatec.EFTConnect
{
    /// <summary>
    /// An Interface defining a facade for the EFTConnect.
    /// </summary>
    public interface IConnectEFT
    {
        /// <summary>
        /// Sets the connect configuration.
        /// </summary>
        /// <param name="configuration">A bitmask of special connect behavior.</param>
        void SetConfiguration(int configuration);

        /// <summary>
        /// PasswordChangeRequired means the login went through with an expired password. Callers
        /// must branch on the result rather than treat every non-Success value as a plain failure.
        /// </summary>
        LoginResult Login(string username, string password, string secureId);

        LoginResult ChangePassword(string username, string password, string newPassword);

        void Logout();


        bool ImpersonateUser(string impersonateUserName);

        /// <summary>
        /// Gets the login required result.
        /// </summary>
        LoginRequiredResult LoginRequired { get; }

        /// <summary>
        /// Gets the authentication URL.
        /// </summary>
        /// <returns>String containing the authentication URL.</returns>
        string LoginURL { get; }

        /// <summary>
        /// Gets or sets the handler for logging <see cref="Raldatec.Utils.Common.NetLogEventArgs"/>.
        /// </summary>
        Raldatec.Utils.Common.NetLogEventHandler LoggingHandler { get; set; }

        /// <summary>
        /// Gets or sets the Mandant.
        /// </summary>
        string Mandant { get; set; }

        /// <summary>
        /// Retrieves the merchant structure.
        /// </summary>
        System.Xml.Linq.XDocument GetMerchantStructure();

        /// <summary>
        /// Retrieves the financial files.
        /// </summary>
        System.Xml.Linq.XDocument GetFinancialData(string clientId, long sequenceNo, int maxDataBlocNumber, out long startSequenceNo, out long endSequenceNo);

        /// <summary>
        /// Gets or sets the proxy address.
        /// </summary>
        string ProxyAddress { get; set; }

        /// <summary>
        /// Consolidates multiple Financial files to a single file.
        /// </summary>
        /// <param name="receivedFiles"></param>
        System.Xml.XmlDocument ConsolidateFinancialFiles(System.Collections.Generic.IList<string> receivedFiles);
    }
}

namespace Raldatec.EFTConnect
{
    /// <summary>
    /// Defines the return codes of the Login()-Method.
    /// </summary>
    public enum LoginResult
    {
        /// <summary>
        /// Login succeeded.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Login failed.
        /// </summary>
        Failed = 1,
        /// <summary>
        /// Logged in with an expired password.
        /// </summary>
        PasswordChangeRequired = 2,
        /// <summary>
        /// User account is currently locked.
        /// </summary>
        UserLocked = 3
    }
}

namespace Raldatec.EFTConnect
{
    using System;

    /// <summary>
    /// Defines the login required result.
    /// </summary>
    public enum LoginRequiredResult
    {
        /// <summary>
        /// The login interface must be served.
        /// </summary>
        Yes,

        /// <summary>
        /// No login is required.
        /// </summary>
        No,

        /// <summary>
        /// Logged in but token timed out.
        /// </summary>
        SessionTimeout
    }
}

namespace Raldatec.EFTConnect
{
    /// <summary>
    /// Summary description for ErrorCodes.
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// None is 0, so an uninitialised ErrorCodes value reads as None, not Unknown.
        /// </summary>
        None = 0,
        /// <summary>
        /// These numbers are result codes from the remote service and are not sequential. Keep them
        /// unchanged when members are renamed or added.
        /// </summary>
        InvalidMercahntId = 123,     // result code from AdunoEFT
        InternalPmsError = 115,      // result code from AdunoEFT
        NoNewTansactions = 106,	 // result code from AdunoEFT

        Unknown = 103
    }
}
