/*
 * Holds the cfgdataack element, with the same optional msgnum attribute and mandatory acquirer and
 * terminal identifiers as the other acknowledgements.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Common.Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound of eleven nines exceeds the int range, so the value is held in a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
