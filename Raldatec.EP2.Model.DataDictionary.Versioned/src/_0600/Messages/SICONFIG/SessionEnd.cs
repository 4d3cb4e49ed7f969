/*
 * Models the session end container, sessend. It adds the terminal's local date and time to the
 * usual message number, SCID and TrmID. Both the date and time are stored as strings, so their
 * format is checked by attributes rather than by a date type.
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
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory and up to eleven digits, hence a long.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
        
        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Expected in yyyyMMdd form: eight digits, year first, with no separators.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocDate")]
        public string LocalDate { get; set; }

        /// <summary>
        /// Accepts HHmmss on a 24-hour clock, so 235959 matches while 240000 and 236000 do not. The
        /// whole group is optional in the pattern, so an empty string also matches.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "LocTime")]
        public string LocalTime { get; set; }
    }
}
