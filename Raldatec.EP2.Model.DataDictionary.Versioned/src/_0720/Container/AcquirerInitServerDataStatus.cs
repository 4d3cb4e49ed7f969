/*
 * Describes the acquirer status block of initialisation server data, giving each field its element
 * name, its value limits and whether it must appear in each message direction.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerDataStatus : Ep2Container
    {
        /// <summary>
        /// Mandatory in both directions and limited to 0 through 99999999999, which is at most
        /// eleven decimal digits.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Required only in the outgoing direction, and nullable so that incoming data can omit it;
        /// when set, the value must be 0, 1 or 2.
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out, Deviations.None)]
        public short? DataStatus { get; set; }
    }
}
