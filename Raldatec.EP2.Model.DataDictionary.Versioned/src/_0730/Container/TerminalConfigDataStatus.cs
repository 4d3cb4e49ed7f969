/*
 * Holds the terminal configuration data status written as the XML element tcd, with an optional
 * change date and status and a mandatory terminal identifier.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Ep2Container
    {
        /// <summary>
        /// Stored as text and checked against the yyyyMMdd format, so it holds year, month and day
        /// only.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// A null value is not range-checked; any set value must be 0, 1 or 2.
        /// </summary>
        [Range(0,2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public Int16? DataStatus { get; set; }

        /// <summary>
        /// The value must be four uppercase letters or digits followed by four digits, so AB120001
        /// passes while ab120001 fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
