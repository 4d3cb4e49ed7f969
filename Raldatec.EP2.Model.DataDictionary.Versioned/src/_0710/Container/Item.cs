namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type containing the data elements of a single purchased item.CONTAINER ITEM
    ///
    /// Comment: Object type containing the data elements of a single purchased item.</summary>
    [Ep2XmlItem(Name = "Item")]
    public class Item : Ep2Container 
    {

	    /// <summary>Item result data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "ItemAuthReslt")]
        public Int16? ItemAuthorisationResult { get; set; }


	    /// <summary>Item amount data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemAmt")]
        public Int64? ItemAmount { get; set; }


	    /// <summary>Item discount amount data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemDisc")]
        public Int64? ItemDiscountAmount { get; set; }


	    /// <summary>Item discount ID data element
        /// </summary>
        [StringLength(18)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemDiscID")]
        public string ItemDiscountId { get; set; }


	    /// <summary>Item gross amount data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemAmtGross")]
        public Int64? ItemGrossAmount { get; set; }


	    /// <summary>Item product identification code data element
        /// </summary>
        [StringLength(18)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemID")]
        public string ItemId { get; set; }


	    /// <summary>Item loyalty ID data element
        /// </summary>
        [StringLength(18)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemLoyalID")]
        public string ItemLoyaltyId { get; set; }


	    /// <summary>Item quantity data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-99999999, 99999999)]
        [Ep2XmlItem(Name = "ItemQuantity")]
        public Int32? ItemQuantity { get; set; }


	    /// <summary>Item quantity exponent data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemQuantityE")]
        public Int16? ItemQuantityExponent { get; set; }


	    /// <summary>Item quantity type data element
        /// </summary>
        [StringLength(4)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ItemQuantityType")]
        public string ItemQuantityType { get; set; }


	    /// <summary>Item tax data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemTax")]
        public Int64? ItemTax { get; set; }


	    /// <summary>Item tax exponent data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemTaxE")]
        public Int16? ItemTaxExponent { get; set; }


	    /// <summary>Item unit price data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemUnitPrice")]
        public Int64? ItemUnitPrice { get; set; }


	    /// <summary>Item unit price discount data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemUnitPriceDisc")]
        public Int64? ItemUnitPriceDiscount { get; set; }


	    /// <summary>Item unit price exponent data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "ItemUnitPriceE")]
        public Int16? ItemUnitPriceExponent { get; set; }


	    /// <summary>Item unit price gross data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        [Ep2XmlItem(Name = "ItemUnitPriceGross")]
        public Int64? ItemUnitPriceGross { get; set; }
    }
}
