/*
 * Request message for the config-data acknowledgement, flagged with MAC encoding information and
 * no stream processing for request or response; its container is mandatory and marked for
 * validation.
 */
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2RequestMessage(EncodingInformation = Common.Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
public class ConfigDataAckMessage : Message
{
    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    public ConfigDataAck ConfigDataAck { get; set; }
}
