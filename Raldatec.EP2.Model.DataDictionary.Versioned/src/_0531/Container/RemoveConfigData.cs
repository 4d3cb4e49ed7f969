/*
 * Container tagged remcfgdata with three optional identifiers: an acquirer number and two raw byte
 * arrays, AID and RID.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// Nullable here, unlike the AcquirerId of the reconciliation header, and bounded to 11
        /// digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }
        /// <summary>
        /// On a byte array, MaxLength counts elements, so Aid holds at most 16 bytes and Rid below
        /// holds at most 5.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
