/*
 * Wraps a mandatory ResetTerminalAck as a request message using MAC encoding, with
 * ProcessRequestAsStream and ProcessResponseAsStream both set to false.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ResetTerminalAckMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }
}
