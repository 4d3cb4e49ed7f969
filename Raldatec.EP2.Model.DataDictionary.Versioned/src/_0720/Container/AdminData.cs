/*
 * Describes the administrative data block of a merchant configuration. Several of its fields are
 * required only when the block sits in a config notification whose command is not a delete. The
 * nested WhenNotDeleteCoi check is attached to those condition attributes so the rules switch off
 * for deletions, while the merchant id stays mandatory in every direction.
 */
using System.ComponentModel.DataAnnotations;
using System;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        /// <summary>
        /// Up to 255 characters from the basic and Latin-1 ranges; the tag is required only under
        /// the not-delete condition.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Two conditions stack here: incoming, the tag is mandatory only outside deletes, and
        /// outgoing, it is mandatory unconditionally.
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// One to eight uppercase letters or digits followed by seven digits, so 8 to 15
        /// characters; "AB1234567" matches, while "ab1234567" fails on the lowercase letters.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        [Ep2XmlItem(Name = "SCType")]
        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? ServiceType { get; set; }

        /// <summary>
        /// Returns true only for an AdminData whose parent is a ConfigDataNotification carrying a
        /// command other than delete; any other parent, including none, makes the conditional rules
        /// not apply.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is AdminData))
                    return false;

                var containerMessage = instance.ParentContainer;

                if (!(containerMessage is ConfigDataNotification config))
                    return false;

                // The delete enum value is converted to short to compare with the command field,
                // so a parent carrying the delete code yields false.
                return config.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }
    }
}
