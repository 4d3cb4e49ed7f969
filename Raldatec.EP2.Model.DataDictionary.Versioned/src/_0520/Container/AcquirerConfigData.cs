/*
 * Declares the acquirer configuration container, serialized as the "acd" element. It holds two
 * public keys, the acquirer number, an initialisation interval and time, a name and two server
 * addresses, and each is mandatory in any direction. Standard DataAnnotations bound the scalar
 * values, while the nested CommunicationAddress containers carry ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array limits its element count, so a key of up to 283 bytes is
        /// accepted.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        public byte[] AuthPublicKey { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// The upper bound has eleven digits, so the accepted span is 0 to 99999999999, which is
        /// why the property is a long rather than an int.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Six digits are read as hours 00-23, minutes 00-59 and seconds 00-59, so 235959 passes
        /// and 240000 fails. The whole group is optional, so an empty string also matches.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }
    }
}
