/*
 * Holds one line item as a set of optional values: amounts, discounts, tax, quantity and unit
 * prices as nullable numbers, plus alphanumeric identifiers. Null stands for an absent value, and
 * the DataAnnotations Range, StringLength and RegularExpression checks let null through, so only
 * values that are set get validated.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container
    {
        /// <summary>
        /// Value types here are nullable so an omitted field stays null instead of defaulting to 0,
        /// which would otherwise look the same as a real zero.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        public short? ItemAuthorisationResult { get; set; }

        /// <summary>
        /// The bound is symmetric, so negative amounts are accepted, while a thirteen-digit value
        /// such as -1000000000000 fails; the long literals select the double overload of
        /// RangeAttribute.
        /// </summary>
        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemAmt")]
        public long? ItemAmount { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemDisc")]
        public long? ItemDiscountAmount { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemAmtGross")]
        public long? ItemGrossAmount { get; set; }

        /// <summary>
        /// The pattern admits only ASCII letters and digits, so 'AB-12' fails on the hyphen;
        /// StringLength limits the identifier to 18 characters.
        /// </summary>
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(18)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemDiscID")]
        public string ItemDiscountId { get; set; }

        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(18)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemID")]
        public string ItemId { get; set; }

        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(18)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemLoyalID")]
        public string ItemLoyaltyId { get; set; }

        /// <summary>
        /// Quantity uses int with an eight-digit bound, -99999999 to 99999999, which fits in int,
        /// so the int overload of RangeAttribute applies here.
        /// </summary>
        [Range(-99999999, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemQuantity")]
        public int? ItemQuantity { get; set; }

        /// <summary>
        /// Each exponent field is limited to 0 through 99 and is set independently of the value it
        /// accompanies; nothing in this class requires both to be present together.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemQuantityE")]
        public short? ItemQuantityExponent { get; set; }

        /// <summary>
        /// Up to 4 ASCII letters or digits, so 'KG' passes and 'kg.' fails on the dot.
        /// </summary>
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemQuantityType")]
        public string ItemQuantityType { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemTax")]
        public long? ItemTax { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemTaxE")]
        public short? ItemTaxExponent { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        public long? ItemUnitPrice { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemUnitPriceDisc")]
        public long? ItemUnitPriceDiscount { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        public short? ItemUnitPriceExponent { get; set; }

        [Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ItemUnitPriceGross")]
        public long? ItemUnitPriceGross { get; set; }
    }
}
