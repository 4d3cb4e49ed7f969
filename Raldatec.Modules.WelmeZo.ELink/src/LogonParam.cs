using System.Security.Cryptography.X509Certificates;

namespace Raldatec.Modules.WelmeZo
{
    /// <summary>
    /// What DataLinkClient.Login sends: the contract's logon name, the certificate whose private
    /// key signs the server's challenge, and the calling software.
    /// </summary>
    public class LogonParam
    {
        public X509Certificate2 Certificate { get; set; }
        public string LogonName { get; set; }
        public string Software { get; set; }
        public string Version { get; set; }
        public string LanguageCode { get; set; }
    }
}
