/*
 * Declares the dsfack container for the data submission file acknowledgement. It holds a mandatory
 * acquirer ID and an optional message number, PMS ID and terminal ID, each mapped to its XML name
 * and limited by a validation attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0000, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as 0, which is still inside the declared range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long PmsId { get; set; }

        /// <summary>
        /// The first alternative accepts an empty string; otherwise the value must be four letters
        /// or digits followed by four digits, so AB120034 matches and AB12XY34 does not.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
