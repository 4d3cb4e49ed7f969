using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Settlement record data with all product specific details.
    /// A EP2 Payment Gateway should send all product specific seettlement records for
    /// a given Product everytime a Product record is submitted. The attribute ProductClassCode
    /// is a Classifier of the individual containers.
    /// </summary>
	[Ep2XmlItem(Name = "PrRecords")]
    public class ProductRecords : Ep2Container
    {
        /// <summary>
        /// Container of an Airline Record presented within a Capture Submit transaction,
        /// used for airline ticketing process.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordAirline> RecordsAirline { get; set; }

        /// <summary>
        /// Container of a ECommerce Record presented within a Capture Submit transaction,
        /// used for ECommerce shopping.
        /// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordECommerce> RecordsECommerce { get; set; }

        /// <summary>
        /// Container of a fuel record presented within a Capture Submit transaction,
        /// used for fuel shopping
        /// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Container of a shop record presented within a Capture Submit transaction,
        /// used for local shopping.
        /// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RecordShop RecordShop { get; set; }

        /// <summary>
        /// Container of a Recurring Record presented within a Capture Submit transaction,
        /// used for recurring debit and recurring authorisation.
        /// </summary>
		[ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public List<RecordRecurring> RecordsRecurring { get; set; }
	}
}
