/*
 * Holds three optional byte-array settings of the PURE contactless configuration for version 0700.
 * Each is bound to an XML element and capped by MaxLength, which counts array elements.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptionsPURE")]
    public class ContactlessConfigurationOptionsPure : Ep2Container
    {
        [Ep2XmlItem(Name = "ATDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(256)]
        public byte[] AdditionalTagDol { get; set; }

        [Ep2XmlItem(Name = "CtlessAppCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        public byte[] ContactlessApplicationCapabilities { get; set; }

        [Ep2XmlItem(Name = "MTDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(256)]
        public byte[] MandatoryTagDol { get; set; }
    }
}
