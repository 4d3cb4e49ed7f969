namespace FIBUExport.Configuration
{
    /// <summary>
    /// Side the source account of a booking is posted on. Debet and Standard are the older names of Debit.
    /// </summary>
    public enum DCFlagType
    {
        Debit = 0,
        Credit = 1,
        Debet = Debit,
        Standard = Debit
    }
}
