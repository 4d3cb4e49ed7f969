/*
 * Pairs a mandatory AID with a mandatory list of Item entries and an optional LoyaltyAuthReslt
 * value in one Ep2Container, each member carrying its own condition code.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "RestrictionsAID")]
    public class RestrictionsPerAid : Ep2Container
    {
        /// <summary>
        /// Marked mandatory by its condition code, yet MaxLength accepts null, so a missing AID
        /// passes the length check.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Unlike the other members this list has no Ep2XmlItem name, and MaxListLength caps it at
        /// 20 entries.
        /// </summary>
        [ValidateEp2Container]
        [MaxListLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<Item> Item { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays null and is left out, as the field is marked optional.
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
        public short? LoyaltyAuthReslt { get; set; }
    }
}
