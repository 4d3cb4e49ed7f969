/*
 * Response message that carries exactly one ConfigDataAck, which is mandatory in either direction
 * and validated with its own container rules.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
