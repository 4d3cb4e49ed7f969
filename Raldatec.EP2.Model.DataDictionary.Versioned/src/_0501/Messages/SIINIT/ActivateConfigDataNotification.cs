/*
 * Has the same members and checks as the activation acknowledgement, but under the actcfgdatantf
 * element name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Common.Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory and non-nullable, with at most eleven digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Exactly 8 characters: four uppercase letters or digits, then four digits, e.g. AB120042;
        /// lowercase letters fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
