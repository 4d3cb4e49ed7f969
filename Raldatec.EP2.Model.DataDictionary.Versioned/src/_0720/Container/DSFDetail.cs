/*
 * Models the "DSFDet" container as three optional lists of batch data: financial, offline advice
 * and deferred financial records. Every list is marked ValidateEp2Container, so the validation
 * that handles Ep2Container types is asked to descend into each list's items rather than stop at
 * the list itself.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem("DSFDet")]
    public class DSFDetail : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<BatchDataDeferredFinancial> BatchDataDeferredFinancials { get; set; }
    }
}
