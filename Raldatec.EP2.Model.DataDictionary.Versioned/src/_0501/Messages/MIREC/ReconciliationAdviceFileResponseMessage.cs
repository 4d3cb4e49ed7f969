using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MIREC
{
    /// <summary>
    /// Request Reconciliation Advice File - response.
    /// </summary>
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        /// <summary>
        /// Reconciliation Advice File response Message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }
}
