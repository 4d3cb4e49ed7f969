/*
 * Response message that wraps one ReversalAck container in a single property, marked Mandatory and
 * tagged for container validation.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalAck ReversalAck { get; set; }
    }
}
