using System;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class ScheduleTests
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 1);
        private static readonly DailyFrequency AtEightThirty = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, new TimeSpan(8, 30, 0), TimeSpan.Zero);

        [Fact]
        public void EachScheduleKindGivesItsNextRun()
        {
            DateTime from = new DateTime(2024, 1, 31, 10, 20, 0); // a Wednesday
            DailyFrequency every15Minutes = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Minutes, 15, new TimeSpan(10, 0, 0), new TimeSpan(18, 0, 0));

            Assert.Equal(new DateTime(2024, 2, 14, 9, 0, 0), new OneTimeSchedule(new DateTime(2024, 2, 14, 9, 0, 0)).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 1, 31, 10, 30, 0), new DailySchedule(2, every15Minutes, Start, null).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 2, 2, 8, 30, 0), new WeeklySchedule(1, AtEightThirty, Start, null, new[] { DayOfWeek.Monday, DayOfWeek.Friday }).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 2, 15, 8, 30, 0), new MonthlySchedule(1, 15, AtEightThirty, Start, null).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 2, 29, 8, 30, 0), new MonthlySchedule(1, MonthlyFrequencyEnum.Last, MonthlyFrequencyDayOfWeek.WeekDay, AtEightThirty, Start, null).NextRunDate(from));
        }

        [Fact]
        public void MonthlyDayBeyondTheMonthsEndRunsOnItsLastDay()
        {
            DateTime from = new DateTime(2024, 2, 1);

            Assert.Equal(new DateTime(2024, 2, 29, 8, 30, 0), new MonthlySchedule(1, 31, AtEightThirty, Start, null).NextRunDate(from));
        }

        [Fact]
        public void MonthlyDayBeyondAShortMonthIsKeptInTheFollowingMonths()
        {
            DateTime afterFebruaryRun = new DateTime(2024, 2, 29, 9, 0, 0);

            Assert.Equal(new DateTime(2024, 3, 31, 8, 30, 0), new MonthlySchedule(1, 31, AtEightThirty, Start, null).NextRunDate(afterFebruaryRun));
        }

        [Fact]
        public void RelativeMonthlyDaysFollowTheWeekdayNumbering()
        {
            DateTime from = new DateTime(2024, 3, 1);

            Assert.Equal(new DateTime(2024, 3, 4, 8, 30, 0), new MonthlySchedule(1, MonthlyFrequencyEnum.First, MonthlyFrequencyDayOfWeek.Monday, AtEightThirty, Start, null).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 3, 10, 8, 30, 0), new MonthlySchedule(1, MonthlyFrequencyEnum.Fourth, MonthlyFrequencyDayOfWeek.WeekendDay, AtEightThirty, Start, null).NextRunDate(from));
            Assert.Equal(new DateTime(2024, 3, 3, 8, 30, 0), new MonthlySchedule(1, MonthlyFrequencyEnum.Third, MonthlyFrequencyDayOfWeek.Day, AtEightThirty, Start, null).NextRunDate(from));
        }

        [Fact]
        public void NoRunIsLeftAfterTheEndDateOrForAPastOneTimeSchedule()
        {
            DateTime from = new DateTime(2024, 6, 1);

            Assert.Null(new DailySchedule(1, AtEightThirty, Start, new DateTime(2024, 5, 31)).NextRunDate(from));
            Assert.Null(new OneTimeSchedule(new DateTime(2024, 5, 1, 9, 0, 0)).NextRunDate(from));
        }
    }
}
