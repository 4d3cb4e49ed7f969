/*
 * Sends a merchant data submission read from a stream, using request information and ep2 header
 * options (None by default). It returns a list of XDocument, and connection and read timeouts are
 * settable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Client.XmlMessageSender.MiSubm
{
    /// <summary>
    /// Provides methods for sending misubm messages to host.
    /// </summary>
    public interface IMiSubmXmlMessageSender
    {
        TimeSpan ConnectionTimeout { get; set; }

        TimeSpan ReadTimeout { get; set; }

        List<XDocument> SendData(MiSubmRequestInformation requestInformation, Stream stream, Ep2HeaderOption options = Ep2HeaderOption.None);
    }
}
