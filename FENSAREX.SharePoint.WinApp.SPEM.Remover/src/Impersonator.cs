/*
 * Runs code under another Windows account. A constructor takes the account's domain, user name and
 * password, either from application settings or from its arguments. Impersonate logs that account
 * on and switches the current thread to it, and Undo switches back. Impersonate must be called
 * before Undo, because the saved context is only set there.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Configuration;

namespace FENSAREX.SharePoint.WinApp.SPEM.Remover
{
    public class Impersonator
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername,
        string lpszDomain, string lpszPassword, int dwLogonType,
        int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        //Default instance.
        String _username = String.Empty;
        String _password = String.Empty;
        String _domain = String.Empty;

        WindowsImpersonationContext _impersonationContext;

        protected internal Impersonator()
        {
            // Each of the three keys must be present in appSettings, since AppSettingsReader
            // throws when one is missing.
            AppSettingsReader settingsReader = new AppSettingsReader();

            _domain = (string)settingsReader.GetValue("Impersonater.ListAdmin.Domain", typeof(String));
            _username = (string)settingsReader.GetValue("Impersonater.ListAdmin.UserName", typeof(String));
            _password = (string)settingsReader.GetValue("Impersonater.ListAdmin.Password", typeof(String));
        }

        protected internal Impersonator(
       String username,
      String domain,
       String password)
        {
            this._username = username;
            this._domain = domain;
            this._password = password;
        }

        protected internal void Impersonate()
        {

            var identity = Logon();
            // The returned context is kept so Undo can restore the identity that was active before
            // this call.
            _impersonationContext = identity.Impersonate();
          
        }

        private WindowsIdentity Logon()
        {
            IntPtr phUsertoken = new System.IntPtr(0);

            phUsertoken = System.IntPtr.Zero;

            // Logon type 3 is a network logon and provider 0 the default provider; on failure the
            // token stays zero.
            bool bIsUserLoggedInUsingUserName = LogonUser(_username, _domain, _password, 3, 0, ref phUsertoken);

            if (!bIsUserLoggedInUsingUserName)
            {
                // This is read right after the failed call, which is declared with SetLastError,
                // so it returns that call's Win32 error code.
                int ret = Marshal.GetLastWin32Error(); 
                throw new Exception("User logon failed. Error Number: " + ret); }

            WindowsIdentity identity = new WindowsIdentity(phUsertoken);
            CloseHandle(phUsertoken);

            return identity;
        }

        protected internal void Undo()
        {
            _impersonationContext.Undo();
        }
    }
}
