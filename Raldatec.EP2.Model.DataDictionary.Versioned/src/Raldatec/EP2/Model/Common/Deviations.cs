using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldatec.EP2.Model.Common
{
    /// <summary>
    /// List of deviations from standard EP2 behaviour.
    /// </summary>
    [Flags]
    public enum Deviations
    {
        /// <summary>
        /// Standard behaviour
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Switches off checking for MAC version 65552 in the ConfigDataResponse CoiMac element
        /// and disables CRC32 checking for the ConfigDataResponse CoiRoundtripCrc element if CoiMac is 65552.
        /// </summary>
        LenientCoiParsing = 0x01,

        /// <summary>
        /// Adds the TransmitLog (27) download mode to the ConfigDataNotification
        /// </summary>
        ConfigDownloadModeTransmitLog = 0x02
    }
}
