using System;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Ep2-Field: TerminalConfigDataStatus - Contains the container information within the terminal config data status
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Ep2Container
    {
        /// <summary>
        /// Ep2-Field: DataLastChangeDate -Last change date of data in yyyyMMdd timestamp.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Ep2-Field: DataStatus - Active = 0, no start loaded = 1, expired = 2
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public Int16? DataStatus { get; set; }

        /// <summary>
        /// Ep2-Field: TerminalId -Identificator of a terminal to which a timestamp is to be sent
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
