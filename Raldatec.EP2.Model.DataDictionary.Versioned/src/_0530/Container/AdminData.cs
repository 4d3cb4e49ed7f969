/*
 * Declares the 0530 admin data container, binding each property to an EP2 item name with
 * per-direction presence rules and DataAnnotations checks. The nested WhenNotDeleteCoi gate turns
 * off the remark requirement, the inbound activation date requirement and both merchant
 * sub-container requirements when the parent ConfigDataNotification carries the Delete command.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Common;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        /// <summary>
        /// Gate used by the conditional attributes below: true only for an AdminData whose parent
        /// is a ConfigDataNotification with a processing command other than Delete, and false under
        /// any other parent.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is AdminData &&
                       instance.ParentContainer is ConfigDataNotification &&
                       ((ConfigDataNotification) instance.ParentContainer).DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }

        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(255)]
        public string AdminRemark { get; set; }
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        public short? DataStatus { get; set; }
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantContactAddress MerchantContactAddress { get; set; }
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }
        [Ep2XmlItem(Name = "SCType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 5)]
        public short? ServiceType { get; set; }
    }
}
