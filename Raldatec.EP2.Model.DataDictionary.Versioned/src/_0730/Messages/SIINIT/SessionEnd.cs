namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Common;
    using Common.Attributes;
    using Common.Enums;

    /// <summary>
    /// 
    ///     The sessend element of a session end.
    ///     
    ///     Properties
    ///     
    ///     msgnum:  Optional message number, sent as attribute.
    ///     
    ///     Element "AcqID": Unique acquirer identifier (mandatory).
    ///     [:AcqID, min=0, max=99999999999]
    ///     
    ///     Element "TrmID": Unique terminal identifier (mandatory).
    ///     [REGEX ^[A-Z0-9]{4}[0-9]{4}$]
    ///     
    ///     Element "TrxSeqCnt": Transaction sequence counter (optional).
    ///     [:TrxSeqCnt, min=0, max=99999999]
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {

        /// <summary>
        /// The attribute allows up to 9999, which fits in a short; a value above 32767 could not be
        /// held at all.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Eleven nines exceed the int range, so this must stay a long; narrowing it would overflow
        /// for valid acquirer ids.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, e.g.
        /// "AB12" followed by "3456". Lowercase letters fail.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Optional, but as a value type it always has a value; an unset counter reads as 0, which
        /// is inside the range.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
    }
}
