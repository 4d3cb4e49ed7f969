/*
 * Models the terminal reset notification, serialized as resettrmntf. Field for field it matches
 * ResetTerminalAck, so only the XML element name tells the two apart.
 */
using System;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using System.Xml.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Xml;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
    {
        /// <summary>
        /// Optional, 0 to 9999, written as the msgnum attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory and up to eleven digits; a long is needed because the maximum exceeds an int.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Eight characters: four of A–Z or 0–9, then four digits, e.g. T0011234.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
