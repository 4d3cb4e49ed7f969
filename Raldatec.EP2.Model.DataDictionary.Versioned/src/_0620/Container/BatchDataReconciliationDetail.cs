/*
 * Describes one reconciliation detail record as a container of annotated properties. Each property
 * pairs DataAnnotations limits with an Ep2ConditionCode and an element name taken from Ep2XmlItem.
 * Two nested condition classes read other properties of the same instance:
 * TransactionAcceptanceCode decides whether Aid and TransactionSequenceCounter are tied to the
 * Mandatory code, while SalesSlipIdentifier and ContractPartnerNumber decide it for TerminalId.
 * Nullable properties can stay unset, while the non-nullable ones always hold a value, which is
 * zero by default.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using System;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Uses the same yyyyMMdd pattern check as TransactionDate, but is optional here.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// A three-digit code from 0 to 999; null leaves it unset, and DataAnnotations range checks
        /// accept null.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// The fee may be negative, with bounds of sixteen digits either way, unlike AmountOther
        /// below, which starts at zero.
        /// </summary>
        [Range(-9999999999999999, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Range(-9999999999999999, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// MaxLength on a byte array limits its element count, so at most 16 bytes are allowed; the
        /// Mandatory code here is tied to WhenNotSalesSlipAndNotChargeback.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Up to six ASCII letters or digits; the pattern's * also lets an empty string through,
        /// and null passes both checks.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandID")]
        public byte[] BrandId { get; set; }

        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// Eight to fifteen characters: one to eight uppercase letters or digits, then exactly
        /// seven digits. For example, AB1234567 (2 + 7) matches, while ab1234567 fails because
        /// lower case is not allowed.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0, which lies inside 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// A nested container checked through ValidateEp2Container; unlike the scalar properties,
        /// it carries no Ep2XmlItem name here.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public ProductRecords ProductRecords { get; set; }

        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        public string SalesSlipIdentifier { get; set; }

        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SettleID")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits (for
        /// example AB121234); the Mandatory code is tied to
        /// WhenNoSalesSlipIdAndNoContractPartnerNumber.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Also read by WhenNotSalesSlipAndNotChargeback, where the values 3, 4 and 100 make that
        /// condition false for Aid and TransactionSequenceCounter.
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long TransactionAmount { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Only 0, 1 or 2 pass.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// Up to eleven digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Either empty or six digits as HHmmss with hours 00 to 23. For example, 235959 matches,
        /// while 240000 fails because only 0 to 3 may follow a leading 2.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Condition referenced by the attributes on Aid and TransactionSequenceCounter.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The as cast yields null for any other container type instead of throwing, and
                // the condition then reports false.
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                {
                    return false;
                }
                // True for every acceptance code except 3, 4 and 100; for example, code 0 gives
                // true and code 100 gives false.
                return (container.TransactionAcceptanceCode != 3 && container.TransactionAcceptanceCode != 4 && container.TransactionAcceptanceCode != 100);
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                {
                    return false;
                }
                // IsNullOrEmpty treats null and "" alike, so the condition holds only when both
                // are absent or empty. SalesSlipIdentifier "" with ContractPartnerNumber null
                // gives true, while any value in either gives false.
                return string.IsNullOrEmpty(container.SalesSlipIdentifier) && string.IsNullOrEmpty(container.ContractPartnerNumber);
            }
        }
    }
}
