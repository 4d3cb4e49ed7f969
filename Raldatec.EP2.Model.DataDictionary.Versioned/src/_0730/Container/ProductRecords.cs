using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Product related data, e.g. for Hotel, Shop, Airline, Car or Mobile Ticketing environments.
    /// </summary>
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Airline record.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<RecordAirline> RecordsAirline { get; set; }

        /// <summary>
        /// Order reference record.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public RecordOrderReference RecordOrderReference { get; set; }

        /// <summary>
        /// Fuel record.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Shop record.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public RecordShop RecordShop { get; set; }

        /// <summary>
        /// Recurring record.
        /// </summary> 
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<RecordRecurring> RecordsRecurring { get; set; }

    }
}
