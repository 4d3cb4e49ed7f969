using System;
using System.Threading.Tasks;
using DevExpress.Web.ASPxEditors;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using Xunit;

namespace FENSAREX.SharePoint.WebApp.SPEM.Tests
{
    public class MySchedulesTests
    {
        /// <summary>
        /// The details form of My Schedules as a user fills it: recurring from 8:30 AM on 1 January 2024, daily every
        /// day, weekly on Monday and Friday or monthly on day 15; saving builds the schedule from it.
        /// </summary>
        private sealed class Details : MySchedules
        {
            public static ScheduleBase Save(ScheduleType kind)
            {
                Details page = new Details();
                page.DxDateStart = new ASPxDateEdit { Date = new DateTime(2024, 1, 1) };
                page.DxDateEnd = new ASPxDateEdit { Date = new DateTime(2024, 12, 31) };
                page.DxListHourStart = List(8);
                page.DxListMinuteStart = List(30);
                page.DxListMarkerStart = List("AM");
                page.DxCheckRecurring = new ASPxCheckBox { Checked = true };
                page.DxRadioDaily = new ASPxRadioButton { Checked = kind == ScheduleType.Daily };
                page.DxRadioWeekly = new ASPxRadioButton { Checked = kind == ScheduleType.Weekly };
                page.DxRadioMonthly = new ASPxRadioButton { Checked = kind == ScheduleType.Monthly };
                page.DxTextDailyDayInterval = new ASPxSpinEdit { Value = 1 };
                page.DxTextWeeklyWeekInterval = new ASPxSpinEdit { Value = 1 };
                page.DxCheckWeeklySun = page.DxCheckWeeklyTue = page.DxCheckWeeklyWed = page.DxCheckWeeklyThu = page.DxCheckWeeklySat = new ASPxCheckBox();
                page.DxCheckWeeklyMon = new ASPxCheckBox { Checked = true };
                page.DxCheckWeeklyFri = new ASPxCheckBox { Checked = true };
                page.DxRadioMonthlyTypeOne = new ASPxRadioButton { Checked = true };
                page.DxListMonthlyDayInterval = List(15);
                page.DxTextMonthlyMonthInterval1 = new ASPxSpinEdit { Value = 1 };
                return page.UpdateScheduleProperties(new OneTimeSchedule(new DateTime(2024, 1, 1)));
            }

            private static ASPxComboBox List(object value)
            {
                ASPxComboBox list = new ASPxComboBox();
                list.Items.Add(value.ToString(), value);
                list.Value = value;
                return list;
            }
        }

        private static DateTime? NextRun(ScheduleBase schedule, DateTime from)
        {
            Task<DateTime?> next = Task.Run(() => schedule.NextRunDate(from));
            Assert.True(next.Wait(TimeSpan.FromSeconds(10)), schedule.ScheduleType + ": the next run was not found in time");
            return next.Result;
        }

        [Fact]
        public void ScheduleSavedFromMySchedulesRunsAtItsStartTimeOnTheNextDueDay()
        {
            DateTime from = new DateTime(2024, 1, 31, 10, 20, 0); // a Wednesday, after 8:30

            Assert.Equal(new DateTime(2024, 2, 1, 8, 30, 0), NextRun(Details.Save(ScheduleType.Daily), from));
            Assert.Equal(new DateTime(2024, 2, 2, 8, 30, 0), NextRun(Details.Save(ScheduleType.Weekly), from));
            Assert.Equal(new DateTime(2024, 2, 15, 8, 30, 0), NextRun(Details.Save(ScheduleType.Monthly), from));
        }
    }
}
