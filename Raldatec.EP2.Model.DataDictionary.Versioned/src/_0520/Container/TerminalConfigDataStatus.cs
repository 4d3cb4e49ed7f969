/*
 * Carries a terminal's configuration status: a last-change date, a small status code and the
 * terminal identifier. Its names and checks are given as literal strings rather than
 * XmlElementName constants.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Ep2Container
    {
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Range(0, 2) allows only 0, 1 or 2; a null value passes DataAnnotations Range validation.
        /// </summary>
        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, so
        /// AB120034 passes while ab120034 and AB12003X fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string TerminalId { get; set; }
    }
}
