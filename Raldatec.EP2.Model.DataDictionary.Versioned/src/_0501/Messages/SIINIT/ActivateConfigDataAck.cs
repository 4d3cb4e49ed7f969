/*
 * Holds the actcfgdataack element: an optional msgnum attribute plus the mandatory acquirer and
 * terminal identifiers, each checked by a range or a pattern.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Common.Ep2Container
    {
        /// <summary>
        /// A short can be negative, and the range rejects that; being non-nullable, an absent
        /// msgnum reads as 0 and passes.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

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
