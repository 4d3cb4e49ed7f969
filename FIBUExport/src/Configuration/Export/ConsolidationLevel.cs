namespace FIBUExport.Configuration.Export
{
    /// <summary>
    /// How bookings are combined: not at all (each transaction alone), across all rules, or per rule.
    /// </summary>
    public enum ConsolidationLevel
    {
        Transaction = 0,
        Global,
        Rule
    }
}
