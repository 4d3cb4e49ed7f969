namespace FIBUExport.Configuration
{
    /// <summary>
    /// Form of a booking: one counter entry, one per detail, compound, or one per sub-rule.
    /// </summary>
    public enum PostingType
    {
        Single,
        Compound,
        Simple,
        SingleSingle,
        MultiSingle
    }
}
