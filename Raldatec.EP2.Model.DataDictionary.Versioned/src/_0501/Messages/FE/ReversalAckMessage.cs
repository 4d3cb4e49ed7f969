using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
    /// <summary>
    /// 3.17 <i>Reversal Acknowledge Message</i>
    /// </summary>
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        /// <summary>
        /// Reversal Acknowledge
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalAck ReversalAck { get; set; }
    }
}
