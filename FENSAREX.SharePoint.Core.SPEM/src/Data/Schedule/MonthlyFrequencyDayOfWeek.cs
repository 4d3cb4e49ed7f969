namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
    #region MonthlyFrequencyDayOfWeek - This is used throughout the application
    /// <summary>
    /// The weekdays carry the DayOfWeek numbers (Sunday is 0), so a date's DayOfWeek compares
    /// directly; Day, WeekDay and WeekendDay follow them.
    /// </summary>
    public enum MonthlyFrequencyDayOfWeek
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6,
        Day = 7,
        WeekDay = 8,
        WeekendDay = 9
    }
    #endregion
}
