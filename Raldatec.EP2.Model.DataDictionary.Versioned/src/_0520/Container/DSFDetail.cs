/*
 * Groups optional lists of financial and offline-advice batch records into one container mapped to
 * the DSFDet XML element, each list marked with ValidateEp2Container. Unlike the other properties
 * in these containers, neither list carries its own Ep2XmlItem name.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
