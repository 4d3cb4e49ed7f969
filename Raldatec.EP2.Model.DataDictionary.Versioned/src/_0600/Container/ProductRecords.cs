/*
 * Serialized as the PrRecords element, this container groups the product-level record types:
 * airline, e-commerce, fuel, shop and recurring. Each member is optional in any direction with no
 * deviations. Each is marked for nested container validation, so every record is checked against
 * its own attributes.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "PrRecords")]
	public class ProductRecords : Ep2Container
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<RecordAirline> RecordsAirline { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<RecordECommerce> RecordsECommerce { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<RecordFuel> RecordsFuel { get; set; }

		/// <summary>
		/// Unlike its siblings, the shop record is a single object rather than a list, so this
		/// model holds at most one.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public RecordShop RecordShop { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<RecordRecurring> RecordsRecurring { get; set; }
	}
}
