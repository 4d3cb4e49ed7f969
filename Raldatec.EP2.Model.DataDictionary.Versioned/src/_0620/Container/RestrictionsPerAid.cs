/*
 * Models the restrictions for one AID as an EP2 container: a mandatory AID of at most 16 bytes, a
 * mandatory list of nested Item containers, and an optional loyalty authentication result from 0
 * to 9.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// The element is named RestrictionsAID rather than after the class.
    /// </summary>
    [Ep2XmlItem(Name = "RestrictionsAID")]
    public class RestrictionsPerAid : Common.Ep2Container
    {
        /// <summary>
        /// AID in FieldFF40
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Each entry is validated as its own container, and the list may hold at most 20 entries.
        /// </summary>
        [ValidateEp2Container]
        [MaxListLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<Item> Item { get; set; }

        /// <summary>
        /// Result of Loyalty Authentication (CVM).
        /// </summary>
        [Range(minimum: 0, maximum: 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
        public short? LoyaltyAuthReslt { get; set; }
    }
}
