namespace FIBUExport.Common
{

    /// <summary>
    /// Contains the rule processing results.
    /// </summary>
    public enum RuleStatus
    {
        /// <summary>
        /// Outcomes of matching a rule; only Success means exactly one match and capture.
        /// </summary>
        Success = 0,
        NoMatch = 1,
        MultipleMatches = 2,
        NoDataCapture = 3,
        MultipleDataCaptures = 4
    }
}
