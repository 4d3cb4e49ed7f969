/*
 * Defines the sessend container. It has an optional msgnum attribute, a mandatory acquirer ID and
 * terminal ID, and an optional transaction sequence counter. Unlike the other payloads here, no
 * Message wrapper is declared alongside it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 99999999)]
        public long TransactionSequenceCounter { get; set; }
    }
}
