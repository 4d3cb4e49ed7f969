/*
 * Groups product-specific record sets under the "PrRecords" XML item; every member is optional in
 * any direction and carries the ValidateEp2Container attribute.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Airline, e-commerce, fuel and recurring data are lists, so one container can hold
        /// several records of each kind.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordAirline> RecordsAirline { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordECommerce> RecordsECommerce { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Unlike the other members, shop data is a single record rather than a list, so at most
        /// one shop record fits here.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public RecordShop RecordShop { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
