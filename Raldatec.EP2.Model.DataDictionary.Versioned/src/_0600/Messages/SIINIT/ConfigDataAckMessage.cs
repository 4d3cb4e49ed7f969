/*
 * Wraps one mandatory ConfigDataAck container in a Message, inheriting the spec version attribute.
 * The class is marked as a request message with Mac encoding information.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
