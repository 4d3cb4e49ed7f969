/*
 * Holds one batch reconciliation detail record as attribute-annotated properties: amounts as whole
 * numbers, dates and times as digit strings, and identifiers checked by length, range or pattern.
 * Most condition codes are fixed. AID and TrxSeqCnt depend on TrxAccept, and TrmID depends on
 * SalesSlipID and ContractPNo, through the two nested condition types, which read those fields
 * from the same instance.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Kept as a string; the attribute checks it against yyyyMMdd, which is eight digits with
        /// no separators.
        /// </summary>
        [Ep2XmlItem(Name = "AcqPayDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// Nullable, so an absent code stays null; a present value must lie in 0 to 999.
        /// </summary>
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// Fee and settlement amounts may be negative, bounded by plus or minus 999,999,999,999,
        /// while AmtOther and TrxAmt start at zero.
        /// </summary>
        [Ep2XmlItem(Name = "AmtFee")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? AmountFee { get; set; }

        [Ep2XmlItem(Name = "AmtOther")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9.99999999999E+11)]
        public long? AmountOther { get; set; }

        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "AmtSettlement")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-9.99999999999E+11, 9.99999999999E+11)]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// At most 16 bytes. WhenNotSalesSlipAndNotChargeback reads TrxAccept, so changing the
        /// acceptance code changes whether this Mandatory code applies.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Up to six ASCII letters or digits; the pattern's star also lets an empty string through.
        /// </summary>
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2XmlItem(Name = "BrandID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] BrandId { get; set; }

        /// <summary>
        /// Besides its own checks, this value feeds WhenNoSalesSlipIdAndNoContractPartnerNumber,
        /// which governs TrmID.
        /// </summary>
        [Ep2XmlItem(Name = "ContractPNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(20)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// Eight to 15 characters: one to eight upper-case letters or digits, then exactly seven
        /// digits. AB1234567 passes, while ab1234567 and AB123456 fail.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0, which lies inside 0 to 99.
        /// </summary>
        [Ep2XmlItem(Name = "POSEntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        [Ep2XmlItem(Name = "PrRecords")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        [Ep2XmlItem(Name = "SalesSlipID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(24)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string SalesSlipIdentifier { get; set; }

        [Ep2XmlItem(Name = "SettleID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(30)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Exactly eight characters, four upper-case letters or digits then four digits, as in
        /// AB121234. Its Mandatory code depends on SalesSlipID and ContractPNo.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The values 3, 4 and 100 make WhenNotSalesSlipAndNotChargeback return false, which
        /// affects AID and TrxSeqCnt.
        /// </summary>
        [Ep2XmlItem(Name = "TrxAccept")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 399)]
        public int TransactionAcceptanceCode { get; set; }

        [Ep2XmlItem(Name = "TrxAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 9.99999999999E+11)]
        public long TransactionAmount { get; set; }

        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        [Ep2XmlItem(Name = "TrxOri")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// The bound is eleven nines, 99,999,999,999, one digit shorter than the amount fields.
        /// </summary>
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9.9999999999E+10)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Nullable, so it can be left unset when its condition does not apply.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Either empty, or six digits as HHmmss with hours 00 to 23 and minutes and seconds 00 to
        /// 59; 235959 passes and 240000 fails.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }


        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                //x = 3,4,100 are general conditions for SalesSlip and Chargeback
                if (!(instance is BatchDataReconciliationDetail bdrd))
                {
                    return false;
                }
                // Trace: TrxAccept 0 returns true, and 3, 4 or 100 returns false. Any other
                // container type has already returned false above.
                return !(bdrd.TransactionAcceptanceCode == 3 || bdrd.TransactionAcceptanceCode == 4 || bdrd.TransactionAcceptanceCode == 100);
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataReconciliationDetail bdrd))
                {
                    return false;
                }
                // True only when both SalesSlipID and ContractPNo are null or empty. Setting
                // either one makes it false, and a container of another type also gives false.
                return string.IsNullOrEmpty(bdrd.SalesSlipIdentifier) && string.IsNullOrEmpty(bdrd.ContractPartnerNumber);
            }
        }
    }
}
