using System;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Receiving options a connector accepts (ReceivingOptions.AccountNo, StartDate/EndDate).
    /// </summary>
    [Flags]
    public enum Options
    {
        Nothing = 0,
        AccountNo = 1,
        DateRestriction = 2
    }
}
