using System;

namespace FIBUExport.Configuration
{
    /// <summary>
    /// Bits of Settings.EFT2CSVRecordFlags, one per EFT2CSVRecordType.
    /// </summary>
    [Flags]
    public enum EFT2CSVRecordFlag
    {
        Header = 1,
        Reimbursement = 2,
        Settlement = 4,
        Batch = 8,
        Transaction = 16,
        Footer = 32
    }
}
