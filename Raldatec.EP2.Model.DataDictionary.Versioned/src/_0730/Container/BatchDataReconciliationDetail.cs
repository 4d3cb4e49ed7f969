using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Detail record of a batch reconciliation, serialized as element "bdrecdet". It is streamed as
    /// its own item and treated as a DOM, so each detail is written separately, not inlined into a
    /// parent. Most fields are optional. BrandID, MctID, POSEntry, TrxAccept, TrxAmt, TrxCurrC,
    /// TrxDate and TrxOri are always mandatory. AID, TrxSeqCnt and TrmID become mandatory only when
    /// the condition classes below apply.
    /// </summary>
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// Condition that makes AID and TrxSeqCnt mandatory. It holds only when TrxAccept is none
        /// of 3, 4 or 100. For example, 3 leaves both optional, while 0 or 5 makes them required.
        /// These three codes cover sales slip and chargeback records, which can lack card
        /// application data.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for any instance that is not a BatchDataReconciliationDetail,
            /// including null. In that case the field stays optional and no exception is thrown.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The "as" cast yields null on a type mismatch, and the null check below relies on
                // that.
                var detail = instance as BatchDataReconciliationDetail;

                // TransactionAcceptanceCode is a non-nullable int, so an unset value is 0 and
                // still counts as "not sales slip and not chargeback".
                return detail != null &&
                       detail.TransactionAcceptanceCode != 3 &&
                       detail.TransactionAcceptanceCode != 4 &&
                       detail.TransactionAcceptanceCode != 100;
            }
        }

        /// <summary>
        /// Condition that makes TrmID mandatory. It holds only when both SalesSlipID and
        /// ContractPNo are null or empty. If either one is present, the record is identified
        /// without a terminal id and TrmID may be omitted.
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for a null or foreign instance, so TrmID then stays optional.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The "as" cast yields null on a type mismatch, and the null check below relies on
                // that.
                var detail = instance as BatchDataReconciliationDetail;

                // IsNullOrEmpty treats "" the same as null, so an empty string does not count as a
                // supplied identifier.
                return detail != null && string.IsNullOrEmpty(detail.SalesSlipIdentifier) && string.IsNullOrEmpty(detail.ContractPartnerNumber);
            }
        }

        #region Properties

        /// <summary>Format: CCYYMMDD</summary>
        [Ep2XmlItem(Name = "AcqPayDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>Min 0, max 999</summary>
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>Min 0, max 99</summary>
        [Ep2XmlItem(Name = "AmtFeeCurrE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public byte? AmountFeeCurrencyExponent { get; set; }

        /// <summary>Min -(10^12 -1), max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable FPRF1
        /// </summary>
        [Ep2XmlItem(Name = "AmtFee")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        public long? AmountFee { get; set; }

        /// <summary>Min 0, max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 77, Variable TRTMA
        ///  This is the "real amount" - the total net amount not including cashback, gratuity, surcharge and fees.
        /// </summary>
        [Ep2XmlItem(Name = "AmtOther")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? AmountOther { get; set; }

        /// <summary>Length 3 bytes.
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable STLCC
        /// </summary>
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? AmountSettlementCurrencyCode { get; set; }

        /// <summary>Length 2 digits.
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable STLCE
        /// </summary>
        [Ep2XmlItem(Name = "AmtSettlementCurrE")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public byte? AmountSettlementCurrencyExponent { get; set; }

        /// <summary>Min -(10^12 -1), max 10^12-1
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable STLAM.
        /// </summary>
        [Ep2XmlItem(Name = "AmtSettlement")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(-999999999999, 999999999999)]
        public long? AmountSettlement { get; set; }

        /// <summary>Max of 32 hex characters.
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable AID
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>Max 6 alphanumeric digits.
        /// AuthC = ASCII character code
        /// <para/>
        /// DataDictionary 8.0 Table 001, Variable AuthC
        /// </summary>
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        /// <summary>Max 16 bytes.
        /// <para/>
        /// DataDictionary 8.0 Table 008, Variable BrandID.
        /// </summary>
        [Ep2XmlItem(Name = "BrandID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] BrandId { get; set; }

        /// <summary>Max 20 alphanumeric digits.
        /// <para/>
        /// Corresponds to the GID2 card property
        /// <para/>
        /// DataDictionary 8.0 Table 002, Variable CNPID
        /// </summary>
        [Ep2XmlItem(Name = "ContractPNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>DataDictionary 8.0 Table 081, Variable CUSTD.</summary>
        [Ep2XmlItem(Name = "CustomerData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public CustomerData CustomerData { get; set; }

        /// <summary>1 to 8 alphanumeric characters followed by 7 numeric digits.
        /// <para/>
        /// DataDictionary 8.0 Table 001, Variable MctID
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>Max 8 numeric digits.
        /// <para/>
        /// Format: 0 - max trx sequence counter of approved current transaction.
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable OrignTrxSeqCnt.
        /// </summary>
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>Max 2 digits.
        /// <para/>
        /// DataDictionary 8.0 Table 008, Variable POSEntry, Position 39-42
        /// </summary>
        [Ep2XmlItem(Name = "POSEntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        /// <summary>DataDictionary 8.0 Table 079, Variable PrRecords.</summary>
        [Ep2XmlItem(Name = "PrRecords")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>Max 24 Alphanumeric digits
        /// <para></para>
        /// DataDictionary 8.0 Table 001, Variable SalesSlipID
        /// </summary>
        [Ep2XmlItem(Name = "SalesSlipID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string SalesSlipIdentifier { get; set; }

        /// <summary>Max 30 Alphanumeric digits
        /// <para/>
        /// DataDictionary 8.0 Table 001, Variable SettleID.
        /// </summary>
        [Ep2XmlItem(Name = "SettleID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string SettlementIdentifier { get; set; }

        /// <summary>4 alphanumeric characters followed by 4 numeric digits.
        /// <para/>
        /// DataDictionary 8.0 Table 001, Variable TrmID.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>Max 3 digits, 000 - 399.
        /// <para/>
        /// Format: Enumeration NNN
        /// <para/>
        /// DataDictionary 8.0 Table 005, Variable TrxAccept.
        /// </summary>
        [Ep2XmlItem(Name = "TrxAccept")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 399)]
        public int TransactionAcceptanceCode { get; set; }

        /// <summary>Min 0, max 10^12-1 DataDictionary 8.0 Table 007, Variable TrxAmt.</summary>
        [Ep2XmlItem(Name = "TrxAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long TransactionAmount { get; set; }

        /// <summary>Length: 3 digits
        /// <para/>
        /// DataDictionary 8.0 Table 018, Variable TrxCurrC.
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>Length: 8 digits,
        /// <para/>
        /// Format: CCYYMMDD
        /// <para/>
        /// DataDictionary 8.0 Table 003, Variable TrxDate.
        /// </summary>
        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>Length: 1 digit
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable TrxOri.
        /// </summary>
        [Ep2XmlItem(Name = "TrxOri")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        public short TransactionOrigin { get; set; }

        /// <summary>Max 99'999'999'999 (11 digits)
        /// <para/>
        /// DataDictionary 8.0 Table 135, Variable TRTNM.
        /// </summary>
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>Max 8 digits.
        /// <para/>
        /// DataDictionary 8.0 Table 020, Variable TrxSeqCnt.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>Length: 6 digits
        /// <para/>
        /// Format: HHMMSS - HH = 00-23 hours, MM = 00-59 min, SS = 00-59 sec
        /// <para/>
        /// DataDictionary 8.0 Table 007, Variable TrxTime.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>Length: 2 digits
        /// <para/>
        /// DataDictionary 8.0 Table 008, Variable TrxTypeExt.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }

        #endregion
    }
}
