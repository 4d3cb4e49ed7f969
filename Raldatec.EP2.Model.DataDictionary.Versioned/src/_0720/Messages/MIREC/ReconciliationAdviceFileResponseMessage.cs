/*
 * Carries the reconciliation advice file returned for a RafRequest, inside one mandatory
 * ReconciliationAdviceFileResponse whose header and detail must both be present.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC
{
    /// <summary>
    /// Unlike DataSubmissionFileAckMessage, this response is also marked as a stream item, so it
    /// can be read in parts.
    /// </summary>
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        /// <summary>
        /// ReconciliationAdviceFileResponse
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }
}
