using System;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.RafCollector.Module.Contracts
{
    /// <summary>
    /// Configuration for an <see cref="RafFile"/>.
    /// </summary>
    public class RafFileConfiguration
    {
        /// <summary>
        /// Merchant Id.
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// PMS Id.
        /// </summary>
        public string PmsId { get; set; }

        /// <summary>
        /// Directory where the raffiles are stored.
        /// </summary>
        public string Directory { get; set; }

        /// <summary>
        /// Acquirer Id.
        /// </summary>
        public string AcquirerId { get; set; }

        /// <summary>
        /// Layer 3 version.
        /// </summary>
        /// <remarks>1.x' is for RDD and 'c3' for ElviBex.</remarks>
        public string Ep2Version { get; set; }

        /// <summary>
        /// IP Address.
        /// </summary>
        /// <example>203.0.113.1</example>
        public string Address { get; set; }

        /// <summary>
        /// Port.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Acquirer's Public key (encoded with <see cref="System.Convert.ToBase64String(byte[])" />.
        /// </summary>
        /// <remarks>X.509 certificate (e.g. .cer) loaded in Microsoft Internet Explorer.</remarks>
        public byte[] PublicKey { get; set; }

        /// <summary>
        /// Acquirer's Public key format.
        /// </summary>
        public PublicKeyFormat AcquirerPublicKeyFormat { get; set; }

        /// <summary>
        /// IAES Component secret.
        /// </summary>
        /// <value>
        /// The component secret.
        /// </value>
        public byte[] ComponentSecret { get; set; }

        /// <summary>
        /// Startdate of the Initial RafFile.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Max retry count.
        /// </summary>
        public int MaxRetryCount { get; set; }

        /// <summary>
        /// Delay between retries.
        /// </summary>
        public TimeSpan RetryDelay { get; set; }
    }
}
