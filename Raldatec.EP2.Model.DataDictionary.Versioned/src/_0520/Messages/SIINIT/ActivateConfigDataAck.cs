/*
 * Describes the acknowledgement of a configuration-data activation as an actcfgdataack element. It
 * has an optional msgnum attribute and mandatory acquirer and terminal identifiers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Common.Ep2Container
    {
        /// <summary>
        /// Because this is a non-nullable short, an unset number is 0, which is still inside the 0
        /// to 9999 range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
