namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using DataElements;

    /// <summary>
    /// Information about the line item of a transaction.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// The authorisation result of a restricted line item.
        /// </summary>
        public ItemAuthorisationResult? ItemAuthorisationResult { get; set; }

        /// <summary>
        /// The amount with all discounts applied.
        /// </summary>
        public Amount ItemAmount { get; set; }

        /// <summary>
        /// The gross amount (with all taxes) of the item.
        /// </summary>
        public Amount ItemGrossAmount { get; set; }

        /// <summary>
        /// The discount amount provided with the grant of the discount id.
        /// </summary>
        public Amount ItemDiscountAmount { get; set; }

        /// <summary>
        /// The item discount id.
        /// </summary>
        public string ItemDiscountId { get; set; }

        /// <summary>
        /// The item id.
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// The item loyalty id.
        /// </summary>
        public string ItemLoyaltyId { get; set; }

        /// <summary>
        /// Scaled quantity with decimal places defined in InfoItemTextValue.
        /// </summary>
        public int? ItemQuantity { get; set; }

        /// <summary>
        /// Negative base exponent for a shifted value. Compution is; Real value = (value * 10^valueExponent).
        /// </summary>
        public short? ItemQuantityExponent { get; set; }

        /// <summary>
        /// The type of unit e.g. Kilogram.
        /// </summary>
        public string ItemQuantityType { get; set; }

        /// <summary>
        /// Free of tax unit price for that line item.
        /// </summary>
        public Amount ItemUnitPrice { get; set; }

        /// <summary>
        /// Main amount minus all discounts.
        /// </summary>
        public Amount ItemUnitPriceDiscount { get; set; }

        /// <summary>
        /// Main amount plus taxes (gross amount).
        /// </summary>
        public Amount ItemUnitPriceGross { get; set; }

        /// <summary>
        /// The tax amount of the line item.
        /// </summary>
        public Amount ItemTax { get; set; }
    }
}
