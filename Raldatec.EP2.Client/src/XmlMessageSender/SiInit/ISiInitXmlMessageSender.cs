/*
 * Runs terminal initialisation from an SiInitRequest with settable timeouts and returns a list of
 * XDocument. The ignore-security and terminal-error-notification flags default to false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.XmlMessageSender.SiInit
{
    /// <summary>
    /// Provides methods to initialise a terminal with host.
    /// </summary>
    public interface ISiInitXmlMessageSender
    {
        TimeSpan ConnectionTimeout { get; set; }

        TimeSpan ReadTimeout { get; set; }

        List<XDocument> RunInitialisation(SiInitRequest request, bool ignoreSecurity = false, bool terminalErrorNotification = false);
    }

    /// <summary>
    /// Internal initialisation session states with explicit values 0 to 6 from SessionStart to
    /// SessionEnd.
    /// </summary>
    internal enum SiInitState
    {
        SessionStart = 0,
        DataAck = 1,
        RemoveAck = 2,
        ActivateAck = 3,
        DataRequest = 4,
        Error = 5,
        SessionEnd = 6,
    }
}
