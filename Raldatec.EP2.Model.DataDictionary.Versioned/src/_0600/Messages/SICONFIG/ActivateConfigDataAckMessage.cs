/*
 * Wraps one ActivateConfigDataAck as the mandatory, container-validated body of a message marked
 * as a request that uses Mac encoding and handles neither request nor response as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container, Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
