namespace FIBUExport.Configuration.OrganizationFolder
{
    /// <summary>
    /// State of a branch or terminal against the last merchant structure import.
    /// </summary>
    public enum CPState
    {
        NEW,
        EXISTENT,
        INEXISTENT,
        MOD,
        DEL
    }
}
