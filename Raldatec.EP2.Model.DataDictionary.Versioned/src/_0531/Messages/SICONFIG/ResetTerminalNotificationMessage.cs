namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Response message that carries one mandatory ResetTerminalNotification, validated as a nested
    /// container. No encoding information is set for it.
    /// </summary>
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        /// <summary>
        /// Gets or sets the reset terminal notification.
        /// </summary>
        /// <value>
        /// The reset terminal notification.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }
}
