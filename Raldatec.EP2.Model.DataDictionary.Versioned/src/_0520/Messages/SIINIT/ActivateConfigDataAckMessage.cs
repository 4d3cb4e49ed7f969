/*
 * Wraps the activation acknowledgement in the message envelope as a request only, with Mac
 * encoding and no streaming. The nested payload is mandatory and is validated as its own
 * container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
                      ProcessRequestAsStream = false,
                      ProcessResponseAsStream = false)]

    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
