/*
 * Models one reconciliation detail record of a batch as a container whose properties each declare
 * an XML element name, DataAnnotations value checks and a mandatory or optional condition. Two
 * nested condition classes read other properties of the same instance to decide conditional
 * requirements. TransactionAcceptanceCode decides whether Aid and TransactionSequenceCounter are
 * mandatory, and an empty SalesSlipIdentifier together with an empty ContractPartnerNumber makes
 * TerminalId mandatory. These conditions read current property values, so the deciding properties
 * should be set before the conditions are evaluated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// A container for a data reconciliation detail for batch data.
    /// </summary>
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Condition used by Aid and TransactionSequenceCounter; it holds when the acceptance code
        /// is none of 3, 4 and 100.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The as cast yields null both for a null instance and for any other container
                // type, so this condition never applies outside this class.
                var parent = instance as BatchDataReconciliationDetail;

                if (parent == null)
                {
                    return false;
                }

                // Example: a code of 0, which is also the default of the non-nullable property,
                // makes this true, while a code of 4 makes it false.
                var noSalesSlip = parent.TransactionAcceptanceCode != 3
                    && parent.TransactionAcceptanceCode != 4
                    && parent.TransactionAcceptanceCode != 100;

                return noSalesSlip;
            }
        }

        /// <summary>
        /// Kept as text and checked against the yyyyMMdd format, so a value is eight digits of
        /// year, month and day with no separators.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// Range accepts null, so an absent code passes; a present code must lie between 0 and 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// The bounds are doubles giving plus or minus 999,999,999,999, so a fee may be negative,
        /// unlike AmountOther, and AmountSettlement below has the same signed range.
        /// </summary>
        [Range(-9.99999999999e11, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        [Range(0, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Range(-9.99999999999e11, 9.99999999999e11)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// MaxLength counts array bytes, so at most 16 are allowed; Mandatory is tied to
        /// WhenNotSalesSlipAndNotChargeback rather than fixed, unlike BrandId.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The * pattern also matches an empty string; a non-empty value may hold only ASCII
        /// letters and digits, up to six.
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

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Eight to fifteen characters: one to eight uppercase letters or digits followed by
        /// exactly seven digits, so "AB1234567" passes while "1234567" fails for lack of a leading
        /// part.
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
        /// A non-nullable short defaults to 0, which lies inside 0 to 99, so an unset mode still
        /// passes the range check.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Whether this is empty feeds WhenNoSalesSlipIdAndNoContractPartnerNumber, together with
        /// ContractPartnerNumber.
        /// </summary>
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
        /// Condition for TerminalId; it holds only when both the sales slip identifier and the
        /// contract partner number are null or empty.
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var parent = instance as BatchDataReconciliationDetail;

                if (parent == null)
                {
                    return false;
                }

                // Example: SalesSlipIdentifier "" and ContractPartnerNumber null give true, making
                // TerminalId mandatory; setting either one to "A1" gives false.
                return String.IsNullOrEmpty(parent.SalesSlipIdentifier) && String.IsNullOrEmpty(parent.ContractPartnerNumber);
            }
        }

        /// <summary>
        /// Exactly eight characters, four uppercase letters or digits followed by four digits, such
        /// as "AB121234".
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Besides its own 0 to 399 range, this value drives WhenNotSalesSlipAndNotChargeback, so
        /// changing it can make Aid and TransactionSequenceCounter required or not required.
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        /// <summary>
        /// Non-negative and at most 999,999,999,999, which is twelve digits.
        /// </summary>
        [Range(0, 9.99999999999e11)]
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

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// The upper bound is 99,999,999,999, one digit shorter than the amounts.
        /// </summary>
        [Range(0.0, 9.9999999999e10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Up to eight digits, like OriginalTransactionSequenceCounter, and mandatory under the
        /// same condition as Aid.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Empty, or HHmmss on a 24-hour clock: "235959" passes, "240000" fails because the hour
        /// stops at 23, and "126000" fails because the minutes stop at 59.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }
    }
}
