namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Restrictions per aid.
    /// </summary>
    [Ep2XmlItem(Name = "RestrictionsAID")]
    public class RestrictionsPerAid : Ep2Container
    {
        /// <summary>
        /// Gets or sets the aid.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [MaxListLength(20)]
        public List<Item> Item { get; set; }

        /// <summary>
        /// Gets or sets the LoyaltyAuthReslt.
        /// </summary>
        [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? LoyaltyAuthReslt { get; set; }
    }
}
