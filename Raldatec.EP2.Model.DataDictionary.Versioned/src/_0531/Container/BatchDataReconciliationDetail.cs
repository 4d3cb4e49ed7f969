/*
 * Describes one batch reconciliation detail entry (XML element "bdrecdet") as a data-dictionary
 * container. Each property carries DataAnnotations limits on range, length or pattern, a mandatory
 * or optional condition code, and its XML element name. Two nested IWhen predicates make three
 * mandatory conditions depend on other fields of the same instance: TransactionAcceptanceCode
 * decides whether Aid and TransactionSequenceCounter are required, and SalesSlipIdentifier with
 * ContractPartnerNumber decides whether TerminalId is required. The predicates read the property
 * values present when they are called.
 */
#region

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Kept as a string in year-month-day form without separators, so a value must be exactly
        /// eight digits that ValidateDateTimeOffset can parse with "yyyyMMdd".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// The fee may be negative down to -1E16, while AmountOther below only allows zero and up.
        /// </summary>
        [Range(-1.0E+16, 1.0E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        [Range(0.0, 1.0E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Range(-1.0E+16, 1.0E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// Holds up to 16 bytes. It is mandatory only when WhenNotSalesSlipAndNotChargeback returns
        /// true, so an acceptance code of 3, 4 or 100 makes it optional.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "BrandID")]
        public byte[] BrandId { get; set; }

        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// The pattern needs one to eight uppercase letters or digits followed by exactly seven
        /// digits, giving 8 to 15 characters. For example "AB1234567" matches, and so does a run of
        /// 15 digits, but 16 digits fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0, which is inside the 0–99 range.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// Nested container that is validated through ValidateEp2Container, and it may be null
        /// because it is optional.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ProductRecords ProductRecords { get; set; }

        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        public string SalesSlipIdentifier { get; set; }

        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SettleID")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits. It is
        /// required only when both SalesSlipIdentifier and ContractPartnerNumber are null or empty.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The values 3, 4 and 100 in this range switch off the mandatory rule for Aid and
        /// TransactionSequenceCounter.
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        [Range(0.0, 1.0E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long TransactionAmount { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// The upper bound allows up to 11 decimal digits.
        /// </summary>
        [Range(0.0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Accepts HHmmss on a 24-hour clock or an empty string. "235959" passes, while "240000"
        /// and "2359" fail.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any container of another type makes the condition not apply, so the field stays
                // optional.
                if (!(instance is BatchDataReconciliationDetail value))
                {
                    return false;
                }
                // Example: an acceptance code of 0 gives true, so the field is mandatory, while
                // 100 gives false.
                return value.TransactionAcceptanceCode != 3 &&
                       value.TransactionAcceptanceCode != 4 &&
                       value.TransactionAcceptanceCode != 100;
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataReconciliationDetail value))
                {
                    return false;
                }
                // An empty string counts as absent. If SalesSlipIdentifier is "" and
                // ContractPartnerNumber is null, this returns true and TerminalId becomes
                // mandatory.
                return string.IsNullOrEmpty(value.SalesSlipIdentifier) &&
                       string.IsNullOrEmpty(value.ContractPartnerNumber);
            }
        }
    }
}
