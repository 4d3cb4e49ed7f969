/*
 * Ties one Aid byte array to the list of MagStripeRange containers serialized with it, and marks
 * both properties Mandatory.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        /// <summary>
        /// MaxLength limits the array to 16 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Serialized as a SetMgStrpRng element holding one MagStrpRng element per entry;
        /// ValidateEp2Container is attached to the list as well.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        [ValidateEp2Container]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
