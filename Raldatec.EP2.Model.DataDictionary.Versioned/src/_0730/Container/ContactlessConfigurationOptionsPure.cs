/*
 * Describes the element named CtlessConfigOptionsPURE with three optional byte fields, none of
 * them tied to a condition predicate.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptionsPURE")]
    public class ContactlessConfigurationOptionsPure : Ep2Container
    {
        /// <summary>
        /// Both DOL fields allow up to 256 bytes, while the capabilities field allows at most five;
        /// none sets a minimum length.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, deviation:Deviations.None)]
        [Ep2XmlItem(Name = "ATDOL")]
        public byte[] AdditionalTagDol { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, deviation:Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppCap")]
        public byte[] ContactlessApplicationCapabilities { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, deviation:Deviations.None)]
        [Ep2XmlItem(Name = "MTDOL")]
        public byte[] MandatoryTagDol { get; set; }
    }
}
