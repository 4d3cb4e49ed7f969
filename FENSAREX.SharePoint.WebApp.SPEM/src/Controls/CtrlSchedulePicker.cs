/*
 * Lets the user pick a start date and time plus an optional recurrence, and turns that choice into
 * a ScheduleBase. On first load BaseControlLoad presets the start to the current time rounded up
 * to the next five-minute step, in 12-hour form, and sets the end date one year later. GetSchedule
 * reads the controls back and converts the 12-hour selection to 24-hour time. It then builds a
 * OneTimeSchedule or a daily, weekly or monthly schedule, depending on which checkbox and radio
 * buttons are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxScheduler;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public class CtrlSchedulePicker : BaseControl
    {
        protected ASPxLabel DxLabelStart;
        protected ASPxDateEdit DxDateStart;
        protected ASPxComboBox DxListHourStart;
        protected ASPxComboBox DxListMinuteStart;
        protected ASPxComboBox DxListMarkerStart;
        protected ASPxCheckBox DxCheckRecurring;
        protected DevExpress.Web.ASPxPanel.ASPxPanel DxPanelRecurring;
        protected ASPxRadioButton DxRadioDaily;
        protected ASPxRadioButton DxRadioWeekly;
        protected ASPxRadioButton DxRadioMonthly;
        protected DevExpress.Web.ASPxPanel.ASPxPanel DxPanelDaily;
        protected ASPxLabel DxLabelDaily1;
        protected ASPxSpinEdit DxTextDailyDayInterval;
        protected ASPxLabel DxLabelDaily2;
        protected DevExpress.Web.ASPxPanel.ASPxPanel DxPanelWeekly;
        protected ASPxLabel DxLabelWeekly1;
        protected ASPxSpinEdit DxTextWeeklyWeekInterval;
        protected ASPxLabel DxLabelWeekly2;
        protected ASPxCheckBox DxCheckWeeklySun;
        protected ASPxCheckBox DxCheckWeeklyMon;
        protected ASPxCheckBox DxCheckWeeklyTue;
        protected ASPxCheckBox DxCheckWeeklyWed;
        protected ASPxCheckBox DxCheckWeeklyThu;
        protected ASPxCheckBox DxCheckWeeklyFri;
        protected ASPxCheckBox DxCheckWeeklySat;
        protected DevExpress.Web.ASPxPanel.ASPxPanel DxPanelMonthly;
        protected ASPxRadioButton DxRadioMonthlyTypeOne;
        protected ASPxLabel DxLabelMonthly1;
        protected ASPxComboBox DxListMonthlyDayInterval;
        protected ASPxLabel DxLabelMonthly2;
        protected ASPxSpinEdit DxTextMonthlyMonthInterval1;
        protected ASPxLabel DxLabelMonthly3;
        protected ASPxRadioButton DxRadioMonthlyTypeTwo;
        protected ASPxLabel DxLabelMonthly4;
        protected ASPxComboBox DxListMonthlyDaySpecific;
        protected ASPxComboBox DxListMonthlyDayType;
        protected ASPxLabel DxLabelMonthly5;
        protected ASPxSpinEdit DxTextMonthlyMonthInterval2;
        protected ASPxLabel DxLabelMonthly6;
        protected DevExpress.Web.ASPxPanel.ASPxPanel DxPanelEnd;
        protected ASPxLabel DxLabelEnd;
        protected ASPxDateEdit DxDateEnd;

        /// <summary>
        /// Applies the presets only on first load, so postbacks keep what the user chose.
        /// </summary>
        public override void BaseControlLoad()
        {
            if (!IsPostBack)
            {
                DateTime marker = DateTime.Now;

                int h = marker.Hour;
                int m = marker.Minute;
                string t = "AM";

                // Rounds the minute up to the next multiple of five, always moving forward, even
                // from an exact multiple: 0–4 becomes 5, 10–14 becomes 15, and 55–59 becomes 0 of
                // the next hour. Example: 14:52 becomes 14:55, and 14:55 becomes 15:00.
                if (m >= 0 && m < 30)
                {
                    if (m >= 0 && m < 15)
                    {
                        if (m >= 0 && m < 5) { m = 5; } else
                            if (m >= 5 && m < 10) { m = 10; } else { m = 15; }
                    }
                    else
                    {
                        if (m >= 15 && m < 20) { m = 20; } else
                            if (m >= 20 && m < 25) { m = 25; } else { m = 30; }
                    }
                }
                else
                {
                    if (m >= 30 && m < 45)
                    {
                        if (m >= 30 && m < 35) { m = 35; } else
                            if (m >= 35 && m < 40) { m = 40; } else { m = 45; }
                    }
                    else
                    {
                        // When rounding from 23:55–23:59, h wraps to 0 and marker moves forward
                        // five minutes. That carries marker into the next day, so the preset start
                        // date matches the rounded time.
                        if (m >= 45 && m < 50) { m = 50; } else
                            if (m >= 50 && m < 55) { m = 55; } else { m = 0; h = h + 1; if (h > 23) { h = 0; marker = marker.AddMinutes(5); } }
                    }
                }

                // Converts to the 12-hour form used by the lists: 13–23 become 1–11 PM, 12 becomes
                // 12 PM, and 0 becomes 12 AM. Example: hour 15 becomes 3 with PM.
                if (h >= 12)
                {
                    t = "PM";
                    if (h > 12) { h = h - 12;  }
                }
                else
                {
                    if (h == 0) { h = 12;  }
                }

                // Only marker's date is used by GetSchedule, because the time of day comes from
                // the three lists. The start can be set as early as the day before. The end
                // defaults to one year after the start and cannot be earlier than the start.
                DxDateStart.Date = marker;
                DxDateStart.MinDate = marker.AddDays(-1);
                DxDateEnd.Date = marker.AddYears(1);
                DxDateEnd.MinDate = DxDateStart.Date;
                // The hour is passed as a plain number and the minute zero-padded, e.g. 9 and
                // "05".
                DxListHourStart.SetSelectedItem(h.ToString());
                DxListMinuteStart.SetSelectedItem(m.ToString("00"));
                DxListMarkerStart.SetSelectedItem(t);
            }
        }

        /// <summary>
        /// Returns null if recurring is checked but none of the daily, weekly or monthly radio
        /// buttons is checked.
        /// </summary>
        public FENSAREX.SharePoint.Core.SPEM.Data.Schedule.ScheduleBase GetSchedule()
        {
            // Get the parameters 
            DateTime sDate = this.DxDateStart.Date;
            DateTime eDate = this.DxDateEnd.Date;

            int h = this.DxListHourStart.GetSelectedIntValue();
            int m = this.DxListMinuteStart.GetSelectedIntValue();
            string p = this.DxListMarkerStart.GetSelectedStringValue();

            // Reverses the 12-hour form: 1–11 PM become 13–23, 12 AM becomes 0, and 12 PM stays
            // 12. Example: 3 PM becomes 15.
            if (h < 12 && p == "PM")
            {
                h = h + 12;
            }
            else
            {
                if (h == 12 && p == "AM") { h = 0; }
            }
            
            // Each time takes its date from its own date editor but shares the selected hour and
            // minute, so sTimeSpan and eTimeSpan are always equal. Example: start 1 March, end 1
            // March of the next year, 3:05 PM gives 15:05 on both.
            DateTime sTime =  new DateTime(sDate.Year, sDate.Month, sDate.Day, h, m, 0);
            DateTime eTime = new DateTime(eDate.Year, eDate.Month, eDate.Day, h, m, 0);
            TimeSpan sTimeSpan = sTime.TimeOfDay;
            TimeSpan eTimeSpan = eTime.TimeOfDay;

            ScheduleBase outSchedule = null;

            // Build the schedule object

            if (this.DxCheckRecurring.Checked)
            {
                // Day
                if (((ASPxCheckBox)this.DxRadioDaily).Checked)
                {
                    // Every recurring type uses a Once daily frequency built from these two equal
                    // spans.
                    DailyFrequency dFreq = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, sTimeSpan, eTimeSpan);

                    outSchedule = new DailySchedule(this.DxTextDailyDayInterval.GetIntSpinValue(), dFreq, sTime, eTime);
                }
                else
                {
                    // Week
                    if (((ASPxCheckBox)this.DxRadioWeekly).Checked)
                    {
                        // Days are collected in Sunday-to-Saturday order. If no day is checked, an
                        // empty array is passed on.
                        List<DayOfWeek> dayWeeks = new List<DayOfWeek>(0);

                        if (this.DxCheckWeeklySun.Checked) { dayWeeks.Add(DayOfWeek.Sunday); }
                        if (this.DxCheckWeeklyMon.Checked) { dayWeeks.Add(DayOfWeek.Monday); }
                        if (this.DxCheckWeeklyTue.Checked) { dayWeeks.Add(DayOfWeek.Tuesday); }
                        if (this.DxCheckWeeklyWed.Checked) { dayWeeks.Add(DayOfWeek.Wednesday); }
                        if (this.DxCheckWeeklyThu.Checked) { dayWeeks.Add(DayOfWeek.Thursday); }                        
                        if (this.DxCheckWeeklyFri.Checked) { dayWeeks.Add(DayOfWeek.Friday); }
                        if (this.DxCheckWeeklySat.Checked) { dayWeeks.Add(DayOfWeek.Saturday); }

                        DailyFrequency dFreq = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, sTimeSpan, eTimeSpan);

                        outSchedule = new WeeklySchedule(this.DxTextWeeklyWeekInterval.GetIntSpinValue(), dFreq, sTime, eTime, dayWeeks.ToArray());
                    }
                    else
                    {
                        // Month
                        if (((ASPxCheckBox)this.DxRadioMonthly).Checked)
                        {
                            DailyFrequency dFreq = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, sTimeSpan, eTimeSpan);

                            if (((ASPxCheckBox)this.DxRadioMonthlyTypeOne).Checked)
                            {
                                // Type one takes the month interval from the first spin editor and
                                // a day number from DxListMonthlyDayInterval.
                                outSchedule = new MonthlySchedule(
                                    this.DxTextMonthlyMonthInterval1.GetIntSpinValue(),
                                    this.DxListMonthlyDayInterval.GetSelectedIntValue(),
                                    dFreq,
                                    sTime, eTime);
                            }
                            else
                            {
                                // Type two parses the selected texts of the two lists into
                                // MonthlyFrequencyEnum and MonthlyFrequencyDayOfWeek. Enum.Parse
                                // throws if a text does not parse as that enum.
                                MonthlyFrequencyEnum mFreqEnum = (MonthlyFrequencyEnum) (Enum.Parse(typeof(MonthlyFrequencyEnum), this.DxListMonthlyDaySpecific.GetSelectedStringValue()));
                                MonthlyFrequencyDayOfWeek mDayOfWeek = (MonthlyFrequencyDayOfWeek)(Enum.Parse(typeof(MonthlyFrequencyDayOfWeek), this.DxListMonthlyDayType.GetSelectedStringValue()));

                                outSchedule = new MonthlySchedule(
                                    this.DxTextMonthlyMonthInterval2.GetIntSpinValue(),
                                    mFreqEnum,
                                    mDayOfWeek,
                                    dFreq,
                                    sTime, eTime);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without recurrence only the start time is used, and the end date is ignored.
                outSchedule = new OneTimeSchedule(sTime);
            }
            
            return outSchedule;
        }
    }
}
