/*
 * Declares the acquirer configuration container that is read and written as the EP2 XML element
 * "acd". Every property is mandatory in any direction with no deviations allowed. Data annotations
 * bound each value: byte lengths for the keys, numeric ranges, and patterns for the time and the
 * name. The two nested communication addresses are validated as containers of their own.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// The key is limited to at most 283 bytes.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        public byte[] AuthPublicKey { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// The upper bound has eleven digits, which is more than an int can hold, so the property
        /// is a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Accepts either an empty string or six digits HHMMSS, with the hour 00–23 and the minute
        /// and second 00–59. For example, "235959" matches and "240000" fails on the hour.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        /// <summary>
        /// The character class covers U+0000–U+007E and U+00A0–U+00FF, so a character such as
        /// U+0080 fails the match.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

        /// <summary>
        /// ValidateEp2Container applies validation to the nested address object as well, not only
        /// to this property.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }
    }
}
