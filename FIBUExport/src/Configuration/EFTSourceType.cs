namespace FIBUExport.Configuration
{
    /// <summary>
    /// Level of the EFT data an EFT booking rule creates one booking for.
    /// </summary>
    public enum EFTSourceType
    {
        Reimbursement,
        Settlement,
        Batch,
        SingleTrx,
        PerDayTrx
    }
}
