namespace FIBUExport.Configuration
{
    /// <summary>
    /// Ledger a Swift booking rule books into.
    /// </summary>
    public enum AccountingType
    {
        Finance,
        Debitor
    }
}
