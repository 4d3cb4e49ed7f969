namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Log level passed as a number to the UBS KeyDirect tools (-loglevel).
    /// </summary>
    public enum LogLevel
    {
        None = 0,
        Errors = 1,
        Functions = 2
    }
}
