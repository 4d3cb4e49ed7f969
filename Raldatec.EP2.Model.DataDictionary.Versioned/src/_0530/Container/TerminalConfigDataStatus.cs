using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// Description: Describes the Data Status of the container TCD.
    /// Used in containers: TCD(acquirer and ETP side). System side, although it is documented.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Ep2Container
    {
        /// <summary>
        /// Author(s): All
        /// 
        /// Description: The date of the last data change.
        /// </summary>
        /// <remarks>MinLength = 8; MaxLength = 8</remarks>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Author(s): All
        /// 
        /// Description: 0 = Active (currently used); 1 = WIP (not yet active).
        /// </summary>
        /// <remarks>Min Value = 0; Max Value = 2</remarks>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Author(s): All
        /// Terminal identification. Must equal correct TID.
        /// </summary>
        /// <remarks>MinLength = 8; MaxLength = 8</remarks>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
