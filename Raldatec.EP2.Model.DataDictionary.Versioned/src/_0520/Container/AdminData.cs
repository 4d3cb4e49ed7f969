/*
 * Models the admin data container, serialized under the XML name "ad". Each field carries length,
 * character-set, format or range rules, plus presence rules that can differ by direction. Several
 * presence rules apply only when the nested WhenNotDeleteCoi class finds the container inside a
 * ConfigDataNotification whose processing command is not Delete.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        /// <summary>
        /// The character class admits U+0000–U+007E and U+00A0–U+00FF, so "é" (U+00E9) passes while
        /// "€" (U+20AC) fails.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Inbound, the tag is required only outside a delete command. Outbound, the second
        /// attribute requires it with no condition.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// One to eight uppercase letters or digits, then exactly seven digits, so lengths run from
        /// 8 to 15: "AB1234567" matches, but a bare seven-digit string does not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 5)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for any other container type, and when the parent is null or not a
            /// ConfigDataNotification. Otherwise it compares the parent's command with Delete
            /// converted to short, so the condition holds for every command except Delete.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AdminData))
                    return false;

                var parent = instance.ParentContainer;
                if (!(parent is ConfigDataNotification))
                    return false;

                return ((ConfigDataNotification)parent).DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }
    }
}
