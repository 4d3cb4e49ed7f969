/*
 * Holds the communication endpoints of one party: a mandatory IP address and port, a mandatory
 * internet address and port, and optional ISDN B-channel and PSTN numbers. NamedOnPropertyLevel on
 * the class, rather than a Name, leaves the container's XML element name to be set where it is
 * used as a property.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string IpAddress { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        [Range(1, 65535)]
        public int IpPort { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        public string IsdnBNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        [StringLength(32)]
        [RegularExpression("^[0-9]*$")]
        public string PstnNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string InternetAddress { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        [Range(1, 65535)]
        public int InternetPort { get; set; }
    }
}
