/*
 * Response message carrying one mandatory DataSubmissionFileAck container, marked with
 * ValidateEp2Container like the other message wrappers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM
{
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }

        #endregion
    }
}
