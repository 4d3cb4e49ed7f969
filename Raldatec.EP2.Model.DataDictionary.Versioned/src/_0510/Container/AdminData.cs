/*
 * Describes the administrative data container serialized as the "ad" item, declaring each field's
 * XML name, format checks and when it is required. Several requirements depend on the nested
 * WhenNotDeleteCoi check, which inspects the parent ConfigDataNotification. The remark, the
 * inbound activation date and both merchant sub-containers are demanded only when that parent's
 * command is not Delete, while the merchant ID is required in every case.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container {
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container {
        /// <summary>
        /// The character class admits only U+0000 to U+007E and U+00A0 to U+00FF, so DEL and the C1
        /// control range fail validation; length is capped at 255.
        /// </summary>
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(255)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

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
        public Int16? DataStatus { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// The pattern is one to eight uppercase letters or digits followed by exactly seven
        /// digits, so 8 to 15 characters in total; "AB1234567" matches with "AB" as the prefix.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public Int16? ServiceType { get; set; }

        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen {
            public Boolean DoesApply(Ep2Container instance) {
                // Returns false for any other container type, and for an AdminData whose parent is
                // missing or is not a ConfigDataNotification, so the conditional requirements do
                // not apply then.
                if (!(instance is AdminData)) {
                    return false;
                }

                var parentContainer = instance.ParentContainer;
                if (!(parentContainer is ConfigDataNotification)) {
                    return false;
                }
                // The enum member is converted to Int16 so it can be compared with the parent's
                // numeric command field.
                return !(((ConfigDataNotification)parentContainer).DataProcessingCommand == Convert.ToInt16(DataProcessingCommand.Delete));
            }
        }
    }
}
