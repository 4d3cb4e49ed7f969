namespace FIBUExport.Configuration
{
    /// <summary>
    /// What happens to an imported file afterwards.
    /// </summary>
    public enum ArchivingMethod
    {
        None,
        Move,
        Copy
    }
}
