using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Contactless Configuration Option Of PURE</summary>
     */
    [Ep2XmlItem(Name = "CtlessConfigOptionsPURE")]
    public class ContactlessConfigurationOptionsPure : Ep2Container
    {
        /**
         * <summary>ATDOL</summary>             
         */
        [Ep2XmlItem(Name = "ATDOL")]
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] AdditionalTagDol { get; set; }

        /**
         * <summary>Contactless Application Capabilities</summary>
         */
        [Ep2XmlItem(Name = "CtlessAppCap")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ContactlessApplicationCapabilities { get; set; }

        /**
         * <summary>Tag 'DF13 0C'  MTDOL</summary>
         */
        [Ep2XmlItem(Name = "MTDOL")]
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] MandatoryTagDol { get; set; }
    }
}
