/*
 * Gathers fixed file names used by the connectivity code: two XML data files, then helper
 * executables and libraries grouped for the EBICS and file-transfer connectors. Each file-name
 * constant has a hash constant with the same leading name (for example IsClnt32Exe and
 * IsClnt32Hash), so the two lists have to be changed together.
 */
namespace FIBUExport.Connectivity
{
    /// <summary>
    /// The class has no access modifier, so it is internal and visible only inside this assembly.
    /// </summary>
    class Constants
    {
        /// <summary>
        /// This is a bare file name with no folder part.
        /// </summary>
        public const string PaymentFilesInfo = "paymentfilesinfo.xml";
        public const string AccountBalanceFile = "accountbalances.xml";

        //EBICS
        public const string IsClnt32Hash = "3022165EBC478BBB40B10E2B5EC9FF6AE2E921D8";
        public const string SSLeay32Hash = "E2847C0DA3F400FDA610ED8DBF55C764B4D21982";
        public const string Libeay32Hash = "25A017975404FEBA431D17FB5F74D7858809B6A9";

        public const string UbsAuthPemHash = "98C5B6A3FB7759C659E2BFCD683F5E023856E624";
        public const string UbsUtilHash = "D5A4BCF2921E96EBB0F11573D4AD4CFC2BC5ED8E";
        public const string UbsXcHash = "61F06136F516BA91CED0BECBDA11DA8227B31DBF";

        public const string FiXConfigUserHash = "318DE3750832F0F2F0AA54978F834BFFFB4C0751";
        public const string FiXPrepareHash = "4E021EFDBE2430C0A9FD71EC01AB0AFDBDA15ABE";
        public const string FiXReceiveHash = "876523A5B7CCEB8CE6C054E2B88BB53C6E15FD65";
        public const string FiXSendHash = "D48E29A1473524A9713EC211E5C0475C9B3B3B0E";

        // FileTransferProtocol
        public const string FTPnetHash = "79F504DCE1BD3B74C37B14FE6E57FC1E6395F7FA";

        public const string IsClnt32Exe = "IsClnt32.exe";
        public const string ssleay32Dll = "ssleay32.dll";
        public const string libeay32Dll = "libeay32.dll";

        public const string UbsAuthPem = "UbsAuth.pem";
        public const string UbsUtilDll = "UbsUtil.dll";
        public const string UbsXcDll = "UbsXc.dll";

        public const string FiXConfigUserExe = "FiXConfigUser.exe";
        public const string FiXPrepareExe = "FiXPrepare.exe";
        public const string FixReceiveExe = "FixReceive.exe";
        public const string FiXSendExe = "FiXSend.exe";

        /// <summary>
        /// The verbatim @ changes nothing here, since the name contains no backslash.
        /// </summary>
        public const string FTPnetDll = @"edtFTPnetPRO.dll";

    }
}
