using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Wire element "RestrictionsAID". Aid and Item are mandatory. Item has no Ep2XmlItem name and
    /// is limited to 20 entries, each checked through ValidateEp2Container. LoyaltyAuthReslt is a
    /// nullable short, so it stays null and is left out when unset; a set value lies inside its
    /// Range of 0 to 9.
    /// </summary>
    [Ep2XmlItem(Name = "RestrictionsAID")]
    public class RestrictionsPerAid : Ep2Container
    {
        /// <summary>
        /// This data object shall contain either an AID to which the AID specific elements of the Reader
        /// Restrictions apply or an RID to which the AID specific elements of the Reader Restrictions
        /// apply
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// This data object shall contain a list of RestrictionCombinationPerAID data objects specific
        /// for the AID identified by AID
        /// </summary>
        [ValidateEp2Container]
        [MaxListLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<Item> Item { get; set; }

        /// <summary>
        /// This shall contain the result code for the Card authorization of the loyalty application
        /// handling Data items defined as Issuer Data
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
        public short? LoyaltyAuthReslt { get; set; }
    }
}
