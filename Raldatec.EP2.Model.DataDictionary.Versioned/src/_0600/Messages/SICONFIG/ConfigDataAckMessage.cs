/*
 * Wraps one ConfigDataAck as the mandatory, container-validated body of a request-marked message
 * using Mac encoding, with stream processing off for both directions; Ep2ConditationCode is only a
 * local alias for Ep2ConditionCodeAttribute.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Ep2ConditationCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCodeAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        [ValidateEp2Container, Ep2ConditationCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
