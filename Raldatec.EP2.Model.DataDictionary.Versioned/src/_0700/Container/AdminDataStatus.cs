/*
 * Holds the status form of the merchant administration data under the same ad element as
 * AdminData. It keeps the activation date, the last change date, the data status and the merchant
 * identifier, with no WhenNotDeleteCoi conditions.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "ad")]
    public class AdminDataStatus : Ep2Container
    {
        /// <summary>
        /// TagMandatory in both directions with no condition, whereas AdminData makes the In tag
        /// depend on the processing command.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Same pattern as in AdminData: one to eight uppercase letters or digits followed by seven
        /// digits, 8 to 15 characters in all.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }
    }
}
