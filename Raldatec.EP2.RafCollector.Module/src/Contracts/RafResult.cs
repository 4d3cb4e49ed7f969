namespace Raldatec.EP2.RafCollector.Module.Contracts
{
    /// <summary>
    /// Result of the RafProcess.
    /// </summary>
    public enum RafResult
    {
        /// <summary>
        /// Success when downloaded, RetryExceeded when attempts ran out.
        /// </summary>
        Success,
        Failed,
        RetryExceeded
    }
}
