/*
 * Holds fuel purchase data, serialized as RecFuel: quantity, total price, unit price and a
 * description, all optional and nullable so absent values stay null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RecFuel")]
	public class RecordFuel : Ep2Container
	{
		/// <summary>
		/// Int32 bounded to ±9,999,999, i.e. at most seven digits either way; negative quantities
		/// pass the check.
		/// </summary>
		[Range(-9999999, 9999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "Liter")]
		public Int32? Liter { get; set; }

		[Range(-1e16, 1e16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "Price")]
		public Int64? Price { get; set; }

		[MaxLength(80)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "ProdDescript")]
		public String ProductDescription { get; set; }

		/// <summary>
		/// Shares the ±1e16 bound used for Price.
		/// </summary>
		[Range(-1e16, 1e16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "UnitPrice")]
		public Int64? UnitPrice { get; set; }
	}
}
