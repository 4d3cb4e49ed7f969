/*
 * Sends a RemoveConfigDataAck container as a request message. Its attribute asks for Mac encoding
 * and processes neither the request nor the response as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }
}
