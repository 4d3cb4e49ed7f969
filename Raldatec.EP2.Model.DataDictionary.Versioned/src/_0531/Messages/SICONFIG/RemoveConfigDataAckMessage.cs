namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Request message whose encoding information is Mac. It wraps exactly one mandatory
    /// RemoveConfigDataAck container, which is validated as a nested container.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Enums.Ep2EncodingInformation.Mac)]
    public class RemoveConfigDataAckMessage : Message
    {
        /// <summary>
        /// Gets or sets the remove configuration data ack.
        /// </summary>
        /// <value>
        /// The remove configuration data ack.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }
}
