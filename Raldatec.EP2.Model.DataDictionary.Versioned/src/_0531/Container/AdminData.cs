/*
 * Models the admin data container, with merchant id, nested merchant address and name-and-location
 * containers, remark, dates, status and service type. WhenNotDeleteCoi is the condition that
 * several Ep2ConditionCode attributes name. It holds only when this AdminData sits inside a
 * ConfigDataNotification whose DataProcessingCommand is not Delete. MerchantId carries no such
 * condition and is Mandatory in every direction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        /// <summary>
        /// DoesApply returns true only when all three checks pass. An AdminData with a null parent,
        /// or with a parent of another type, gets false, because a null fails the type test rather
        /// than throwing.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is AdminData == false)
                    return false;

                var parent = instance.ParentContainer;
                if (parent is ConfigDataNotification == false)
                    return false;

                var coi = parent as ConfigDataNotification;
                // The enum value is converted to short so it can be compared with
                // DataProcessingCommand. Any other command value, including one the enum does not
                // name, gives true.
                if (coi.DataProcessingCommand == Convert.ToInt16(DataProcessingCommand.Delete))
                    return false;

                return true;
            }
        }

        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// For In, the TagMandatory rule depends on WhenNotDeleteCoi; for Out, it has no condition.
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
        /// The pattern needs one to eight uppercase letters or digits followed by exactly seven
        /// digits, 8 to 15 characters in all. AB1234567 matches as AB plus 1234567, while 1234567
        /// alone is too short and lowercase letters fail.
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
    }
}
