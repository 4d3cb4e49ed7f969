namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    using System;

    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;

    /// <summary>
    /// This class offers functionality to create typicial usable <see cref="ReversalNotification"/> objects with an
    /// already present reference. This can then be edited or used as is.
    /// </summary>
    public static class ReversalNotificationTemplates
    {
        /// <summary>
        /// Creates a new <see cref="ReversalNotification"/> including a reference to below given reservationRequest, to cancel a given reservation. 
        /// </summary>
        /// <param name="acquirerId">Id of the acquirer</param>
        /// <param name="terminalId">Id that has been generated for the terminal within the provisioning process</param>
        /// <param name="transactionReferenceNumber">Reference to the transaction to be cancelled.</param>
        /// <param name="transactionSequenceCounter">Will be increased by the acquirer by one in case of a repeat of a request</param>
        /// <param name="ep2Version">ep2 version, e.g. "8.9"</param>
        /// <returns>config data</returns>
        public static ReversalNotification CancelReservation(long acquirerId, string terminalId, long transactionReferenceNumber, int transactionSequenceCounter, string ep2Version)
        {
            // The reason code is always Cancellation and MessageNumber is always 1.
            // TransactionDateTime is the local time when the notice is built, not the time of the
            // reserved transaction, so a caller that needs the original time has to overwrite it.
            return new ReversalNotification()
            {
                AcquirerId = acquirerId,
                ReversalMessageReasonCode = ReversalMessageReasonCode.Cancellation,
                TerminalId = terminalId,
                TransactionDateTime = DateTimeOffset.Now,
                TransactionReferenceNumber = transactionReferenceNumber,
                TransactionSequenceCounter = transactionSequenceCounter,
                Ep2SpecVersion = ep2Version,
                MessageNumber = 1
            };
        }
    }
}
