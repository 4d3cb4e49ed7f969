/*
 * Defines the "PrRecords" container, which groups product-specific records. Each property is an
 * optional nested container or list, and ValidateEp2Container marks it for validation of its
 * contents.
 */
using System.Collections.Generic;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Airline, fuel and recurring records are lists, so several entries of each kind can be
        /// carried. Order reference and shop hold one record each.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordAirline> RecordsAirline { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RecordOrderReference RecordOrderReference { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordFuel> RecordsFuel { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RecordShop RecordShop { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
