namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.Common;

    /// <summary>
    /// Reversal Notification message.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Message" />
    [Ep2RequestMessage(
        FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        /// <summary>
        /// Gets or sets the reversal notification.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }
}
