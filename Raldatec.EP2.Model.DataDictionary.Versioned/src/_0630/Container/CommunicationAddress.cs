/*
 * Describes one set of communication endpoints: an IP address and port, an internet address and
 * port, and optional ISDN-B and PSTN numbers. Its XmlItem attribute sets NamedOnPropertyLevel
 * instead of a fixed element name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// The class covers U+0000 to U+007E and U+00A0 to U+00FF, so U+007F to U+009F are
        /// rejected. The '|' inside the brackets is a literal character already in the first span.
        /// For example, "é" (U+00E9) passes and U+0085 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        [StringLength(64)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Port 0 fails the range. Since this property is a non-nullable int, an unset port reads
        /// as 0 and does not pass.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        [Range(1, 65535)]
        public int IpPort { get; set; }

        /// <summary>
        /// Only digits are allowed, up to 32 of them. An empty string matches the pattern.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        [StringLength(32)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[0-9]*$")]
        public string IsdnBNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        [StringLength(32)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[0-9]*$")]
        public string PstnNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        [StringLength(64)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string InternetAddress { get; set; }

        /// <summary>
        /// This port has the same 1 to 65535 range as IpPort, so an unset value of 0 fails here
        /// too.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        [Range(1, 65535)]
        public int InternetPort { get; set; }
    }
}
