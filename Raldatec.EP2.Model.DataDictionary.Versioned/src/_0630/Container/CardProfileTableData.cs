/*
 * Pairs a mandatory AID of at most 16 bytes with a mandatory list of magnetic stripe ranges. The
 * container is written as the XML element "cptd".
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The list is written under "SetMgStrpRng", with one "MagStrpRng" element per item. Each
        /// item is validated as its own container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        [ValidateEp2Container]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
