using System;
using System.IO;
using System.Net;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiRec
{
    /// <summary>
    /// Provides methods for sending mirec messages to the host.
    /// </summary>
    public interface IMiRecXmlMessageSender
    {
        /// <summary>
        /// Buffer size used when the RAF is read from the host.
        /// </summary>
        int BufferSize { get; set; }

        TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// Decides whether an ep2 error from the host is thrown as an exception or left for the
        /// caller to check in the response.
        /// </summary>
        bool RaiseExceptionOnEp2Error { get; set; }

        TimeSpan ReadTimeout { get; set; }

        /// <summary>
        /// Use this method to receive a merchant file from the host.
        /// </summary>
        string GetRAF(IMiRecRequest requestData);

        /// <summary>
        /// Use this method to receive a merchant file from the host.
        /// </summary>
        void GetRAF(IMiRecRequest request, Stream responseStream);

        /// <summary>
        /// Use this method to receive a merchant file from the host.
        /// </summary>
        string GetRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat acquirerPublicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint);

        /// <summary>
        /// Use this method to receive a merchant file from the host.
        /// </summary>
        void GetRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat publicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint, Stream responseStream);

        /// <summary>
        /// Use this method to receive a merchant file from the host and save it in a file.
        /// </summary>
        void SaveRAF(IMiRecRequest requestData, string fileName, FileMode fileMode = FileMode.CreateNew);

        /// <summary>
        /// Use this method to receive a merchant file from the host and save it in a file.
        /// </summary>
        void SaveRAF(string ep2Version, DateTime peEndDate, string merchantId, string pmsId, string acquirerId, byte[] acquirerPublicKey, PublicKeyFormat acquirerPublicKeyFormat, byte[] pmsComponentSecret, DnsEndPoint endpoint, string fileName, FileMode fileMode);
    }
}
