using System;
using System.Runtime.InteropServices;
using System.Text;

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    /// <summary>
    /// Kinds of account a SID stands for, as LookupAccountName reports them.
    /// </summary>
    public enum SID_NAME_USE
    {
        SidTypeUser = 1,
        SidTypeGroup,
        SidTypeDomain,
        SidTypeAlias,
        SidTypeWellKnownGroup,
        SidTypeDeletedAccount,
        SidTypeInvalid,
        SidTypeUnknown,
        SidTypeComputer
    }

    /// <summary>
    /// Resolves an account name on a given server to its SID, its domain and its account kind.
    /// </summary>
    public static class Authorization
    {
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Sid,
            ref uint cbSid,
            StringBuilder ReferencedDomainName,
            ref uint cchReferencedDomainName,
            out SID_NAME_USE peUse);

        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Looks the account up on the server (null for this machine). The call is made twice
        /// when the first one reports the buffers as too small.
        /// </summary>
        public static bool LookupAccountName(string systemName, string accountName, out byte[] sid, out string domainName, out SID_NAME_USE accountType)
        {
            uint cbSid = 0;
            uint cchDomain = 0;
            StringBuilder domain = new StringBuilder();
            sid = null;
            domainName = null;
            if (!LookupAccountName(systemName, accountName, null, ref cbSid, domain, ref cchDomain, out accountType))
            {
                if (Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                {
                    return false;
                }
            }
            sid = new byte[cbSid];
            domain.EnsureCapacity((int)cchDomain);
            if (!LookupAccountName(systemName, accountName, sid, ref cbSid, domain, ref cchDomain, out accountType))
            {
                sid = null;
                return false;
            }
            domainName = domain.ToString();
            return true;
        }
    }
}
