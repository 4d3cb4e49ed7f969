/*
 * Declares a container with three optional fields: an acquirer number and two byte arrays. Range
 * limits AcquirerId to between 0 and 99999999999, inclusive. MaxLength on the byte[] properties
 * counts bytes, so Aid may hold at most 16 and Rid at most 5. A null value in any property passes
 * these DataAnnotations checks.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// DD-ITEM RemCfgData
    /// </summary>
    [Ep2XmlItem(Name = RemoveConfigData.XmlName)]
    public class RemoveConfigData : Common.Ep2Container
    {
        /// <summary>
        /// This constant is lower-case, unlike the mixed-case element names given to the
        /// properties, and is referenced by the class's own Ep2XmlItem attribute.
        /// </summary>
        private const string XmlName = "remcfgdata";

        /// <summary>
        /// DD-ITEM 200383
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// DD-ITEM 200548
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// DD-ITEM 201380
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }

    }
}
