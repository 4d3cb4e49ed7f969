/*
 * Describes one detail record of batch data reconciliation as an Ep2Container. Each property
 * carries its XML element name, value checks from System.ComponentModel.DataAnnotations or project
 * validators, and an Ep2ConditionCode marking it Mandatory or Optional. Two properties get a
 * conditional Mandatory code that names a nested class implementing
 * Ep2ConditionCodeAttribute.IWhen, whose DoesApply reads other properties of the same record.
 * Because those classes read TransactionAcceptanceCode, SalesSlipIdentifier and
 * ContractPartnerNumber, those values must be set before the conditions are evaluated.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(SerializeAsSeperateItem = true, TreatAsDom = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Kept as text rather than a date type; ValidateDateTimeOffset checks it against the
        /// eight-digit yyyyMMdd pattern.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// Accepts three-digit codes from 0 to 999; the property is nullable because the field is
        /// optional.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// The bounds are inclusive doubles from -10^16 to 10^16, so negative fees are allowed,
        /// unlike TransactionAmount.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-1e16, 1e16)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-1e16, 1e16)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// MaxLength here limits the array to 16 bytes, not a character count.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "BrandID")]
        public byte[] BrandId { get; set; }

        /// <summary>
        /// Letters and digits only, at most 20 characters; together with SalesSlipIdentifier it
        /// decides whether TerminalId gets its Mandatory code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(20)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(24)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        public string SalesSlipIdentifier { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(30)]
        [Ep2XmlItem(Name = "SettleID")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Mandatory only when WhenNoSalesSlipIdAndNoContractPartnerNumber applies. The pattern
        /// needs exactly eight characters: four uppercase letters or digits, then four digits.
        /// AB123456 matches, while ab123456 and AB12C456 do not.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Range 0 to 399; the values 3, 4 and 100 also decide, through
        /// WhenNotSalesSlipAndNotChargeback, that TransactionSequenceCounter is not made mandatory.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 399)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        /// <summary>
        /// Lower bound 0 makes the amount non-negative, unlike AmountFee and AmountSettlement.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0d, 1e16)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long TransactionAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// Nullable because it is mandatory only when WhenNotSalesSlipAndNotChargeback applies; the
        /// range 0 to 99999999 allows at most eight digits.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The pattern is hhmmss on a 24-hour clock: 235959 matches, while 240000 and 236000 do
        /// not. The trailing ? lets the pattern also match an empty string.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// Condition attached to TransactionSequenceCounter.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null instance or any other container type gives null here, and the method then
                // returns false.
                var detail = instance as BatchDataReconciliationDetail;

                if (detail == null)
                {
                    return false;
                }

                // Acceptance codes 3, 4 and 100 return false; every other code, for example 0 or
                // 399, falls through to true.
                switch (detail.TransactionAcceptanceCode)
                {
                    case 3:
                    case 4:
                    case 100:
                        return false;
                }

                return true;
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var detail = instance as BatchDataReconciliationDetail;

                if (detail == null)
                {
                    return false;
                }

                // True only when both identifiers are null or empty. SalesSlipIdentifier "A1" with
                // no ContractPartnerNumber gives false.
                return string.IsNullOrEmpty(detail.SalesSlipIdentifier) && string.IsNullOrEmpty(detail.ContractPartnerNumber);
            }
        }
    }
}
