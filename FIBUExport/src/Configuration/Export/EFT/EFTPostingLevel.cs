namespace FIBUExport.Configuration.Export.EFT
{
    /// <summary>
    /// Level whose date becomes the booking date of a consolidated EFT booking.
    /// </summary>
    public enum EFTPostingLevel
    {
        Transaction,
        Batch,
        Settlement,
        Reimbursement,
        AccountingPeriod
    }
}
