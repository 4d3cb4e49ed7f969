/*
 * Data for a RAF request: merchant, PMS and acquirer ids, the acquirer public key and its format,
 * the PMS component secret, endpoint, period end date, ep2 version and XML message. Only the key
 * format is settable, and Validate checks the data.
 */
using System;
using System.Net;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiRec
{
    public interface IMiRecRequest
    {
        string MerchantId { get; }

        string PMSId { get; }

        string AcquirerId { get; }

        byte[] AcquirerPublicKey { get; }

        PublicKeyFormat AcquirerPublicKeyFormat { get; set; }

        byte[] PMSComponentSecret { get; }

        DnsEndPoint AcquirerEndPoint { get; }

        DateTime PeEndDate { get; }

        string Ep2Version { get; }

        XDocument XmlMessage { get; }

        void Validate();
    }
}
