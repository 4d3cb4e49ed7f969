/*
 * Holds one card profile table entry: an application identifier and the list of magnetic stripe
 * ranges that belong to it. Both are marked mandatory and are checked through their
 * DataAnnotations and Ep2 attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Serialized under the element name cptd; the AID byte array may be shorter than 16 bytes but
    /// not longer.
    /// </summary>
    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        /// <summary>Max 16 bytes
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable AID.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Written as a SetMgStrpRng element with one MagStrpRng item per range;
        /// ValidateEp2Container marks each MagStripeRange for nested container validation.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
