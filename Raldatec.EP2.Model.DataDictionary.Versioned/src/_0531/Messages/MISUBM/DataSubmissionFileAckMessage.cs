namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM
{
    using Common.Attributes;
    using Enums = Common.Enums;

    /// <summary>
    /// Response message that carries one mandatory DataSubmissionFileAck, validated as a nested
    /// container. Like the other response messages, it sets no encoding information.
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// Gets or sets the data submission file ack.
        /// </summary>
        /// <value>
        /// The data submission file ack.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
