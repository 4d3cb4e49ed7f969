/*
 * Holds three optional byte-array settings for the PURE contactless configuration element, with no
 * kernel-dependent condition. Every property is Optional in any direction with no deviations, so
 * only the length caps apply when a value is present.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    #region Ep2Container

    [Ep2XmlItem(Name = "CtlessConfigOptionsPURE")]
    public class ContactlessConfigurationOptionsPure : Ep2Container
    {
        #region Properties

        /// <summary>
        /// MaxLength(256) bounds the array length, and null or empty arrays pass.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATDOL")]
        public byte[] AdditionalTagDol { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppCap")]
        public byte[] ContactlessApplicationCapabilities { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MTDOL")]
        public byte[] MandatoryTagDol { get; set; }

        #endregion Properties
    }

    #endregion Ep2Container
}
