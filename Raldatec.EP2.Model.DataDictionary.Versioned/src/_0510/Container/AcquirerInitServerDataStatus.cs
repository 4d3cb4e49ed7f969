using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Acquirer Initialization Server Data Status.
    /// </summary>
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerDataStatus : Ep2Container
    {
        /// <summary>
        /// Identifier for the Acquirer.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Configuration Activation Date - YYYYMMDD.
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// Date and time information with indication of when the data was altered by software or database operation.
        /// </summary>
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Data status (0 to 2).
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out)]
        [Range(0, 2)]
        public short? DataStatus { get; set; }
    }
}
