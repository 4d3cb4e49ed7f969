using System;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.RafCollector.Module.Contracts
{
    /// <summary>
    /// Download state of one period for one merchant; new instances start Pending with no retries.
    /// </summary>
    public class RafFile
    {
        /// <summary>
        /// Acquirer Id
        /// </summary>
        public string AcquirerId { get; set; }

        /// <summary>
        /// Merchant id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// End date of the Raf
        /// </summary>
        public DateTime PeEndDate { get; set; }

        /// <summary>
        /// Last retry timestamp
        /// </summary>
        public DateTime? LastRetry { get; set; }

        /// <summary>
        /// Count of retries
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// <see cref="RafState"/>
        /// </summary>
        public RafState State { get; set; }

        /// <summary>
        /// <see cref="RafResult"/>
        /// </summary>
        public RafResult? Result { get; set; }

        /// <summary>
        /// Error message from the last failed operation.
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// Determines whether the last error was an EP2 Error.
        /// </summary>
        public bool IsEp2Error { get; set; }

        /// <summary>
        /// EP2 Error if <see cref="IsEp2Error"/>.
        /// </summary>
        public ErrorCode? Ep2ErrorCode { get; set; }

        /// <summary>
        /// CTOR
        /// </summary>
        public RafFile(DateTime peEndDate)
        {
            PeEndDate = peEndDate;
            LastRetry = null;
            RetryCount = 0;
            State = RafState.Pending;
            Result = null;
        }

        /// <summary>
        /// Set the <see cref="RafResult"/> form the current state to <see cref="RafResult.RetryExceeded"/>.
        /// </summary>
        public void SetRetryExceeded()
        {
            // Only ends the file; retry count and last error stay as they were.
            State = RafState.Completed;
            Result = RafResult.RetryExceeded;
        }

        /// <summary>
        /// Set a successful attempt
        /// </summary>
        public void SetSuccessful()
        {
          
            LastRetry = DateTime.Now;
            State = RafState.Completed;
            Result = RafResult.Success;
            // A success also counts as an attempt, so a first-try success has RetryCount 1.
            RetryCount += 1;
        }

        /// <summary>
        /// Set a failed attempt.
        /// </summary>
        public void SetFailed(string error, ErrorCode? ep2ErrorCode = null)
        {
            // Leaves State Pending, so the file is retried until the caller marks it exceeded.
            LastRetry = DateTime.Now;
            LastError = error;
            // A null code also clears IsEp2Error from an earlier EP2 failure.
            IsEp2Error = ep2ErrorCode.HasValue;
            Ep2ErrorCode = ep2ErrorCode;
            RetryCount += 1;
        }
    }
}
