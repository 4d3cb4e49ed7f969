namespace FIBUExport.Connectivity.PaymentInfo
{
    /// <summary>
    /// Processing state of an uploaded payment group; ordered so the worst state is the largest.
    /// </summary>
    public enum StatusType
    {
        Unknown,
        Done,
        Pending,
        Error
    }
}
