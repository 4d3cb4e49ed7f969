/*
 * Holds one acquirer's configuration for the versioned data dictionary, written as the XML item
 * "acd" with one named XML item per property. Each property is tagged Mandatory for any direction
 * with no deviations, and carries DataAnnotations limits on length, range or pattern. The two
 * communication addresses are nested containers marked with ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength(283) caps the array at 283 bytes. A null array passes MaxLength, so only the
        /// condition code marks the key as required.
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
        /// The upper bound is eleven nines, which is above int.MaxValue, so the property is a long
        /// and the literal picks the Range(double, double) constructor.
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
        /// Accepts either an empty string or a six-digit HHMMSS time from 000000 to 235959.
        /// "235959" matches; "240000" fails because the hour group allows only 00 to 23.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so "é" (U+00E9) passes
        /// while U+007F to U+009F fail.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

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
