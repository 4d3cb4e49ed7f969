namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Outcome of a connector call: data received, nothing new to receive, or failure.
    /// </summary>
    public enum Result
    {
        SUCCESS,
        ERROR,
        NO_DATA
    }
}
