/*
 * Models a second "aisd" container with the same element name as AcquirerInitServerData but only
 * its identifier, the two dates and the status. The dates are TagMandatory rather than Mandatory,
 * and DataStatus is Mandatory only for Direction.Out.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerDataStatus : Ep2Container
    {
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999L)]
        public long AcquirerId { get; set; }


        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }


        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }


        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Out)]
        [Range(0, 2)]
        public short? DataStatus { get; set; }


    }
}
