using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// O [0..n] Note: Specifies details of each purchased item. The order from the header is kept.
    /// </summary>
    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container
    {
        /// <summary>
        /// O [1] Note: Specifies the authorisation result for the item whose attributes are specified in this container.  Possible values are 0=authorised, 1=not authorised, 2=only partially authorised, 3=trigger transaction.  For a return, this attribute must be set to 0=authorised.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        public short? ItemAuthorisationResult { get; set; }

        /// <summary>
        /// C [0..1] Note: Specifies the transaction amount of an item including discount. The CCP must store this information in its reconciliation journal, but does not need to include it in reconciliation.
        /// </summary>
        [Range(-10000000000000000, 10000000000000000)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemAmt")]
        public long ItemAmount { get; set; }

        /// <summary>
        /// O [0..1] Note: Specifies the discount amount of an item.
        /// </summary>
        [Range(-10000000000000000, 10000000000000000)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemDisc")]
        public long? ItemDiscountAmount { get; set; }

        /// <summary>
        /// O [0..1] Note: Identifies the discount applied to the item.
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemDiscID")]
        public string ItemDiscountId { get; set; }

        /// <summary>
        /// C [1] Note: This identifier together with ItemDiscID, ItemLoyalID and ItemQuantityType must be unique if quantity fields are given. This identifier is returned in the response message to identify the results precisely. If the ItemID are not unique, all items with the same identifier receive the same result.
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemID")]
        public string ItemId { get; set; }

        /// <summary>
        /// O [0..1] Note: This is the identifier of a loyalty transaction on a per-item level.
        /// </summary>
        [StringLength(18)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemLoyalID")]
        public string ItemLoyaltyId { get; set; }

        /// <summary>
        /// O [0..1] Note: This item may be included in the incoming record in several ways: 1. As integer only, for example for 1457 purchased Cheese, the integer value 1457 is sent. 2. As integer/exponent, for example for 22,5 Liter petrol, the integer value 225 is sent in combination with the exponent to the base of 10, in this case -1. 3. As floating point number, for example for 12,56 kg fruit, the floating point value 12,56 is sent.
        /// </summary>
        [Range(-99999, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemQuantity")]
        public int? ItemQuantity { get; set; }

        /// <summary>
        /// O [0..1] Default: 0 Note: The quantity exponent (if needed) to indicate that, for example, a specified quantity of 225 must be read as 22.5 (in this case the exponent would be -1).
        /// </summary>
        [Range(-99, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemQuantityE")]
        public short? ItemQuantityExponent { get; set; }

        /// <summary>
        /// O [0..1] Note: The quantity type to be able to map the quantity to the item master and plausibility check (for example Litre for petrol).
        /// </summary>
        [StringLength(4)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemQuantityType")]
        public string ItemQuantityType { get; set; }

        /// <summary>
        /// O [0..1] Note: The unit price of an item that includes all factors such as base amount, tax rate, etc. It is used during plausibility checks by the later partially reconciling businesses (CCP, ACQ).
        /// </summary>
        [Range(-10000000000000000, 10000000000000000)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        public long? ItemUnitPrice { get; set; }

        /// <summary>
        /// O [0..1] Default: 0 Note: The unit price exponent (if needed) to be able to indicate that, for example, a specified price of 2500 must be read as 25.00 when used in combination with ItemQuantity and ItemQuantityExponent.
        /// </summary>
        [Range(-99, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        public short? ItemUnitPriceExponent { get; set; }
    }
}
