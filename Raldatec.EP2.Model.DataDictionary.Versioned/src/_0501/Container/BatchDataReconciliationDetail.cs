/*
 * Models one batch reconciliation record as an Ep2Container, and each property carries its XML
 * element name, a condition code and data-annotation limits. Most fields are plainly Mandatory or
 * Optional. TerminalId and TransactionSequenceCounter instead name a nested IWhen class, and that
 * class's DoesApply reads other properties of the same instance. So SalesSlipIdentifier,
 * ContractPartnerNumber and TransactionAcceptanceCode must hold their final values before those
 * conditions are evaluated. Both dates are stored as strings checked against the yyyyMMdd pattern.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    /// <summary>
    /// Written under the element name bdrecdet, with the stream attribute set to treat it as DOM
    /// and to serialize it as a separate item.
    /// </summary>
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// Currency codes here are limited to three-digit numbers, 0 to 999, and are nullable so an
        /// absent code stays distinct from 0.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// Signed, so negative fees pass validation; unlike TransactionAmount, the bound is ±1e16.
        /// </summary>
        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// Mandatory raw bytes, at most 16 of them.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "BrandID")]
        public byte[] BrandId { get; set; }

        /// <summary>
        /// Letters and digits only, up to 20 characters; if it and SalesSlipIdentifier are both
        /// null or empty, TerminalId falls under its mandatory condition.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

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
        /// Four uppercase letters or digits followed by four digits, e.g. "AB123456" matches but
        /// "ab123456" does not; its Mandatory code comes with
        /// WhenNoSalesSlipIdAndNoContractPartnerNumber.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Non-nullable and limited to 0 to 399; the values 3, 4 and 100 make
        /// WhenNotSalesSlipAndNotChargeback return false.
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        [Range(0d, 1e16)]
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

        /// <summary>
        /// Only 0, 1 or 2 pass the range check.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// Nullable because its Mandatory code is paired with WhenNotSalesSlipAndNotChargeback,
        /// which returns false for acceptance codes 3, 4 and 100.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory
            )]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Either empty or six digits as HHmmss with hours 00 to 23, e.g. "235959" matches and
        /// "240000" does not.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Condition class for TransactionSequenceCounter; it decides only from
        /// TransactionAcceptanceCode.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any instance of another container type casts to null here, so the condition
                // returns false for it.
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                    return false;

                // E.g. an acceptance code of 4 returns false, while 0 or 399 reaches the final
                // true.
                if (container.TransactionAcceptanceCode == 3 ||
                    container.TransactionAcceptanceCode == 4 ||
                    container.TransactionAcceptanceCode == 100)
                    return false;

                return true;
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                    return false;

                // Both values must be null or empty: SalesSlipIdentifier "" with
                // ContractPartnerNumber null gives true, and setting either one gives false.
                return string.IsNullOrEmpty(container.SalesSlipIdentifier) &&
                       string.IsNullOrEmpty(container.ContractPartnerNumber);
            }
        }
    }
}
