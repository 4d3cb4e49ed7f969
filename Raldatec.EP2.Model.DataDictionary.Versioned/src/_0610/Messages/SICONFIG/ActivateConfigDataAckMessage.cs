/*
 * Wraps an ActivateConfigDataAck as the one mandatory body of a message tagged as a request with
 * MAC encoding, with neither request nor response processed as a stream; ValidateEp2Container
 * marks the body for container validation.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
         ProcessRequestAsStream = false,
         ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
