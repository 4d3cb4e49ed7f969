using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM
{
    /// <summary>
    /// Ep2 message M04 Data submission file acknowledgement
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataSubmissionFileAckMessage"/> class.
        /// </summary>
        public DataSubmissionFileAckMessage()
            : base()
        {
        }

        /// <summary>
        /// The data submission file acknowledgement
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
