using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Groups the product records of one transaction under "PrRecords". Every member is optional
    /// and is checked through ValidateEp2Container, so each record's own rules run when it is
    /// present. Shop data is a single record, while airline, e-commerce, fuel and recurring data
    /// are lists. No attribute here caps how many items a list may hold, so the repeat limits in
    /// the comments below are not enforced by this class.
    /// </summary>
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Maximum number of repeats: 998
        /// This is per transaction: different cases concerning the maximum apply.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<RecordAirline> RecordsAirline { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<RecordECommerce> RecordsECommerce { get; set; }

        /// <summary>
        /// Maximum number of repeats: 98
        /// This is per transaction: different cases concerning the maximum apply.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<RecordFuel> RecordsFuel { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RecordShop RecordShop { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
