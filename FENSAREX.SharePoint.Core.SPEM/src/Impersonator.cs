/*
 * Runs code under another Windows account. The domain, user name and password come either from the
 * application settings or from the caller. Impersonate logs that account on through the Win32
 * LogonUser call and switches the current thread to it, and Undo switches back. The two calls
 * share the impersonationContext field, so Impersonate must run before Undo, and each call to
 * Impersonate replaces the context kept from any earlier call.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace FENSAREX.SharePoint.Core.SPEM
{
    public class Impersonator
    {
        /// <summary>
        /// Network logon type and default logon provider, passed to LogonUser.
        /// </summary>
        private const int LOGON32_LOGON_NETWORK = 3;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Set by Impersonate and read by Undo; it stays null until Impersonate has succeeded.
        /// </summary>
        private WindowsImpersonationContext impersonationContext = null;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(String lpszUsername,
            String lpszDomain, String lpszPassword, int dwLogonType,
            int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private extern static bool CloseHandle(IntPtr handle);

        private string username = String.Empty;
        private string password = String.Empty;
        private string domain = String.Empty;

        /// <summary>
        /// Loads the list administrator account domain, name and password from the application settings.
        /// </summary>
        public Impersonator()
        {
            AppSettingsReader settings = new AppSettingsReader();
            // Each setting is read by its key, and AppSettingsReader.GetValue throws when a key is
            // absent, so all three keys must exist for this constructor to succeed.
            domain = (String)settings.GetValue("Impersonater.ListAdmin.Domain", typeof(String));
            username = (String)settings.GetValue("Impersonater.ListAdmin.UserName", typeof(String));
            password = (String)settings.GetValue("Impersonater.ListAdmin.Password", typeof(String));
        }

        public Impersonator(string username, string domain, string password)
        {
            this.username = username;
            this.domain = domain;
            this.password = password;
        }

        /// <summary>
        /// Impersonate the specified user account.
        /// </summary>
        public void Impersonate()
        {
            impersonationContext = Logon().Impersonate();
        }

        /// <summary>
        /// This method logs the user into the domain.
        /// </summary>
        /// <returns>The windows Identity of the user.</returns>
        private WindowsIdentity Logon()
        {
            IntPtr lnToken = new System.IntPtr(0);
            lnToken = System.IntPtr.Zero;

            // On success LogonUser writes the new token handle into lnToken. On failure it returns
            // false, and SetLastError = true keeps the Win32 error code for GetLastWin32Error.
            bool returnValue = LogonUser(username, domain, password, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, ref lnToken);

            if (!returnValue)
            {
                int ret = Marshal.GetLastWin32Error();
                throw new Exception("User logon failed. Error Number: " + ret);
            }
            WindowsIdentity newId = new WindowsIdentity(lnToken);
            // The WindowsIdentity keeps its own duplicate of the token, so the handle from
            // LogonUser can be closed before the identity is returned.
            CloseHandle(lnToken);
            return newId;
        }

        /// <summary>
        /// Undo Impersonation
        /// </summary>
        public void Undo()
        {
            impersonationContext.Undo();
        }
    }
}
