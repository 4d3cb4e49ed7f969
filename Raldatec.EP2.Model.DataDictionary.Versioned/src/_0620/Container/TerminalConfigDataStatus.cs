/*
 * Holds a terminal's configuration data status as the XML element "tcd", with attributes giving
 * each value's XML name, whether it is optional or mandatory, and how it is validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Common.Ep2Container
    {
        /// <summary>
        /// Kept as a string and checked against the eight-digit yyyyMMdd pattern.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Accepts only 0, 1 or 2, and null, since the field is optional.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Must be four uppercase letters or digits followed by four digits, such as "AB120034".
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")] // TerminalID has the following structure: hostname[4]+terminalId[4]
        public string TerminalId { get; set; }
    }
}
