namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Format of a file uploaded to a bank.
    /// </summary>
    public enum FileFormat
    {
        Undefined,
        DTA
    }
}
