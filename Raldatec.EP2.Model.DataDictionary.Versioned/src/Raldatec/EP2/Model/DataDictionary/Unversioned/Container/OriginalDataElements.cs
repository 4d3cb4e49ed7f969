namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;
    using DataElements;

    /// <summary>
    /// Data stored in the original transaction to identify a "second tap"-R-APDU during a torn transaction.
    /// </summary>
    public class OriginalDataElements
    {
        /// <summary>
        /// Fields that uniquely identify the cardholder's relationship with the acceptor.
        /// Mandatory for contactless variants of cash, refund and auth transactions.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// Unique identifier of the Integrated Circuit (IC) Card Acceptance Device kernel.
        /// Mandatory for contactless variants of cash, refund and auth transactions.
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Card acceptor or Card acceptance device identification.
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// A unique reference number in the original financial message.
        /// Identical to DE37.
        /// Optional for country specific systems.
        /// </summary>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A device independent incremental transaction counter.
        /// </summary>
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The original local transaction time.
        /// </summary>
        public DateTimeOffset? TransactionDateTime { get; set; }

        /// <summary>
        /// The transaction type extension.
        /// </summary>
        public TransactionTypeExtension TransactionTypeExtension { get; set; }
    }
}
