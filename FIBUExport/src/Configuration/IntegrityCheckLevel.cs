namespace FIBUExport.Configuration
{
    /// <summary>
    /// Level at which booked EFT amounts are checked against the imported totals.
    /// </summary>
    public enum IntegrityCheckLevel
    {
        Settlement,
        Batch,
        Transaction
    }
}
