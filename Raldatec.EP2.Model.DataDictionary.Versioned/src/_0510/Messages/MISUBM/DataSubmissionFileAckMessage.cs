/*
 * Wraps one DataSubmissionFileAck container as a message flagged with Ep2ResponseMessage; the
 * container is mandatory and carries ValidateEp2Container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MISUBM
{
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
