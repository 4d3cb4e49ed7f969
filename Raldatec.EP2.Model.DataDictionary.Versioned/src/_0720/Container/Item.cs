/*
 * Holds one item entry as a set of nullable values. Each value has an Ep2XmlItem name that differs
 * from its property name, an Ep2ConditionCode of Optional for Direction.Any, and a DataAnnotations
 * constraint. The class has no methods, so the auto-properties accept any value and the limits
 * apply only when a caller runs DataAnnotations validation. In that validation a null passes the
 * Range, RegularExpression and StringLength checks, so any property may be left unset. Amounts,
 * prices and tax are whole long values, not decimals.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container
    {
        /// <summary>
        /// Range(0, 999) is narrower than short allows, so 1000 fits the type but fails validation.
        /// </summary>
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 999)]
        public short? ItemAuthorisationResult { get; set; }

        /// <summary>
        /// The double bounds equal ±999,999,999,999 (twelve nines), far inside long's range. The
        /// Range check compares in double, so -999,999,999,999 passes and 1,000,000,000,000 fails.
        /// The other amount and price fields below share these bounds.
        /// </summary>
        [Ep2XmlItem(Name = "ItemAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemAmount { get; set; }

        [Ep2XmlItem(Name = "ItemDisc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemDiscountAmount { get; set; }

        /// <summary>
        /// The pattern allows only ASCII letters and digits and also matches an empty string.
        /// StringLength(18) sets a maximum but no minimum, so "" passes both checks and "AB-1"
        /// fails the pattern.
        /// </summary>
        [Ep2XmlItem(Name = "ItemDiscID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(18)]
        public string ItemDiscountId { get; set; }

        [Ep2XmlItem(Name = "ItemAmtGross")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemGrossAmount { get; set; }

        [Ep2XmlItem(Name = "ItemID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(18)]
        public string ItemId { get; set; }

        [Ep2XmlItem(Name = "ItemLoyalID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(18)]
        public string ItemLoyaltyId { get; set; }

        /// <summary>
        /// The bounds are eight nines on each side, so a negative quantity such as -5 passes and
        /// 100000000 fails.
        /// </summary>
        [Ep2XmlItem(Name = "ItemQuantity")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-99999999, 99999999)]
        public int? ItemQuantity { get; set; }

        /// <summary>
        /// This value has its own 0 to 99 check beside ItemQuantity, and nothing in this class
        /// combines the two.
        /// </summary>
        [Ep2XmlItem(Name = "ItemQuantityE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 99)]
        public short? ItemQuantityExponent { get; set; }

        /// <summary>
        /// The limit is at most four ASCII letters or digits, so "KG" passes and "K G" fails on the
        /// space.
        /// </summary>
        [Ep2XmlItem(Name = "ItemQuantityType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(4)]
        public string ItemQuantityType { get; set; }

        [Ep2XmlItem(Name = "ItemTax")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemTax { get; set; }

        [Ep2XmlItem(Name = "ItemTaxE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 99)]
        public short? ItemTaxExponent { get; set; }

        /// <summary>
        /// ItemUnitPriceE, below, is checked separately within 0 to 99. This amount field keeps the
        /// twelve-nine bound.
        /// </summary>
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemUnitPrice { get; set; }

        [Ep2XmlItem(Name = "ItemUnitPriceDisc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemUnitPriceDiscount { get; set; }

        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(0, 99)]
        public short? ItemUnitPriceExponent { get; set; }

        [Ep2XmlItem(Name = "ItemUnitPriceGross")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? ItemUnitPriceGross { get; set; }

    }
}
