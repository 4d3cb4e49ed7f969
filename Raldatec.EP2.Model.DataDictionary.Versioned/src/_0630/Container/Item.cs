using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Maps one sale "Item" with all fields optional. Amounts are signed longs in minor currency
	/// units within ±999999999999, so 12 digits, and a negative value such as a refund line passes
	/// validation. Quantity, tax and unit price are scaled integers, and each is paired with an
	/// exponent between 0 and 99 that places the decimal point counting from digit 0. For example,
	/// ItemQuantity 1250 with ItemQuantityE 3 means 1.250. The pairs are independent nullable
	/// properties, and nothing here requires the exponent to be present when its value is. ID
	/// fields are alphanumeric with at most 18 characters, and the quantity type is at most 4.
	/// </summary>
	[Ep2XmlItem(Name = "Item")]
	public class Item : Ep2Container
	{
		/// <summary>
		/// The Result of the Authorisation 
		/// </summary>
		[Ep2XmlItem(Name = "ItemAuthReslt")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 999)]
		public short? ItemAuthorisationResult { get; set; }

		/// <summary>
		/// The net amount of the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemAmt")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemAmount { get; set; }

		/// <summary>
		/// Discount granted on the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemDisc")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemDiscountAmount { get; set; }

		/// <summary>
		/// The gross amount of the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemAmtGross")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemGrossAmount { get; set; }

		/// <summary>
		/// This is the discount id.
		/// </summary>
		[Ep2XmlItem(Name = "ItemDiscID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(18)]
		public string ItemDiscountId { get; set; }

		/// <summary>
		/// This is the item Id.
		/// </summary>
		[Ep2XmlItem(Name = "ItemID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(18)]
		public string ItemId { get; set; }

		/// <summary>
		/// This is the loyalty Id.
		/// </summary>
		[Ep2XmlItem(Name = "ItemLoyalID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(18)]
		public string ItemLoyaltyId { get; set; }

		/// <summary>
		/// The quantity (e.g. weight in KG) of the item. It is interpreted using the associated tag "ItemQuantityE" in the same way as the value of the tag "ItemUnitPrice" is interpreted using the value of the tag "ItemUnitPriceE".
		/// </summary>
		[Ep2XmlItem(Name = "ItemQuantity")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-99999999, 99999999)]
		public int? ItemQuantity { get; set; }

		/// <summary>
		/// This tag specifies the position of the decimal point in the value of the tag "ItemQuantity" (Item). The decimal point is considered to be placed below the specified digit, starting from the least significant digit (which is numbered "0").
		/// </summary>
		[Ep2XmlItem(Name = "ItemQuantityE")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99)]
		public short? ItemQuantityExponent { get; set; }

		/// <summary>
		/// A string specifying the item quantity type.
		/// </summary>
		[Ep2XmlItem(Name = "ItemQuantityType")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(4)]
		public string ItemQuantityType { get; set; }

		/// <summary>
		/// Value added tax of the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemTax")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]		
		public long? ItemTax { get; set; }

		/// <summary>
		/// This tag specifies the position of the decimal point in the value of the tag "ItemTax" (Item). The decimal point is considered to be placed below the specified digit, starting from the least significant digit (which is numbered "0").
		/// </summary>
		[Ep2XmlItem(Name = "ItemTaxE")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99)]
		public short? ItemTaxExponent { get; set; }

		/// <summary>
		/// The net unit price of the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemUnitPrice")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemUnitPrice { get; set; }

		/// <summary>
		/// Unit discount granted on the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemUnitPriceDisc")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemUnitPriceDiscount { get; set; }

		/// <summary>
		/// The position of the decimal point in the value of the tag "ItemUnitPrice" (Item). The decimal point is considered to be placed below the specified digit, starting from the least significant digit (which is numbered "0").
		/// </summary>
		[Ep2XmlItem(Name = "ItemUnitPriceE")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99)]
		public short? ItemUnitPriceExponent { get; set; }

		/// <summary>
		/// The gross/retail unit price of the item in the minor quantity of the currency specified.
		/// </summary>
		[Ep2XmlItem(Name = "ItemUnitPriceGross")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(-999999999999.0, 999999999999.0)]
		public long? ItemUnitPriceGross { get; set; }
	}
}
