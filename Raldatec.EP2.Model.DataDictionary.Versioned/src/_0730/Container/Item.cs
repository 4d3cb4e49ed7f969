using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Every member is optional and nullable, so an absent value stays null rather than defaulting
    /// to zero. DataAnnotations Range, StringLength and RegularExpression checks pass on null, so
    /// limits apply only to values that are set. The amount, discount, tax and unit price members
    /// allow up to twelve digits either way (-999999999999 to 999999999999). That exceeds Int32,
    /// which is why they are long; changing them to int would overflow at about 2.1 billion.
    /// Quantity allows eight digits either way and fits int. The authorisation result and the
    /// exponents stay within 0 to 999 and 0 to 99, so short is enough. The identifier and quantity
    /// type strings accept only ASCII letters and digits, with no spaces or punctuation. The
    /// pattern uses *, so an empty string passes the regex. StringLength caps the identifiers at 18
    /// characters and the quantity type at 4. No member is checked against another here. For
    /// example, an item amount and a gross amount that do not add up still validate.
    /// </summary>
    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container
    {
        /// <summary>
        /// EPAS2050: Item authorisation result
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? ItemAuthorisationResult { get; set; }
 
        /// <summary>
        /// EPAS2060: Item amount 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemAmount { get; set; }
 
        /// <summary>
        /// EPAS2070: Item discount amount 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemDisc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemDiscountAmount { get; set; }
 
        /// <summary>
        /// EPAS2080: Item discount ID 
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "ItemDiscID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ItemDiscountId { get; set; }
 
        /// <summary>
        /// EPAS2090: Item gross amount 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemAmtGross")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemGrossAmount { get; set; }
 
        /// <summary>
        /// EPAS2100: Item ID 
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "ItemID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ItemId { get; set; }
 
        /// <summary>
        /// EPAS2110: Item loyalty ID 
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "ItemLoyalID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ItemLoyaltyId { get; set; }
 
        /// <summary>
        /// EPAS2120: Item quantity 
        /// </summary>
        [Range(-99999999, 99999999)]
        [Ep2XmlItem(Name = "ItemQuantity")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public int? ItemQuantity { get; set; }
 
        /// <summary>
        /// EPAS2130: Item quantity exponent 
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemQuantityE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? ItemQuantityExponent { get; set; }
 
        /// <summary>
        /// EPAS2140: Item quantity type 
        /// </summary>
        [StringLength(4)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "ItemQuantityType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ItemQuantityType { get; set; }
 
        /// <summary>
        /// EPAS2150: Item tax 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemTax")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemTax { get; set; }
 
        /// <summary>
        /// EPAS2160: Item tax exponent 
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemTaxE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? ItemTaxExponent { get; set; }
 
        /// <summary>
        /// EPAS2170: Item unit price 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemUnitPrice { get; set; }
 
        /// <summary>
        /// EPAS2180: Item unit price discount 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemUnitPriceDisc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemUnitPriceDiscount { get; set; }
 
        /// <summary>
        /// EPAS2190: Item unit price exponent 
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? ItemUnitPriceExponent { get; set; }
 
        /// <summary>
        /// EPAS2200: Item unit price gross 
        /// </summary>
        [Range(-999999999999L, 999999999999L)]
        [Ep2XmlItem(Name = "ItemUnitPriceGross")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ItemUnitPriceGross { get; set; }
    }
}
