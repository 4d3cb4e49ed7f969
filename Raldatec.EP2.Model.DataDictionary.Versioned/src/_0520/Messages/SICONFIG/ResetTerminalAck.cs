/*
 * Defines the body of a terminal reset acknowledgement, written as resettrmack. It has an optional
 * message-number attribute and a mandatory SC ID and terminal ID, with the same fields and checks
 * as ResetTerminalNotification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "resettrmack")]
    public class ResetTerminalAck : Ep2Container
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The double bounds cap SCId at eleven digits, from 0 to 99999999999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public Int64 SCId { get; set; }

        /// <summary>
        /// Eight characters: four upper-case letters or digits, then four digits. AB121234 passes
        /// and ab121234 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
        #endregion

    }
}
