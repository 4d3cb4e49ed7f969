/*
 * Models the terminal reset acknowledgement, serialized as resettrmack. It holds only a message
 * number and the two mandatory terminal identity fields.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Xml;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "resettrmack")]
    public class ResetTerminalAck : Ep2Container
    {
        /// <summary>
        /// Optional, 0 to 9999, and written as the msgnum attribute rather than as a child element.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory and ranges 0 to 99999999999, which is why it is a long.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Must match the eight-character terminal ID pattern used by every container shown here,
        /// e.g. AB120034.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
