/*
 * Holds shop product data, serialized as RecShop: an optional price within ±1e16 and a description
 * of up to 80 characters, matching the Price and ProdDescript members of the fuel and e-commerce
 * records.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RecShop")]
	public class RecordShop : Ep2Container
	{
		[Range(-1e16, 1e16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "Price")]
		public Int64? Price { get; set; }

		[MaxLength(80)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "ProdDescript")]
		public String ProductDescription { get; set; }
	}
}
