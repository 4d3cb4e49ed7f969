/*
 * Models the RestrictionsAID container. It pairs a mandatory AID of at most 16 bytes with a
 * mandatory list of nested Item containers and an optional LoyaltyAuthReslt code between 0 and 9.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "RestrictionsAID")]
    public class RestrictionsPerAid : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other properties, this list carries no Ep2XmlItem name, and MaxListLength
        /// caps it at 20 entries.
        /// </summary>
        [ValidateEp2Container]
        [MaxListLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public List<Item> Item
        {
            get;
            set;
        }

        /// <summary>
        /// Being a nullable short, it holds null when never set, so an unset value is left out.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9)]
        [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
        public short? LoyaltyAuthReslt
        {
            get;
            set;
        }
    }
}
