/*
 * Holds the session-end container serialized as sessend: message number, acquirer id, terminal id
 * and transaction sequence counter, each with a DataAnnotations rule, an Ep2 condition code and an
 * XML name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCodeAttribute;
using Ep2ResponseMessageAttribute = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ResponseMessageAttribute;
using Ep2XmlAttribute = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2XmlAttribute(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// Unprefixed msgnum XML attribute; Optional, and the default 0 passes Range(0, 9999).
        /// </summary>
        [Range(0, 9999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Non-nullable and Mandatory, so it cannot be left null; an unset value is 0, which Range
        /// still accepts.
        /// </summary>
        [Range(0, 99999999999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Optional counter limited to eight digits: 99999999 passes, 100000000 fails Range.
        /// </summary>
        [Range(0, 99999999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
    }
}
