using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE
{
    /// <summary>
    /// to reverse an ongoing transaction
    /// </summary>
    public class ReversalNotification : Message
    {
        /// <summary>
        /// the name of this message
        /// </summary>
        public new const string Name = "revntf";

        /// <summary>
        /// Unique id of the target acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Identifier for the mobile payment app used for the transaction.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// Response code of the initial authorisation request.
        /// </summary>
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// index for Application Identifier (AID).
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Gets or sets OriginalDataElements
        /// </summary>
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// describes the reason for performing a reversal in the context of the payment process.
        /// </summary>
        public ReversalMessageReasonCode ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Terminal which has sent the original authorisation request to the acquirer.
        /// </summary>
        /// <example>your terminal id</example>
        public string TerminalId { get; set; }

        /// <summary>
        /// date time transaction has been made.
        /// </summary>
        public DateTimeOffset TransactionDateTime { get; set; }

        /// <summary>
        /// reference associated with this transaction
        /// </summary>
        /// <example>100010023417</example>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// in case of a reversal due to deferred mode, the counter associated with the transaction
        /// </summary>
        public int TransactionSequenceCounter { get; set; }
    }
}
