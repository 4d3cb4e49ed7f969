/*
 * Defines the body of a terminal reset notification, written as resettrmntf and wrapped by
 * ResetTerminalNotificationMessage. It has the same three fields and checks as ResetTerminalAck.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
    {
        #region Properties enumerated in messages.xsd

        /// <summary>
        /// Written as an XML attribute with an empty namespace. An unset short is 0, which lies
        /// inside the 0 to 9999 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public Int64 SCId { get; set; }

        /// <summary>
        /// There is no empty alternative, so an empty terminal ID does not match the pattern.
        /// 1234ABCD fails because the last four characters must be digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
        #endregion

    }
}
