/*
 * Wraps the mandatory SessionStart container as a request flagged FirstMessageOfSession, using
 * SecurityExtensionMac encoding rather than the plain Mac of the other SICONFIG requests, without
 * stream processing.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public SessionStart SessionStart { get; set; }
    }
}
