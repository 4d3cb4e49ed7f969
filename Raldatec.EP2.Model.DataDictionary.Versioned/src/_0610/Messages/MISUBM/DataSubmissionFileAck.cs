/*
 * Models the dsfack container that acknowledges a data submission file, naming the acquirer and
 * optionally the message number, PMS identifier and terminal.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        [Range(0, 99_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unlike the notification's PmsId, this is a plain long, so an unset value is 0 rather
        /// than null and passes the range check.
        /// </summary>
        [Range(0, 99_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long PmsId { get; set; }
             
        /// <summary>
        /// Accepts either an empty string or four letters or digits followed by four digits, such
        /// as AB121234; RegularExpressionAttribute already lets null and empty values through.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
