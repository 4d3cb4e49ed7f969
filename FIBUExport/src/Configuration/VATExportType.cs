namespace FIBUExport.Configuration
{
    /// <summary>
    /// How an export writes VAT: not at all, on the booking line, or as an own line.
    /// </summary>
    public enum VATExportType
    {
        None,
        Single,
        Dual
    }
}
