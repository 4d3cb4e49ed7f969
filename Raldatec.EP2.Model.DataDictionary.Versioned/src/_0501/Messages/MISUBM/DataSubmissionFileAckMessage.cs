/*
 * Wraps a DataSubmissionFileAck container as the body of a message marked as a response, inside
 * the shared Message envelope.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MISUBM
{
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// The acknowledgement body is marked Mandatory for every instance of this message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
