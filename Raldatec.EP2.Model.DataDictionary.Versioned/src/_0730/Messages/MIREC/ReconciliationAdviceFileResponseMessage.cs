using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC
{
    /// <summary>
    /// Reconciliation advice file response
    /// </summary>
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        #region Properties

        #region Validated Ep2 containers

        /// <summary>
        /// Reconciliation advice file response
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }

        #endregion

        #endregion
    }
}
