/*
 * Models the cfgdataack element, the acknowledgement shape matching ConfigDataNotification. It
 * holds a msgnum attribute plus the acquirer and terminal ids, and ConfigDataAckMessage wraps it.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// The msgnum attribute has no namespace. It is Optional but non-nullable, so an unset
        /// value reads 0, within 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Range runs from 0 to 99999999999, so a twelve-digit id such as 100000000000 fails.
        /// </summary>
        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Four uppercase letters or digits then four digits: "ABCD1234" matches, while "abcd1234"
        /// fails on case.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
