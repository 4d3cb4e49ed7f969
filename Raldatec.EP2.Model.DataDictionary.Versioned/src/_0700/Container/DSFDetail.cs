/*
 * Groups two lists of batch data records under one container tagged DSFDet. Both list properties
 * carry ValidateEp2Container and an Optional condition code, and neither has its own Ep2XmlItem
 * name, unlike the scalar fields in the other containers here.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.Collections.Generic;

    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
