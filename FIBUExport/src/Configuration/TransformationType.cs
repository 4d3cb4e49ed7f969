namespace FIBUExport.Configuration
{
    /// <summary>
    /// Kind of import, selecting the per-kind import and export folders.
    /// </summary>
    public enum TransformationType
    {
        EFT,
        ESR,
        Swift,
        CSV,
        DTA
    }
}
