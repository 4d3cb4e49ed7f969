/*
 * Holds e-commerce product data, serialized as RecECom: an order identifier, a price and a
 * description, all optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RecECom")]
	public class RecordECommerce : Ep2Container
	{
		/// <summary>
		/// At most 18 characters, limited to code points 0 to 0x7E and 0xA0 to 0xFF; the | inside
		/// the class is just another allowed character.
		/// </summary>
		[MaxLength(18)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "OrderID")]
		public String OrderID { get; set; }

		/// <summary>
		/// The range is given as doubles of ±1e16, far inside the Int64 limit of about 9.2e18.
		/// </summary>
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
