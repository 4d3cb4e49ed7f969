namespace FIBUExport.Configuration
{
    /// <summary>
    /// Which amount of a settlement an EFT booking rule books.
    /// </summary>
    public enum AmountSourceType
    {
        GrossAmount,
        NetAmount,
        CommissionAmount,
        FinancialAmount,
        ErrorAmount,
        RoundingDifference,
        OriginalAmount,
        DCCKickbackAmount
    }
}
