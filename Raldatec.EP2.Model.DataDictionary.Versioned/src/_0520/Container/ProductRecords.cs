/*
 * Groups optional product records: lists for airline, e-commerce, fuel and recurring records, plus
 * one shop record. Each property is marked ValidateEp2Container and Optional. Unlike the other
 * containers here, these properties carry no Ep2XmlItem name of their own.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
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
        /// RecordShop is a single object rather than a list, so this container holds at most one
        /// shop record.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RecordShop RecordShop { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
