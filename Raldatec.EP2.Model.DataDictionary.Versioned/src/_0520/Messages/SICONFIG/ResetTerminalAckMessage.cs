/*
 * Declares the reset terminal acknowledgement: a Message wrapper holding one mandatory,
 * container-validated ResetTerminalAck, whose attribute sets MAC encoding and non-streamed
 * processing.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class ResetTerminalAckMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }
}
