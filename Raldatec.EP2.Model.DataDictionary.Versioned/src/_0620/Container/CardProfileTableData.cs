/*
 * Pairs an AID byte array of at most 16 bytes with its list of MagStripeRange containers, both
 * marked Mandatory. The list is named SetMgStrpRng, with MagStrpRng as the name of each entry, and
 * the entries go through ValidateEp2Container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
