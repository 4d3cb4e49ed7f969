/*
 * Defines the admin data container that is serialized as the "ad" element, declaring each field's
 * XML tag, format checks and per-direction condition codes through attributes. The nested
 * WhenNotDeleteCoi check ties several requirements to the enclosing ConfigDataNotification: the
 * remark, the inbound activation date, the contact address and the name and location are required
 * only while that parent's command is not Delete.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI;
using System;
using System.ComponentModel.DataAnnotations;
using Dic = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    #region AdminData container (ad)

    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        /// <summary>
        /// Condition-code attributes name this check by type. It reads ParentContainer, so the
        /// check cannot return true until the container sits under a ConfigDataNotification.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AdminData thisInstance)) return false;
                if (!(thisInstance.ParentContainer is ConfigDataNotification cdn)) return false;
                // The Delete enum value is converted to short before the comparison, and any other
                // command value gives true.
                return (cdn.DataProcessingCommand != Convert.ToInt16(Dic.DataElements.DataProcessingCommand.Delete)) ;
            }
        }
        /// <summary>
        /// Allows only characters in U+0000–U+007E and U+00A0–U+00FF, so control characters
        /// U+007F–U+009F and anything above U+00FF fail, up to 255 characters.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Inbound, the tag is required only for non-delete notifications; outbound, the second
        /// attribute requires it without any condition.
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

        [Range(0,2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// The ID needs one to eight uppercase letters or digits followed by exactly seven digits,
        /// so "AB1234567" passes while "1234567" fails for lacking a leading character.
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

    #endregion
}
