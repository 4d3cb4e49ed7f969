/*
 * Defines the two "ad" admin-data containers for a merchant. AdminData carries remark, dates,
 * status, service type, merchant id and the nested merchant address and name/location containers,
 * with attributes giving per-direction condition codes and length, pattern and range limits. Its
 * nested WhenNotDeleteCoi check is named in the condition codes of AdminRemark, the inbound
 * ConfigurationActivationDate, MerchantContactAddress and MerchantNameAndLocation, tying those
 * requirements to the enclosing notification's command. AdminDataStatus keeps only the dates,
 * status and merchant id, with no conditional rules. In both, MerchantId is one to eight uppercase
 * letters or digits followed by seven digits, so "AB1234567" matches and "ab1234567" does not.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;
using Coi = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    #region Admin Data V06.00 -> Placer

    /// <summary>
    /// Container AdminData BER-TLV Format C09"ad"
    /// </summary>
    [Ep2XmlItem(Name = "ad")]
    public class AdminData : Ep2Container
    {
        #region Nested types

        /// <summary>
        /// Runtime condition that the attributes name by type; it answers whether an AdminData
        /// instance sits in a configuration notification that is not a delete.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Reaches its answer in three steps, instance type, parent type, then command, and
            /// returns false as soon as one step fails.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type gives false, and so does a null instance, since an is
                // test on null is false.
                if (!(instance is AdminData))
                    return false;

                // Uses the container's parent link, so the answer depends on which container holds
                // this AdminData, not on its own fields.
                var parent = instance.ParentContainer;
                // An AdminData with no parent, or held by any other message type, never has these
                // conditional requirements apply.
                if (!(parent is Coi.ConfigDataNotification))
                    return false;

                // Delete is converted to Int16 so it can be compared with the notification's
                // numeric command value. Equal to Delete gives false, so those fields need not be
                // sent when the data is being deleted, while any other command gives true.
                return System.Convert.ToInt16(DataProcessingCommand.Delete) !=
                       ((Coi.ConfigDataNotification) parent).DataProcessingCommand;
            }
        }

        #endregion

        /// <summary>
        /// AdminRemark
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AdminRem")]
        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// ConfigurationActivationDate
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// DataLastChangeDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// DataStatus
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// MerchantContactAddress of type Ep2Container:ValidateEp2Container
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// MerchantId
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>
        /// MerchantNameAndLocation of type Ep2Container:ValidateEp2Container
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        /// <summary>
        /// ServiceType
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        [Range(0, 5)]
        public short? ServiceType { get; set; }
    } // End of class AdminData

    /// <summary>
    /// Container AdminDataStatus BER-TLV Format C09"ad"
    /// </summary>
    [Ep2XmlItem(Name = "ad")]
    public class AdminDataStatus : Ep2Container
    {
        /// <summary>
        /// ConfigurationActivationDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// DataLastChangeDate
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// DataStatus
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// MerchantId
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }
    } // End of class AdminDataStatus

    #endregion
}
