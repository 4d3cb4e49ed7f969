namespace FIBUExport.Configuration
{
    /// <summary>
    /// Settings migrations in the order they were introduced; MigrationStatus holds the last one done.
    /// </summary>
    public enum MigrationTask
    {
        None = 0,
        SixPaymentServices = 1,
        UpdateRuleTemplates = 2,
        UpdatePMSLastSequences = 3,
        ReplaceAdunoCUPProductId = 4,
        UpdateSwiftRuleFilter = 5
    }
}
