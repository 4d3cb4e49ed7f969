/*
 * Declares the batch-data reconciliation detail as an Ep2Container. Each property carries
 * data-annotation limits (ranges, lengths, patterns, yyyyMMdd dates), a condition code and the XML
 * item name it maps to under the "bdrecdet" element, and the class itself is also marked as a
 * stream item. Two nested IWhen classes hold the only procedural logic, and each reads fields of a
 * BatchDataReconciliationDetail instance. WhenNotSalesSlipAndNotChargeback is named, with
 * Mandatory, in the condition codes of Aid and TransactionSequenceCounter.
 * WhenNoSalesSlipIdAndNoContractPartnerNumber is named, with Mandatory, in the condition code of
 * TerminalId, so these three fields are tied to the values of other fields rather than to a fixed
 * Mandatory or Optional code.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    using Raldatec.EP2.Model.Common;
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using Validation;

    /// <summary>
    /// BatchDataReconciliationDetail
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1015:MarkAssembliesWithClsCompliant", Justification = "EP2 inheritance. We really do need to derive from external base classes.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "EP2 standard requires a lot of lines and classes.")]
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// AcqPayDate
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public String AcquirerPaymentDate { get; set; }

        /// <summary>
        /// AmtFeeCurrC
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public Int16? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// AmtFee
        /// </summary>
        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        public Int64? AmountFee { get; set; }

        /// <summary>
        /// AmtOther
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public Int64? AmountOther { get; set; }

        /// <summary>
        /// AmtSettlementCurrC
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public Int16? AmountSettlementCurrencyCode { get; set; }

        /// <summary>
        /// AmtSettlement
        /// </summary>
        [Range(-1e16, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public Int64? AmountSettlement { get; set; }

        /// <summary>
        /// AID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public Byte[] Aid { get; set; }

        /// <summary>
        /// AuthC
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public String AuthorisationCode { get; set; }

        /// <summary>
        /// BrandID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandID")]
        public Byte[] BrandId { get; set; }

        /// <summary>
        /// ContractPNo
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public String ContractPartnerNumber { get; set; }

        /// <summary>
        /// MctID
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public String MerchantId { get; set; }

        /// <summary>
        /// OrignTrxSeqCnt
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public Int32? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// POSEntry
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public Int16 PosEntryMode { get; set; }

        /// <summary>
        /// ProductRecords
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// SalesSlipID
        /// </summary>
        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        public String SalesSlipIdentifier { get; set; }

        /// <summary>
        /// SettleID
        /// </summary>
        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SettleID")]
        public String SettlementIdentifier { get; set; }

        /// <summary>
        /// TrmID
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }

        /// <summary>
        /// TrxAccept
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public Int32 TransactionAcceptanceCode { get; set; }

        /// <summary>
        /// TrxAmt
        /// </summary>
        [Range(0d, 1e16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public Int64 TransactionAmount { get; set; }

        /// <summary>
        /// TrxCurrC
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public Int16 TransactionCurrencyCode { get; set; }

        /// <summary>
        /// TrxDate
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public String TransactionDate { get; set; }

        /// <summary>
        /// TrxOri
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        public Int16 TransactionOrigin { get; set; }

        /// <summary>
        /// TrxRefNum
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// TrxSeqCnt
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public Int32? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// TrxTime
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public String TransactionTime { get; set; }

        /// <summary>
        /// TrxTypeExt
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public Int16? TransactionTypeExtension { get; set; }

        /// <summary>
        /// When not sales slip and not chargeback transaction.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Does condition apply.
            /// </summary>
            /// <param name="instance">Container instance.</param>
            /// <returns>When it does apply.</returns>
            public Boolean DoesApply(Ep2Container instance)
            {
                // The "as" cast turns both a null instance and a container of any other type into
                // null instead of throwing, so this one check covers both cases.
                var o = instance as BatchDataReconciliationDetail;
                // Guarding here keeps the property reads below from dereferencing null when the
                // condition is evaluated against a foreign or missing container.
                if (o == null)
                {
                    // A non-matching container always gets false, so this condition never reports
                    // that it applies to anything but a BatchDataReconciliationDetail.
                    return false;
                }

                // Applies for every acceptance code except exactly 3, 4 and 100. For example, code
                // 0 (the default of this non-nullable Int32) gives true, code 3 gives false and
                // code 100 gives false. No range test is made here, so a value outside the 0 to
                // 399 range of the property's Range attribute, such as 500, still gives true.
                // Changing this list changes when Aid and TransactionSequenceCounter fall under
                // the Mandatory code passed with this class.
                return o.TransactionAcceptanceCode != 3 &&
                       o.TransactionAcceptanceCode != 4 &&
                       o.TransactionAcceptanceCode != 100;
            }
        }

        /// <summary>
        /// When sales slip identifier and contract partner number are empty.
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Does condition apply.
            /// </summary>
            /// <param name="instance">Container instance.</param>
            /// <returns>When it does apply.</returns>
            public Boolean DoesApply(Ep2Container instance)
            {
                // Uses the same "as" cast pattern as the other condition: null and containers of
                // other types both become null here.
                var o = instance as BatchDataReconciliationDetail;
                // Without this guard the two string reads below would throw on a null or foreign
                // instance.
                if (o == null)
                {
                    // Returning false means a container of the wrong type is never treated as
                    // matching this condition, whatever its content.
                    return false;
                }

                // Both strings must be null or empty for the condition to apply, so a value in
                // either one alone makes it false. For example, SalesSlipIdentifier null and
                // ContractPartnerNumber "" give true, while SalesSlipIdentifier "A1" with
                // ContractPartnerNumber null gives false. IsNullOrEmpty does not trim, so a single
                // space counts as a value and gives false here, even though the properties' own
                // alphanumeric patterns would reject that space separately. This result is what
                // the condition code on TerminalId names together with Mandatory.
                return String.IsNullOrEmpty(o.SalesSlipIdentifier) && String.IsNullOrEmpty(o.ContractPartnerNumber);
            }
        }
    }
}
