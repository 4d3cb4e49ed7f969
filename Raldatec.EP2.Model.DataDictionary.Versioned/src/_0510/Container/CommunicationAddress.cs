/*
 * Holds two mandatory host-and-port pairs and two optional digit-only numbers. Unlike the other
 * containers here, its Ep2XmlItem gives no Name and sets NamedOnPropertyLevel instead.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// Up to 64 characters from U+0000 to U+007E and U+00A0 to U+00FF, so U+007F to U+009F and
        /// anything above U+00FF fail. InternetAddress uses the same pattern and length.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(64)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Ports 1 to 65535. An unset int stays 0, which is outside the range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(1, 65535)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        public int IpPort { get; set; }

        /// <summary>
        /// Digits only, up to 32 characters; PstnNumber follows the same rule.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[0-9]*$")]
        [StringLength(32)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        public string IsdnbNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[0-9]*$")]
        [StringLength(32)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        public string PstnNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(64)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public string InternetAddress { get; set; }

        /// <summary>
        /// Same 1 to 65535 range as IpPort.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(1, 65535)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public int InternetPort { get; set; }
    }
}
