using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Wire element "remcfgdata" names what acquirer configuration to remove. Both members are
    /// optional. AcquirerId must be null or between 0 and 99999999999, so negative IDs fail
    /// validation. Aid holds at most 16 bytes, and a 5-byte value is read as an RID that covers
    /// every AID sharing it.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// This field shall contain the acquirer_ID for which the contained configuration applies. If
        /// this data item is present, then data items specific to the Issuer shall not be included
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// This data object shall contain either an AID to which the policy applies or an RID. The RID
        /// of a card scheme is conceptually equal to the first 5 bytes of an AID. If an RID is provided
        /// it shall be used as the first 5 bytes of an AID. I.e. the ReaderPolicyPerAID information
        /// would apply for all AID with this RID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }
    }
}
