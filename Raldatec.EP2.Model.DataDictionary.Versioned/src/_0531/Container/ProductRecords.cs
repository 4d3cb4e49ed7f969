/*
 * Groups the optional product-level records of a transaction under the tag PrRecords: airline,
 * e-commerce, fuel, shop and recurring. Each member carries ValidateEp2Container and an Optional
 * condition code. Four members hold lists, while the shop member holds a single record.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordAirline> RecordsAirline { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordECommerce> RecordsECommerce { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordFuel> RecordsFuel { get; set; }
        /// <summary>
        /// Unlike its siblings, this is a single RecordShop rather than a list, so at most one shop
        /// record can be attached here.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RecordShop RecordShop { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
