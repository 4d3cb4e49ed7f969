/*
 * Collects product records of up to four kinds, each Optional and each marked
 * ValidateEp2Container; e-commerce, fuel and recurring records are lists, while the shop record is
 * a single object.
 */
using System.Collections.Generic;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// None of these properties carry an Ep2XmlItem name, unlike the scalar fields in the other
        /// containers.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public List<RecordECommerce> RecordsECommerce { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public List<RecordFuel> RecordsFuel { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public RecordShop RecordShop { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
