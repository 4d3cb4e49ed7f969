/*
 * Holds the merchant administration data for the ad element, with its rules declared as
 * attributes. Several condition codes name the nested WhenNotDeleteCoi type. That type checks
 * whether the parent ConfigDataNotification carries a processing command other than Delete. The
 * remark, the In activation date and the two merchant sub-containers are tied to that check.
 * AdminDataStatus shares the element name but keeps only the date, status and merchant identifier
 * fields.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// For In the tag requirement is tied to WhenNotDeleteCoi, while for Out it is TagMandatory
        /// with no condition.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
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

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// Eight to fifteen characters: one to eight uppercase letters or digits, then exactly
        /// seven digits. AB1234567 matches, and so does 12345678, by taking 1 as the prefix;
        /// ab1234567 fails on the lowercase letters.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true only when the instance is AdminData, its ParentContainer is a
            /// ConfigDataNotification, and that notification's DataProcessingCommand differs from
            /// Delete. A null parent fails the is test, so the result is false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AdminData))
                {
                    return false;
                }

                var parent = instance.ParentContainer;

                if (!(parent is ConfigDataNotification))
                {
                    return false;
                }

                // The enum member is converted to a short so it can be compared with the command
                // value held by the notification.
                return ((ConfigDataNotification)parent).DataProcessingCommand 
                    != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }
    }
}
