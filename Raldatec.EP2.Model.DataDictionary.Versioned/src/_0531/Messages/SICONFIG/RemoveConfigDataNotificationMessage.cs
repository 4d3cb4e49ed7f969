namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Response message that carries one mandatory RemoveConfigDataNotification, validated as a
    /// nested container. Unlike the acknowledgement request, it sets no encoding information here.
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Gets or sets the remove configuration data notification.
        /// </summary>
        /// <value>
        /// The remove configuration data notification.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }
}
