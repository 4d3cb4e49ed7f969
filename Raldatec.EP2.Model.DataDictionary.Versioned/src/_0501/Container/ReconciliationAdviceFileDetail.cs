/*
 * Wraps an Optional list of BatchDataReconciliationDetail entries under the RAFDet element, marked
 * ValidateEp2Container and given no Ep2XmlItem name of its own.
 */
using System.Collections.Generic;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
