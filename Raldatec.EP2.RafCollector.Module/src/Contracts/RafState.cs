namespace Raldatec.EP2.RafCollector.Module.Contracts
{
    /// <summary>
    /// State of the RafProcess.
    /// </summary>
    public enum RafState
    {
        #region defininition changed from 1.7 to 1.8 because semantic was ignored

        /// <summary>
        /// Values start at 1, so they are written by name in XML and a zero value is not a defined
        /// state.
        /// </summary>
        Pending = 1,
        Completed = 2

        #endregion region
    }
}
