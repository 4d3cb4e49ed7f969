/*
 * Carries the values for one MiRec exchange with an acquirer, prints them for logging without
 * exposing the PMS component secret, and checks that the required values are set. Neither the
 * string form nor the check covers AcquirerPublicKeyFormat or XmlMessage.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiRec
{
    public class MiRecRequest : IMiRecRequest
    {
        public string Ep2Version { get; set; }
        public string MerchantId { get; set; }
        public string PMSId { get; set; }
        public string AcquirerId { get; set; }
        public byte[] AcquirerPublicKey { get; set; }
        public PublicKeyFormat AcquirerPublicKeyFormat { get; set; }
        public byte[] PMSComponentSecret { get; set; }
        public DnsEndPoint AcquirerEndPoint { get; set; }
        public DateTime PeEndDate { get; set; }
        public XDocument XmlMessage { get; set; }

        /// <summary>
        /// Each property is printed as its value or "(null)". The public key is printed as hex,
        /// while the secret only shows whether it is present.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            result.Append("RAFRequest (");
            result.AppendFormat("Ep2Version = {0}, ", Ep2Version != null ? Ep2Version : "(null)");
            result.AppendFormat("MerchantId = {0}, ", MerchantId != null ? MerchantId : "(null)");
            result.AppendFormat("PMSId = {0}, ", PMSId != null ? PMSId : "(null)");
            result.AppendFormat("AcquirerId = {0}, ", AcquirerId != null ? AcquirerId : "(null)");
            result.AppendFormat("AcquirerPublicKey = {0}, ", AcquirerPublicKey != null ? Conversion.ByteArrayToHexString(AcquirerPublicKey) : "(null)");
            result.AppendFormat("PMSComponentSecret = {0}, ", PMSComponentSecret != null ? "***" : "(null)");
            // The cast to object lets both branches of the conditional share one type, since
            // DnsEndPoint and string have none in common.
            result.AppendFormat("AcquirerEndPoint = {0}, ", AcquirerEndPoint != null ? (object)AcquirerEndPoint : "(null)");
            // PeEndDate is a value type and cannot be null, so an unset date prints as
            // DateTime.MinValue.
            result.AppendFormat("PeEndDate = {0})", PeEndDate);

            return result.ToString();
        }

        /// <summary>
        /// Checks run in declaration order, so only the first missing value is reported.
        /// </summary>
        public void Validate()
        {
            if(Ep2Version == null) throw new ArgumentNullException("Ep2Version");
            if(MerchantId == null) throw new ArgumentNullException("MerchantId");
            if (PMSId == null) throw new ArgumentNullException("PMSId");
            if (AcquirerId == null) throw new ArgumentNullException("AcquirerId");
            if (AcquirerPublicKey == null) throw new ArgumentNullException("AcquirerPublicKey");
            if (PMSComponentSecret == null) throw new ArgumentNullException("PMSComponentSecret");
            if (AcquirerEndPoint == null) throw new ArgumentNullException("AcquirerEndPoint");
            // A DateTime that was never assigned equals DateTime.MinValue, so that value serves as
            // "not set".
            if (PeEndDate == DateTime.MinValue) throw new ArgumentException("PeEndDate not set.", "PeEndDate");
        }
    }
}
