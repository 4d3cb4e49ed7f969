using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// A Reconciliation Advice File Detail contains informational The transactions of the TTC(Date, Currency, Batch, Domestic Brand)
    /// </summary>
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        /// <summary>
        /// List with all Batch Data Reconciliation Detail
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
