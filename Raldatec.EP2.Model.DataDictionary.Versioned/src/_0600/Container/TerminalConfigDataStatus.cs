/*
 * Holds the terminal configuration data status container, written under the XML item "tcd".
 * Attributes limit the last-change date to yyyyMMdd and the status to 0–2, and make the terminal
 * ID mandatory.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Ep2Container
    {
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Nullable so the optional status can be absent; Range lets null pass.
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Four uppercase letters or digits, then four digits: "AB120042" matches, "ab120042"
        /// fails.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId { get; set; }
    }
}
