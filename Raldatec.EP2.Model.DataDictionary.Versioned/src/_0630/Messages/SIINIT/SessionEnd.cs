using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT
{
    /// <summary>
    /// Root element of the session end message, serialized as sessend. AcquirerId and TerminalId
    /// are mandatory in both directions, while MessageNumber and TransactionSequenceCounter are
    /// optional.
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Versioned.Common.Ep2Container
    {
        /// <summary>
        /// Carried as the msgnum attribute with an empty namespace, not as a child element. The
        /// range 0 to 9999 fits in a short.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unambiguously identifies an Acquirer within an NoI. It is used in the binding of a
        /// Terminal to an Acquirer for communication purposes.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Identifies a Terminal.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Represents the amount of services successfully conferred since the last Client Interface
        /// Session.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
    }
}
