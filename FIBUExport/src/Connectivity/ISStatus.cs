namespace FIBUExport.Connectivity
{
    /// <summary>
    /// State the InterSystem client reports at the end of a session.
    /// </summary>
    public enum ISStatus
    {
        OK,
        NO_DATA,
        ERROR
    }
}
