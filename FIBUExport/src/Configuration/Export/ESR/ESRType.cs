namespace FIBUExport.Configuration.Export.ESR
{
    /// <summary>
    /// Kind of ESR slip printed: with amount, or without (ESR+).
    /// </summary>
    public enum ESRType
    {
        ESR,
        ESRPlus
    }
}
