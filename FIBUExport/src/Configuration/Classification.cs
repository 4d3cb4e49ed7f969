namespace FIBUExport.Configuration
{
    /// <summary>
    /// Severity of a message; the name is written into the log file and read back from it.
    /// </summary>
    public enum Classification
    {
        INFORMATION,
        WARNING,
        ERROR,
        ABORTED
    }
}
