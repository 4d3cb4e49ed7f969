/*
 * Response message wrapping one ReversalAck. The payload is Mandatory and is marked for validation
 * as a nested container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalAck ReversalAck { get; set; }
    }
}
