/*
 * Models one line item as an Ep2Container whose validation lives entirely in attributes. Numeric
 * fields use DataAnnotations Range with bounds from Constants. String fields pair StringLength
 * with a regex whose character class is built from Constants.REGEX_A_Z and Constants.REGEX_0_9.
 * Each field also carries an Ep2ConditionCode and an Ep2XmlItem element name. Only ItemAmount and
 * ItemId are marked Mandatory. ItemAmount is a non-nullable long, so it always holds a value, 0
 * when never set, and that value is range-checked. Every other numeric field is nullable, and
 * Range lets null through.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// Each pattern ends its character class with *, and RegularExpressionAttribute treats null and
    /// empty strings as valid, so these attributes alone accept an empty ItemId. Its presence is
    /// expressed only through the Mandatory condition code. A non-empty value must be at most 18
    /// characters, or 4 for ItemQuantityType, all drawn from the class; a 19-character id fails
    /// StringLength whatever its characters. ItemQuantity and ItemUnitPrice each sit beside a
    /// separate short? exponent field with its own range. No attribute ties a value to its
    /// exponent, so either may be set without the other.
    /// </summary>
    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container
    {
        /// <summary>
        /// [M*] Data type n3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_AUTHORISATION_RESULT, Constants.MAX_VALUE_ITEM_AUTHORISATION_RESULT)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        public short? ItemAuthorisationResult { get; set; }

        /// <summary>
        /// [M] Data type n..16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_AMOUNT, Constants.MAX_VALUE_ITEM_AMOUNT)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ItemAmt")]
        public long ItemAmount { get; set; }

        /// <summary>
        /// [M] Data type n..16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_DISCOUNT_AMOUNT, Constants.MAX_VALUE_ITEM_DISCOUNT_AMOUNT)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemDisc")]
        public long? ItemDiscountAmount { get; set; }

        /// <summary>
        /// [C] Data type ans..18.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(18)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern = <empty>|[A-Za-z0-9]{1,18}
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemDiscID")]
        public string ItemDiscountId { get; set; }

        /// <summary>
        /// [M] Data type ans..18.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(18)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern = [A-Za-z0-9]{1,18}
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ItemID")]
        public string ItemId { get; set; }

        /// <summary>
        /// [C] Data type ans..18.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(18)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern = <empty>|[A-Za-z0-9]{1,18}"
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemLoyalID")]
        public string ItemLoyaltyId { get; set; }

        /// <summary>
        /// [C] Data type n..5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_QUANTITY, Constants.MAX_VALUE_ITEM_QUANTITY)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemQuantity")]
        public int? ItemQuantity { get; set; }

        /// <summary>
        /// [O] Data type n2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_QUANTITY_EXPONENT, Constants.MAX_VALUE_ITEM_QUANTITY_EXPONENT)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemQuantityE")]
        public short? ItemQuantityExponent { get; set; }

        /// <summary>
        /// [C] Data type ans..4.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(4)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern = <empty>|[A-Za-z0-9]{1,4}"
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemQuantityType")]
        public string ItemQuantityType { get; set; }

        /// <summary>
        /// [C] Data type n..16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_UNIT_PRICE, Constants.MAX_VALUE_ITEM_UNIT_PRICE)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        public long? ItemUnitPrice { get; set; }

        /// <summary>
        /// [O] Data type n2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_ITEM_UNIT_PRICE_EXPONENT, Constants.MAX_VALUE_ITEM_UNIT_PRICE_EXPONENT)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        public short? ItemUnitPriceExponent { get; set; }
    }
}
