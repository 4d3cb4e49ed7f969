/*
 * Response message whose single mandatory payload is a DataSubmissionFileAck container; its
 * Ep2ResponseMessage attribute names no encoding or stream options, unlike the request messages
 * here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM
{
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
