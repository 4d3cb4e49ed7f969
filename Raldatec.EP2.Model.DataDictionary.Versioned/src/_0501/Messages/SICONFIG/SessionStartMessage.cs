/*
 * Wraps a SessionStart container in a request message flagged as the first of a session. It uses
 * SecurityExtensionMac encoding instead of the plain Mac on the acknowledgement requests, and
 * streams neither request nor response.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    // SessionStart - CP SI START
    [Ep2RequestMessage(
        FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false, 
        ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// SessionStart's ConfigDownloadMode allows 0 to 1, or 0 to 10 under the
        /// ConfigDownloadModeTransmitLog deviation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public SessionStart SessionStart { get; set; }
    }
}
