using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
    /// <summary>
    /// 3.33 <i>Reversal Acknowledge Message</i>
    /// 
    /// </summary>
    [Ep2XmlItem(Name = "revack")]
    public class ReversalAck : Ep2Container
    {
        /// <summary>
        /// Message number
        /// 
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer ID
        /// 
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Authorisation Result
        /// 
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Terminal ID
        /// 
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
