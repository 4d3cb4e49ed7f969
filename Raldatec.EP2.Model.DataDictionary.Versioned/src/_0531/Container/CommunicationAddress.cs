/*
 * Holds the network and dial-up endpoints for communication. It has two mandatory host and port
 * pairs, plus optional ISDN-B and PSTN numbers made up of digits only.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// The character class allows U+0000–U+007E and U+00A0–U+00FF, and the "|" inside it is
        /// just a literal character that is already covered. Values can be at most 64 characters.
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        public string IpAddress { get; set; }

        /// <summary>
        /// An unset port reads as 0, which fails the 1–65535 range, so a port must always be
        /// assigned.
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        public int IpPort { get; set; }

        /// <summary>
        /// Only digits, up to 32 of them. Null or empty passes both checks, which fits the optional
        /// condition.
        /// </summary>
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        public string IsdnBNumber { get; set; }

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
