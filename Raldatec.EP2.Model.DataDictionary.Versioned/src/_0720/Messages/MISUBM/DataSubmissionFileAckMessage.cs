using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM
{
    /// <summary>
    /// A DataSubmissionFileAckMessage (MTI=0720) is a single key-value only message. No stream handling is required here.
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// DataSubmissionFileAck
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
