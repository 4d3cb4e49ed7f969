namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Reversal Acknowledge message.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Message" />
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        /// <summary>
        /// Gets or sets the reversal acknowledge.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalAck ReversalAck { get; set; }
    }
}
