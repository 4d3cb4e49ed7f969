/*
 * Holds two address-and-port pairs, one under the CommIp names and one under the Internet names,
 * plus optional ISDN B and PSTN numbers. Both text addresses share the same character filter and
 * 64-character limit, and both ports must lie in 1 to 65535.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// The character class covers U+0000 to U+007E and U+00A0 to U+00FF, and the | inside it is
        /// only a literal already in the first range. For example, é (U+00E9) passes, while €
        /// (U+20AC) and U+0080 to U+009F fail.
        /// </summary>
        [StringLength(64)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        public string IpAddress { get; set; }

        /// <summary>
        /// The int defaults to 0, which the range rejects, so an unset port fails the Range check;
        /// the same holds for InternetPort.
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        public int IpPort { get; set; }

        /// <summary>
        /// Digits only, up to 32 of them; an empty string or null passes, and PstnNumber follows
        /// the same rule.
        /// </summary>
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        public string IsdnBNumber { get; set; }

        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        public string PstnNumber { get; set; }

        [StringLength(64)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public string InternetAddress { get; set; }

        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public int InternetPort { get; set; }
    }
}
