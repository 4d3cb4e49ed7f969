/*
 * Sends authorisation requests and reversal notifications, each built from an FeRequestInformation
 * and a request XElement, and returns a list of XDocument. A second authorisation overload also
 * takes an element of additional fields to encrypt. Read-only byte-array properties expose the
 * acquirer TC, the session key cryptogram and the encrypted PAN, expiry date, CVC2 and e-commerce
 * card number.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.Fe
{
    /// <summary>
    /// Provides methods for sending fe messages to host.
    /// </summary>
    public interface IFeXmlMessageSender
    {
        byte[] AcquirerTC { get; }

        byte[] SessionKeyCryptogram { get; }

        byte[] AppPANEncrypted { get; }

        byte[] AppExpDateEncrypted { get; }

        byte[] Cvc2Encrypted { get; }

        byte[] ECommerceCardNumberEncrypted { get; }

        List<XDocument> SendAuthorisationRequest(FeRequestInformation requestInformation, XElement requestMessage);

        /// <summary>
        /// Same as the two-argument overload, plus an element listing extra fields to encrypt.
        /// </summary>
        List<XDocument> SendAuthorisationRequest(FeRequestInformation requestInformation, XElement requestMessage, XElement additionalFieldsToEncrypt);

        List<XDocument> SendReversalNotification(FeRequestInformation requestInformation, XElement requestMessage);
    }
}
