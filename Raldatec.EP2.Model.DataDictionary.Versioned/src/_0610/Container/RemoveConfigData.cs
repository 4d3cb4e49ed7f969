/*
 * Groups three optional values, an acquirer identifier and AID and RID byte arrays, into an
 * Ep2Container, each with an XML item name and a DataAnnotations limit.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// The upper bound 99999999999 does not fit an int, so the double overload of Range is
        /// chosen; null passes.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// On a byte array MaxLength counts bytes, so the AID may hold up to 16 bytes and the RID
        /// up to 5.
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
