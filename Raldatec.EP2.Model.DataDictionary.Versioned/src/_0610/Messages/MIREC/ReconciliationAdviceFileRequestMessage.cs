/*
 * Wraps a RafRequest as a MAC-encoded request that opens a session; the request is sent whole,
 * while ProcessResponseAsStream asks for the reply to be handled as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MIREC
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RafRequest RafRequest { get; set; }
    }
}
