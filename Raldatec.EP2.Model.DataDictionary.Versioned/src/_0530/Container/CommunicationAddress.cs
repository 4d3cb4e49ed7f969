/*
 * Holds communication endpoints: a mandatory IP address and port, a mandatory internet address and
 * port, and two optional digit-only numbers. The class attribute sets NamedOnPropertyLevel instead
 * of a Name.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
#pragma warning disable 693

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        #region properties
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CommIpAddr")]
        [StringLength(64), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Non-nullable, so an unset port reads as 0, which falls outside 1 to 65535 and fails
        /// Range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CommIpPortNo")]
        [Range(1, 65535)]
        public int IpPort { get; set; }

        /// <summary>
        /// Digits only, up to 32, and an empty or null value passes both checks.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CommNoISDNB")]
        [StringLength(32), RegularExpression("^[0-9]*$")]
        public string IsdnBNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CommNoPSTN")]
        [StringLength(32), RegularExpression("^[0-9]*$")]
        public string PstnNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        [StringLength(64), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string InternetAddress { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        [Range(1, 65535)]
        public int InternetPort { get; set; }
        #endregion
    }
}
