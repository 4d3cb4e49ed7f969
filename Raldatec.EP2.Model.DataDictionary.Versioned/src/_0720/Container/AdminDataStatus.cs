/*
 * Declares a reduced admin data block under the same element name as AdminData, holding only the
 * dates, the status and the merchant id. Its conditions are fixed and do not depend on the parent
 * message.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminDataStatus : Ep2Container
    {
        /// <summary>
        /// The tag is required in both directions, and the text must parse in the eight-digit year,
        /// month, day form.
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Uses the same pattern as AdminData: one to eight uppercase letters or digits, then
        /// exactly seven digits.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }
    }
}
