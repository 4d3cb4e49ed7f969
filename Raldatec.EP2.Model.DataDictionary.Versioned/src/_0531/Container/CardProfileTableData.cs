/*
 * Pairs an application identifier of up to 16 bytes with a mandatory list of magnetic-stripe
 * ranges, and each range is validated as a nested container.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Written as an "SetMgStrpRng" element that holds one "MagStrpRng" element per list entry.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
