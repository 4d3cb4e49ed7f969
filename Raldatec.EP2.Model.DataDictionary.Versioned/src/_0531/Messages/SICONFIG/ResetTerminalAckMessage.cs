namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Request message encoded with Mac. It wraps one mandatory ResetTerminalAck container, which
    /// is validated as a nested container.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Enums.Ep2EncodingInformation.Mac)]
    public class ResetTerminalAckMessage : Message
    {
        /// <summary>
        /// Gets or sets the reset terminal ack.
        /// </summary>
        /// <value>
        /// The reset terminal ack.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }
}
