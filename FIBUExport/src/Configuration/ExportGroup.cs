namespace FIBUExport.Configuration
{
    /// <summary>
    /// Accounting program family an export belongs to; All selects every export.
    /// </summary>
    public enum ExportGroup
    {
        All,
        Generic,
        Abacus,
        Gefi,
        Messerli,
        Mufel,
        Pebe,
        ProConcept,
        SUN,
        Sage,
        SelectLine,
        Soreco,
        TopBau,
        Winbiz
    }
}
