using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Holds information about the ordered products in RAF.
    /// </summary>
    [Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Transports information about bought air flight tickets.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordAirline> RecordsAirline { get; set; }

        /// <summary>
        /// Transports information about bought electronic commerce products.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordECommerce> RecordsECommerce { get; set; }

        /// <summary>
        /// Transports information about bought fuel products.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Transports information about bought shop products.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public RecordShop RecordShop { get; set; }

        /// <summary>
        /// Transports information about bought recurring payments.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
