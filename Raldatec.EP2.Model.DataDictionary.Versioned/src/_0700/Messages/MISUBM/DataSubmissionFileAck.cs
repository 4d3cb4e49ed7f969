/*
 * "dsfack" container holding an optional message number as an XML attribute and, as elements, a
 * mandatory acquirer ID with an optional PMSID and terminal ID.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        #region DataElement

        /// <summary>
        /// An unset short is 0, which lies inside the 0 to 9999 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// The eleven-digit bound exceeds int, so the double Range overload applies, and a long
        /// holds the value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Non-nullable although optional, so an absent value reads as 0, which the range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long PmsId { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// The first alternative matches the empty string. Otherwise the value must be eight
        /// characters, four uppercase letters or digits then four digits, for example "AB121234".
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        public string TerminalId { get; set; }
        #endregion // DataElement

    }
}
