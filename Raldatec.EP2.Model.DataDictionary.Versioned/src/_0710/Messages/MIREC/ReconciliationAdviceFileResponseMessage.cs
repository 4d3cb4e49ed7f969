using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC
{
    /// <summary>
    /// Data type: ReconciliationAdviceFileResponseMessage Authority ID: Acquiring Sub-System
    /// The message is used by the Acquirer to request the</summary>
    /// <remarks> Reconciliation Advice File from the Bankgiro Scheme for a specific period. The
    /// message can be used in a normal session of reporting transactions or during a re-synchronization
    /// session. It is sent as a one-way message. An EnvelopeProtection is present in the
    /// ReconciliationAdviceFileRequestMessage.
    /// </remarks>
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        /// <summary>
        /// Mandatory - Element class: Mandatory
        /// 
        /// Error conditions:
        /// 
        /// 5205 – If msgnum in rafrsp element is not the same as the corresponding element in the ReconciliationAdviceFileRequestMessage then return error condition 5205 “Value not unique”.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }
}
