/*
 * Detail section of a reconciliation advice file, tagged RAFDet, holding an optional list of
 * per-batch reconciliation details.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        /// <summary>
        /// This list is the class's only member and is marked Optional. Its
        /// BatchDataReconciliationDetail items are nested containers, and the list carries
        /// ValidateEp2Container like other nested members.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
