/*
 * Wraps an optional list of batch data reconciliation details under the RAFDet element. The list
 * is marked ValidateEp2Container, and it is the class's only member.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
