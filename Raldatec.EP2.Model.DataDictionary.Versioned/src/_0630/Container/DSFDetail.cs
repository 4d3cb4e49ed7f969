using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Dump Seperate File Detail</summary>
     */
    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Ep2Container
    {
        /**
         * <summary>Batch Data Financial</summary>
         */
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        /**
         * <summary>Batch Data Offline Advice</summary>
         */
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
