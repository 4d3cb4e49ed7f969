using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AcquirerConfigData" />
    /// </summary>
    public class AcquirerConfigData
    {
        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AuthPublicKeyFormat1
        /// </summary>
        public byte[] AuthPublicKeyFormat1 { get; set; }

        /// <summary>
        /// Gets or sets AuthPublicKeyFormat2
        /// </summary>
        public byte[] AuthPublicKeyFormat2 { get; set; }

        /// <summary>
        /// Gets or sets AuthServerCommunicationAddress
        /// </summary>
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        /// <summary>
        /// Gets or sets DataSubPublicKeyFormat1
        /// </summary>
        public byte[] DataSubPublicKeyFormat1 { get; set; }

        /// <summary>
        /// Gets or sets DataSubPublicKeyFormat2
        /// </summary>
        public byte[] DataSubPublicKeyFormat2 { get; set; }

        /// <summary>
        /// Gets or sets DataSubServerCommunicationAddress
        /// </summary>
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        /// <summary>
        /// Gets or sets Ep2Extensions
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets InitInterval
        /// </summary>
        public int InitInterval { get; set; }

        /// <summary>
        /// Gets or sets InitTime
        /// </summary>
        public string InitTime { get; set; }

        /// <summary>
        /// Gets or sets KeyPANReceiptAcquirerIndex
        /// </summary>
        public byte KeyPANReceiptAcquirerIndex { get; set; }

        /// <summary>
        /// Gets or sets KeyPANReceiptDOL
        /// </summary>
        public byte[] KeyPANReceiptDOL { get; set; }

        /// <summary>
        /// Gets or sets KeyPANReceiptDOLIndex
        /// </summary>
        public byte KeyPANReceiptDOLIndex { get; set; }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets StaticKeyPanReceiptIndex
        /// </summary>
        public byte StaticKeyPanReceiptIndex { get; set; }

        /// <summary>
        /// Gets or sets StaticKeyPanReceipt
        /// </summary>
        public EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        /// Gets or sets AcquirerTransactionCertificateDataObjectListFollowOn
        /// </summary>
        public byte[] AcquirerTransactionCertificateDataObjectListFollowOn { get; set; }

        /// <summary>
        /// Gets or sets AcquirerTransactionCertificateDataObjectListReservation
        /// </summary>
        public byte[] AcquirerTransactionCertificateDataObjectListReservation { get; set; }
    }
}
