/*
 * Wraps one mandatory ActivateConfigDataAck container, marked with ValidateEp2Container, as a
 * request message.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    /// <summary>
    /// Marked with Mac encoding, and neither the request nor the response is processed as a stream.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
