/*
 * Defines the EP2 "tcd" container, whose attributes map three properties to item names and attach
 * validation rules. The last-change date is optional and checked against the yyyyMMdd format. The
 * data status is optional and limited to 0 through 2. The terminal ID is mandatory in any
 * direction.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// TerminalId must be four uppercase letters or digits and then four digits: "AB123456"
    /// matches, while "ab123456" fails because of the lowercase letters.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Common.Ep2Container
    {
        /// <summary>Last change date</summary>
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        /// <summary>Data status</summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }

        /// <summary>The terminal ID</summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
