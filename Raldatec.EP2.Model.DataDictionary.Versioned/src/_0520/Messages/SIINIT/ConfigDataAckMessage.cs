/*
 * Wraps the configuration-data acknowledgement in the message envelope as a request only, with Mac
 * encoding and no streaming. The mandatory payload is validated as a nested container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
                   ProcessRequestAsStream = false,
                   ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
