namespace FIBUExport.Configuration
{
    /// <summary>
    /// Record kinds of the EFT data written as CSV.
    /// </summary>
    public enum EFT2CSVRecordType
    {
        Header,
        Reimbursement,
        Settlement,
        Batch,
        Transaction,
        Footer
    }
}
