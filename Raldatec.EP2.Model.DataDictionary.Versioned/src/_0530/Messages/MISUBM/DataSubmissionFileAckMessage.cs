/*
 * Wraps one mandatory DataSubmissionFileAck container in a message tagged Ep2ResponseMessage, so
 * the message carries nothing beyond that single nested child, which is validated through
 * ValidateEp2Container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MISUBM
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
