/*
 * Holds the addresses a connection can use: an IP address and port, an internet address and port,
 * and optional ISDN B and PSTN numbers. The class attribute sets NamedOnPropertyLevel instead of a
 * container name, and each property carries its own element name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// Up to 64 characters, each in U+0000 to U+007E or U+00A0 to U+00FF, so both a hostname
        /// and a dotted address pass.
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        public string IpAddress { get; set; }

        /// <summary>
        /// An int limited to 1 to 65535, so an unset port left at its default 0 fails validation.
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        public int IpPort { get; set; }

        /// <summary>
        /// Digits only, at most 32; an empty string also matches the pattern.
        /// </summary>
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        public string IsdnbNumber { get; set; }

        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        public string PstnNumber { get; set; }

        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public string InternetAddress { get; set; }

        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public int InternetPort { get; set; }
    }
}
