/*
 * Sends and receives COI requests as strings with settable connection and read timeouts; one
 * SendCoi overload adds an XML namespace attribute.
 */
using System;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
    public interface ICoiXmlMessageSender
    {
        TimeSpan ConnectionTimeout { get; set; }

        TimeSpan ReadTimeout { get; set; }

        string ReceiveCoi(ReceiveCoiRequest request);

        string SendCoi(SendCoiRequest request);

        string SendCoi(SendCoiRequest request, XAttribute additionalXmlNamespace);
    }
}
