namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;
    using System.Collections.Generic;
    using DataElements;
    using Extensions;
    using Interfaces;

    /// <summary>
    /// A reconciliation detail record corresponds to a particular transaction (financial/administrative .. etc.) that was posted by the merchant.
    /// </summary>
    public class BatchDataReconciliationDetail : IStreamContent
    {
        /// <summary>
        /// Development of settlement amount. Interchange fees and interchange amounts correspond to the date of the settlement.
        /// </summary>
        public DateTime? AcquirerPaymentDate { get; set; }

        /// <summary>
        /// Port of the service fee.
        /// </summary>
        public Amount AmountFee { get; set; }

        /// <summary>
        /// Net amount of the entire transaction in local currency.
        /// </summary>
        public Amount AmountOther { get; set; }

        /// <summary>
        /// Amount of the significant transactions in the transaction currency for the merchant.
        /// </summary>
        public Amount AmountSettlement { get; set; }

        /// <summary>
        /// Application Identifier (Aids).
        /// Tag 65024 D14, ASRP code 1
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// Defined by the card acceptor, authorisation of the referenced transaction.
        /// Tag 65024 D940, ASRP code 2
        /// </summary>
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Brand identification (.g. Visa, Eurocard/Mastercard).
        /// Tag 65024 D50, ASRP code 3
        /// </summary>
        public string BrandId { get; set; }

        /// <summary>
        /// Vertragspartnerkennung.
        /// Tag 65024 D1971, ASRP code 26
        /// </summary>
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// The customer data.
        /// </summary>
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// The merchant id.
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// The original transaction sequence counter.
        /// </summary>
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// The pos entry mode.
        /// </summary>
        public PosEntryMode? PosEntryMode { get; set; }

        /// <summary>
        /// The product records.
        /// </summary>
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// It uniquely identifies each individually processed voucher.
        /// Required for private prepaid create and recharge transactions.
        /// </summary>
        public string SalesSlipId { get; set; }

        /// <summary>
        /// Settlement identification. Unique identification of the value date of the currency values in signs of the transaction.
        /// Tag 65024 D609, ASRP code 9
        /// </summary>
        public string SettlementId { get; set; }

        /// <summary>
        /// Gets or sets the terminal id.
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the acceptance code of the transaction that needs to be approved on account of cleaning.
        /// </summary>
        public short TransactionAcceptanceCode { get; set; }

        /// <summary>
        /// Gets or sets the transaction amount in the terminal currency (DE49).
        /// </summary>
        public Amount TransactionAmount { get; set; }

        /// <summary>
        /// Gets or sets the transaction date and time in local time (DE 12).
        /// </summary>
        public DateTimeOffset TransactionDateTime { get; set; }

        /// <summary>
        /// Transaktionsherkunft.
        /// Tag 65024 D1792, ASRP code 24.
        /// </summary>
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// A unique reference number in the original financial message.
        /// Identical to DE37.
        /// Optional for country specific systems.
        /// </summary>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A device independent incremental transaction counter.
        /// </summary>
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The transaction type extension (i.e. prepaid type).
        /// </summary>
        public TransactionTypeExtension? TransactionTypeExtension { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
    }
}
