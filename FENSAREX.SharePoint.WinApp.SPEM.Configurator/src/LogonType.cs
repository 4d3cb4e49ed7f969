namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// dwLogonType values of the Win32 LogonUser call.
    /// </summary>
    internal enum LogonType
    {
        /// <summary>LOGON32_LOGON_NETWORK: a token for checking the password, no interactive session.</summary>
        Network = 3
    }
}
