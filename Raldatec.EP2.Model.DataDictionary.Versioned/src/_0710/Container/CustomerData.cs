namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Defines the CustomerData.
    /// </summary>
    [Ep2XmlItem(Name = "CustomerData")]
    public class CustomerData : Ep2Container
    {
        /// <summary>
        /// Gets or sets the customer ID.
        /// </summary>
        [Ep2XmlItem(Name = "CustomerID")]
        [MaxLength(32)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the loyalty brand ID.
        /// </summary>
        [Ep2XmlItem(Name = "LoyaltyBrandID")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? LoyaltyBrandId { get; set; }

        /// <summary>
        /// Gets or sets the payload.
        /// </summary>
        [Ep2XmlItem(Name = "Payload")]
        [MaxLength(256)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string Payload { get; set; }
    }
}
