/*
 * Pairs an application identifier of at most 16 bytes with a mandatory list of MagStripeRange
 * containers, and the list carries ValidateEp2Container.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
#pragma warning disable 693

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "cptd")]
    public class CardProfileTableData : Ep2Container
    {
        #region properties

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Name gives the wrapper element name and ListItemXmlName the name of each entry. A null
        /// list still passes MaxLength-free validation here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        [ValidateEp2Container]
        public List<MagStripeRange> MagStripeRanges { get; set; }
        #endregion 
    }
}
