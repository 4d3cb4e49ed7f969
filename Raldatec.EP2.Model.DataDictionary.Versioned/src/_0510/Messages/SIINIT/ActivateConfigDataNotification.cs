/*
 * Models the notification container tagged actcfgdatantf. Its fields match ActivateConfigDataAck
 * one for one: an optional message number written as an attribute, and mandatory acquirer and
 * terminal identifiers.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {

        /// <summary>
        /// When unset the value stays 0, which still satisfies the 0 to 9999 range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The 11-digit upper bound exceeds int, so this uses the double overload of Range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Requires four uppercase letters or digits followed by four digits, for example ABCD1234.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

    }
}
