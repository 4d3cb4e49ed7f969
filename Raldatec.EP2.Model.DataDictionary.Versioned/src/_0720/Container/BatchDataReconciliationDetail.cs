using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// BatchDataReconciliationDetail container
    /// </summary>
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    // External, required according to table
    // 8.6.1.3 - Container "BatchDataReconciliationDetail"
    // BatchDataAck -> BatchDataRec -> BatchDataReconciliationDetail
    public class BatchDataReconciliationDetail : Ep2Container
    {
        #region Properties

        /// <summary>
        /// Acquirer payment date (YYYYMMDD)
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// ISO 4217 numeric alphabetic currency code to identify an optional fee currency (999 = non-currency amounts)
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// Amount fee (signed by amount sign)
        /// </summary>
        [Range(-999999999999d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtFee")]
        public long? AmountFee { get; set; }

        /// <summary>
        /// Amount - To distinguish any other amount from total transaction amount (does not necessarily have the same currency)
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// ISO 4217 numeric alphabetic currency code to identify the settlement currency (999 = non-currency amounts)
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        public short? AmountSettlementCurrencyCode { get; set; }

        /// <summary>
        /// Amount settlement (signed by amount sign)
        /// </summary>
        [Range(-999999999999d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// AID
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Authorisation code
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Defines the Brand ID involved in transaction initiation
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "BrandID")]
        public byte[] BrandId { get; set; }

        /// <summary>
        /// ContractPartnerNumber (e.g. Mall, Shoppingcenter, Service Station, Retailer)
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// Container for customer body system data objects
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Merchant ID
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Original transaction sequence counter
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Defines the POS Entry mode
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// Container for all product records linked with the card
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// Sales slip identifier
        /// </summary>
        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        public string SalesSlipIdentifier { get; set; }

        /// <summary>
        /// Settlement Identifier
        /// </summary>
        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SettleID")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Location of point of sale terminal
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Transaction acceptance code
        /// </summary>
        [Range(0, 399)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxAccept")]
        public int TransactionAcceptanceCode { get; set; }

        /// <summary>
        /// Amount, where the sign indicates debit or credit
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long TransactionAmount { get; set; }

        /// <summary>
        /// ISO 4217 numeric alphabetic currency code to identify the transaction currency (999 = non-currency amounts)
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Transaction date (YYYYMMDD)
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Identifies the originating source of the transaction
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxOri")]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// Reference number to identify trx in cash register
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Sequence counter
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Transaction time (hhmmss)
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        ///  Defines the quality of Brand ID and Transaction Sequence Counter to be used for transaction identification
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        #endregion Properties

        #region Conditional Occurance Class

        /// <summary>
        /// Conditional occurance when transaction acceptance code is not SalesSlip and not Chargeback
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            #region Methods

            /// <summary>
            /// Checks for conditional occurance
            /// </summary>
            /// <param name="instance">Ep2Container</param>
            /// <returns>True if requirement is fullfilled</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // Cast as type required
                BatchDataReconciliationDetail instanceAsBatchDataReconciliationDetail = instance as BatchDataReconciliationDetail;

                // Not relevant if null (container as property is not set)
                if (instanceAsBatchDataReconciliationDetail == null)
                {
                    // The "as" cast yields null both when no instance is passed and when the
                    // instance is some other container type. Either way the condition reports
                    // "does not apply", so Aid and TransactionSequenceCounter are not enforced as
                    // mandatory. When the instance is a BatchDataReconciliationDetail, the check
                    // below makes them mandatory unless the acceptance code is SalesSlip,
                    // Chargeback or Dispute. All three codes are excluded, not only the two in the
                    // class name.
                    return false;
                }

                // Acceptance code is not salesSlip and not chargeback
                return instanceAsBatchDataReconciliationDetail.TransactionAcceptanceCode != (int)Ep2TranactionAcceptanceCode.SalesSlip
                    && instanceAsBatchDataReconciliationDetail.TransactionAcceptanceCode != (int)Ep2TranactionAcceptanceCode.Chargeback
                    && instanceAsBatchDataReconciliationDetail.TransactionAcceptanceCode != (int)Ep2TranactionAcceptanceCode.Dispute;
            }
            #endregion Methods
        }

        /// <summary>
        /// Conditional occurance when SalesSlipIdentifier and ContractPartnerNumber is not set
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            #region Methods

            /// <summary>
            /// Checks for conditional occurance
            /// </summary>
            /// <param name="instance">Ep2Container</param>
            /// <returns>True if requirement is fullfilled</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // Cast as type required
                BatchDataReconciliationDetail instanceAsBatchDataReconciliationDetail = instance as BatchDataReconciliationDetail;

                // Not relevant if null (container as property is not set)
                if (instanceAsBatchDataReconciliationDetail == null)
                {
                    // A null or foreign instance gives false here, so TerminalId is not forced as
                    // mandatory. Otherwise TerminalId becomes mandatory only when both
                    // SalesSlipIdentifier and ContractPartnerNumber are null or empty. If either
                    // one holds even one character, TerminalId stays optional.
                    return false;
                }

                // Check for SalesSlipIdentifier and ContractPartnerNumber
                return string.IsNullOrEmpty(instanceAsBatchDataReconciliationDetail.SalesSlipIdentifier) &&
                string.IsNullOrEmpty(instanceAsBatchDataReconciliationDetail.ContractPartnerNumber);
            }
            #endregion Methods
        }

        #endregion Conditional Occurance Class
    }
}
