using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE
{
    /// <summary>
    /// 'reversal acknowledge' message from the EP² FE to the terminal, acknowledging 'reversal notification'
    /// </summary>
    public class ReversalAck : Message
    {
        /// <summary>
        /// Unique id of the target acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// The authorised amount
        /// </summary>
        /// <example>1250</example>
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// this value is filled with an empty 0 in any acknowledge message to the POS.
        /// </summary>
        public AuthorisationResult AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets TransactionCurrencyCode
        /// </summary>
        /// <example>978</example>
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Terminal which has sent the original authorisation request to the acquirer.
        /// </summary>
        /// <example>your terminal id</example>
        public string TerminalId { get; set; }

        /// <summary>
        /// describes the reason for performing a reversal in the context of the payment process.
        /// </summary>
        public ReversalMessageReasonCode ReversalMessageReasonCode { get; set; }
    }
}
