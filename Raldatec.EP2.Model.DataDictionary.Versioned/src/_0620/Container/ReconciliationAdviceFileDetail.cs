/*
 * Holds the detail part of a reconciliation advice file, the "RAFDet" XML item, as one list of
 * batch reconciliation details.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        /// <summary>
        /// Optional in any direction; each entry carries the ValidateEp2Container attribute.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
