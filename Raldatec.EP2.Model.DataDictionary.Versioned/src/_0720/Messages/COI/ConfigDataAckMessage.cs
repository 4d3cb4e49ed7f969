/*
 * Wraps one mandatory ConfigDataAck, marked with ValidateEp2Container, as the body of a response
 * message.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
