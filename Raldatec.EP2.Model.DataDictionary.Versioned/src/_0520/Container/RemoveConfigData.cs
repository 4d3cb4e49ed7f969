using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// #C_CONTAINER_RemCfgData
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// #F_DE_8200
        /// </summary>
        [Range(0d, 9.9999999999e10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// #F_DE_8203
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// #F_DE_8204
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
