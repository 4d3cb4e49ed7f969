/*
 * Ordinal positions, First through Fourth plus Last, within a month; First is 0.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
    #region MonthlyFrequencyEnum - This is used throughout the application
    public enum MonthlyFrequencyEnum
    {
        First,
        Second,
        Third,
        Fourth,
        Last
    } 
    #endregion
}
