using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// CardProfileTableData container
    /// </summary>
    [Ep2XmlItem(Name = "cptd")]
    // External, required according to table
    // 8.5.16.1 - Container "CardProfileTableData"
    // GetParameters -> CardProfileTableData
    public class CardProfileTableData : Ep2Container
    {
        #region Properties

        /// <summary>
        /// AID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// MagStripe definition data objects - Ep2ContainerList
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetMgStrpRng", ListItemXmlName = "MagStrpRng")]
        public List<MagStripeRange> MagStripeRanges { get; set; }

        #endregion Properties
    }
}
