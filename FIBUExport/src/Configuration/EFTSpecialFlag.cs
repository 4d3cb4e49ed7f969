using System;

namespace FIBUExport.Configuration
{
    /// <summary>
    /// Bits of Settings.EFTSpecialFlags.
    /// </summary>
    [Flags]
    public enum EFTSpecialFlag
    {
        SupportCommissionCurrency = 1,
        SupportOriginalCurrency = 2
    }
}
