/*
 * Runs a terminal configuration exchange from an SiConfigRequest with settable timeouts and
 * returns a list of XDocument. Three flags, all false by default, cover acquirer data changed,
 * ignore security and terminal error notification.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.SiConfig
{
    /// <summary>
    /// Provides methods to initialise a terminal with host.
    /// </summary>
    public interface ISiConfigXmlMessageSender
    {
        TimeSpan ConnectionTimeout { get; set; }

        TimeSpan ReadTimeout { get; set; }

        List<XDocument> RunConfiguration(SiConfigRequest request, bool acquirerDataChanged = false, bool ignoreSecurity = false, bool terminalErrorNotification = false);
    }

    /// <summary>
    /// Internal session states named after the configuration messages, with explicit values 0 to 7
    /// from SessionStart to SessionEnd.
    /// </summary>
    internal enum SiConfigState
    {
        SessionStart = 0,
        ConfigDataAck = 1,
        RemoveConfigDataAck = 2,
        ActivateConfigDataAck = 3,
        ConfigDataResponse = 4,
        ResetTerminalAck = 5,
        Error = 6,
        SessionEnd = 7,
    }
}
