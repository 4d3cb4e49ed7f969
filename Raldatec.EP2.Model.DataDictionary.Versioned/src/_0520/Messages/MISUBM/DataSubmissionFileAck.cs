/*
 * Defines the body of a data submission file acknowledgement, written as the dsfack element. It
 * holds a mandatory acquirer ID and optional message number, PMS ID and terminal ID, each with its
 * own value check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        #region Properties enumerated in messages.xsd

        /// <summary>
        /// The bounds are doubles and allow up to eleven digits, from 0 to 99999999999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0d, 99999999999d)]
        public Int64 AcquirerId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unlike the nullable PmsId of the notification, this is a plain Int64. An absent value
        /// therefore reads as 0 rather than null.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0d, 99999999999d)]
        public Int64 PmsId { get; set; }

        /// <summary>
        /// The first alternative also accepts an empty string. Otherwise the value must be eight
        /// characters: four upper-case letters or digits, then four digits, as in AB121234.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        public string TerminalId { get; set; }
        
        #endregion
    }
}
