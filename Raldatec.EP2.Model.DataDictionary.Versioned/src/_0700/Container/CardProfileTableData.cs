/*
 * Pairs an application identifier of at most 16 bytes with a list of MagStripeRange containers,
 * and marks both as mandatory.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The list is named SetMgStrpRng and its entries MagStrpRng. ValidateEp2Container is
        /// applied to the list property.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
