using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container related to the product record
    /// </summary>
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Product Record Airline
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordAirline> RecordsAirline { get; set; }

        /// <summary>
        /// Product Record Order Reference
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public RecordOrderReference RecordOrderReference { get; set; }

        /// <summary>
        /// Product Record Fuel
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Product Record Shop
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public RecordShop RecordShop { get; set; }

        /// <summary>
        /// Product Record Recurring
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
