/*
 * Declares the "ad" container for merchant administration data: merchant ID, contact address, name
 * and location, remark, dates, status and service type. Several rules use
 * Ep2ConditionCodeAttribute with the nested WhenNotDeleteCoi condition, which looks at the
 * container's parent. Those rules therefore depend on the enclosing ConfigDataNotification and its
 * DataProcessingCommand. Because the check reads ParentContainer, the parent link must be set
 * before the condition is evaluated; otherwise the conditional rules never apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        #region properties

        /// <summary>
        /// The tag is required in any direction only while WhenNotDeleteCoi applies; otherwise no
        /// presence rule is declared for it.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCodeAttribute(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string AdminRemark { get; set; }

        /// <summary>
        /// For In, the tag requirement is conditional on WhenNotDeleteCoi; for Out, it holds
        /// without any condition.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCodeAttribute(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCodeAttribute(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// The ID is one to eight uppercase letters or digits followed by exactly seven digits, so
        /// 8 to 15 characters in all. For example, "123456789" matches as "12" plus "3456789",
        /// while "AB12345" fails because it has no prefix left once seven digits are taken.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCodeAttribute(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        [Range(0, 5)]
        [Ep2XmlItem(Name = "SCType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? ServiceType { get; set; }
        #endregion properties


        /// <summary>
        /// DoesApply returns true only for an AdminData whose ParentContainer is a
        /// ConfigDataNotification carrying any command other than Delete. A null parent, another
        /// parent type or another instance type all yield false, which switches the conditional
        /// rules off.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AdminData))
                {
                    return false;
                }

                Ep2Container test = instance.ParentContainer;
                if (!(test is Messages.COI.ConfigDataNotification))
                {
                    return false;
                }

                // The enum value Delete is converted to Int16 so it can be compared numerically
                // with the notification's command field.
                return ((Messages.COI.ConfigDataNotification)test).DataProcessingCommand != Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
            }
        }
    }
}
