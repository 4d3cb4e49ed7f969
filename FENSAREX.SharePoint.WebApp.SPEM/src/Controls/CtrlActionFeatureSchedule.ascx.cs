/*
 * Turns a set of DevExpress editors into a schedule object and back again. GetSchedule reads the
 * start and end dates, the 12-hour time lists and the recurrence controls, and builds a
 * OneTimeSchedule, DailySchedule, WeeklySchedule or MonthlySchedule. SetSchedulePicker does the
 * reverse: it converts a stored schedule's 24-hour start time to 12-hour form, ticks the matching
 * check boxes and radios, and shows the matching panel. SetDetails fills the header fields and
 * then calls SetSchedulePicker. UpdateSchedule rebuilds the timing from the form but keeps the old
 * schedule's identity. GetSchedule relies on the checked state of the radios and check boxes,
 * which SetSchedulePicker and the CheckedChanged handlers both set.
 */
using System;
using System.Collections.Generic;
using DevExpress.Web.ASPxEditors;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlActionFeatureSchedule : System.Web.UI.UserControl
    {
        #region Properties

        /// <summary>
        /// None of these properties stores a value of its own. Each one reads and writes the Text
        /// of a single control, so setting a property changes what the form shows, and getting it
        /// returns whatever the control holds at that moment.
        /// </summary>
        public string Destination
        {
            get { return this.DxTextScheduleDestination.Text; }
            set { this.DxTextScheduleDestination.Text = value; }
        }

        /// <summary>
        /// This property is backed by a label, so the destination library is display-only, unlike
        /// Destination, which uses an editable text box.
        /// </summary>
        public string DestinationLibrary
        {
            get { return this.DxLabelDestinationLibrary.Text; }
            set { this.DxLabelDestinationLibrary.Text = value; }
        }

        public string FeatureTitle
        {
            get { return this.DxTextScheduleFeature.Text; }
            set { this.DxTextScheduleFeature.Text = value; }
        }

        /// <summary>
        /// Despite its name, SetDetails fills this with the owner's combined name. The backing
        /// DxTextScheduleOwner is a label, so it cannot be edited.
        /// </summary>
        public string OwnerLogin
        {
            get { return this.DxTextScheduleOwner.Text; }
            set { this.DxTextScheduleOwner.Text = value; }
        }

        public string ScheduleName
        {
            get { return this.DxTextScheduleName.Text; }
            set { this.DxTextScheduleName.Text = value; }
        }

        public string ScheduleDescription
        {
            get { return this.DxTextScheduleDescription.Text; }
            set { this.DxTextScheduleDescription.Text = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the schedule.
        /// </summary>
        /// <param name="oldSchedule">The old schedule.</param>
        /// <returns></returns>
        public ScheduleBase UpdateSchedule(ScheduleBase oldSchedule)
        {
            // The timing comes from the current form. Every other field listed below is copied
            // from oldSchedule, including Name and Description, so edits in the name and
            // description text boxes do not reach the returned object.
            var schedule = this.GetSchedule();
            schedule.DateCreated = oldSchedule.DateCreated;
            schedule.Description = oldSchedule.Description;
            schedule.Enabled = oldSchedule.Enabled;
            schedule.LastRun = oldSchedule.LastRun;
            schedule.Name = oldSchedule.Name;
            schedule.Owner = oldSchedule.Owner;
            // Copying ScheduleId carries the old schedule's identity over to the newly built
            // object.
            schedule.ScheduleId = oldSchedule.ScheduleId;
            return schedule;
        }

        /// <summary>
        /// Gets the schedule.
        /// </summary>
        /// <returns></returns>
        public ScheduleBase GetSchedule()
        {
            // The date pickers supply only the calendar day. The single hour, minute and AM/PM
            // selection is applied to both the start date and the end date.
            var startDate = this.DxDateStart.Date;
            var endDate = this.DxDateEnd.Date;
            int hour = DxComboBoxExtensions.GetSelectedIntValue(this.DxListHourStart);
            int minute = DxComboBoxExtensions.GetSelectedIntValue(this.DxListMinuteStart);
            string ampmMarker = DxComboBoxExtensions.GetSelectedStringValue(this.DxListMarkerStart);

            // correct the 12hr time to 24hr time for Timespan
            if (hour < 12 && ampmMarker == "PM")
            {
                // A PM hour below 12 gains 12. For example, 3 PM becomes 15. 12 PM fails the hour
                // < 12 test and stays 12.
                hour += 12;
            }
            else if (hour == 12 && ampmMarker == "AM")
            {
                // 12 AM is midnight, so it becomes hour 0. Other AM hours pass through unchanged,
                // so 9 AM stays 9.
                hour = 0;
            }
            // Both DateTimes use the same hour and minute, so start and end below are always equal
            // TimeSpans and only the dates differ. For example, a 2 Mar start, a 9 Mar end and
            // 3:30 PM give tempStart 2 Mar 15:30, tempEnd 9 Mar 15:30, and start = end = 15:30.
            var tempStart = new DateTime(startDate.Year, startDate.Month, startDate.Day, hour, minute, 0);
            DateTime tempEnd = new DateTime(endDate.Year, endDate.Month, endDate.Day, hour, minute, 0);
            TimeSpan start = tempStart.TimeOfDay;
            TimeSpan end = tempEnd.TimeOfDay;

            // If Recurring is checked but none of the Daily, Weekly or Monthly radios is checked,
            // no branch assigns this variable and GetSchedule returns null.
            ScheduleBase schedule = null;
            if (this.DxCheckRecurring.Checked)
            {
                if (this.DxRadioDaily.Checked)
                {
                    // daily
                    var df = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, start, end);
                    // Every recurring branch builds the same DailyFrequency from
                    // DailyFrequencyType.Once, 0 and the start and end times. The branches differ
                    // only in schedule type and interval. Here the interval comes from the daily
                    // spin edit, and tempStart and tempEnd are passed as the schedule's start and
                    // end.
                    schedule = new DailySchedule(this.DxTextDailyDayInterval.GetIntSpinValue(), df, tempStart,
                                                 tempEnd);
                }
                else if (this.DxRadioWeekly.Checked)
                {
                    // weekly
                    var daysOfWeek = new List<DayOfWeek>(0);
                    // Days are added in Sunday-to-Saturday order, one for each checked box. If no
                    // box is checked, an empty array reaches WeeklySchedule.
                    if (this.DxCheckWeeklySun.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Sunday);
                    }
                    if (this.DxCheckWeeklyMon.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Monday);
                    }
                    if (this.DxCheckWeeklyTue.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Tuesday);
                    }
                    if (this.DxCheckWeeklyWed.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Wednesday);
                    }
                    if (this.DxCheckWeeklyThu.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Thursday);
                    }
                    if (this.DxCheckWeeklyFri.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Friday);
                    }
                    if (this.DxCheckWeeklySat.Checked)
                    {
                        daysOfWeek.Add(DayOfWeek.Saturday);
                    }
                    var df = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, start, end);
                    // The weekly interval is read from its own spin edit, separate from the daily
                    // and monthly ones.
                    schedule = new WeeklySchedule(this.DxTextWeeklyWeekInterval.GetIntSpinValue(), df, tempStart,
                                                  tempEnd, daysOfWeek.ToArray());
                }
                else if (this.DxRadioMonthly.Checked)
                {
                    // monthly
                    var df = DailyFrequency.BuildDailyFrequency(DailyFrequencyType.Once, 0, start, end);
                    // Option one builds a fixed day-of-month schedule from
                    // DxListMonthlyDayInterval and interval spin edit 1. The other option uses two
                    // lists and interval spin edit 2.
                    if (this.DxRadioMonthlyTypeOne.Checked)
                    {
                        schedule = new MonthlySchedule(this.DxTextMonthlyMonthInterval1.GetIntSpinValue(),
                                                       this.DxListMonthlyDayInterval.GetSelectedIntValue(),
                                                       df, tempStart, tempEnd);
                    }
                    else
                    {
                        // Enum.Parse requires the selected value to match an enum member name
                        // exactly, and matching is case-sensitive. Any other text throws
                        // ArgumentException, and a null value throws ArgumentNullException. The
                        // same rule applies to the day-type list below.
                        var nthFreq =
                            (MonthlyFrequencyEnum)
                            Enum.Parse(typeof (MonthlyFrequencyEnum), this.DxListMonthlyDaySpecific.GetSelectedStringValue());
                        var dayOfWeek =
                            (MonthlyFrequencyDayOfWeek)
                            Enum.Parse(typeof (MonthlyFrequencyDayOfWeek), this.DxListMonthlyDayType.GetSelectedStringValue());
                        schedule = new MonthlySchedule(this.DxTextMonthlyMonthInterval2.GetIntSpinValue(), nthFreq,
                                                       dayOfWeek,
                                                       df, tempStart, tempEnd);
                    }
                }
            }
            else
            {
                // A non-recurring schedule uses only tempStart. The end date and every recurrence
                // control are ignored.
                schedule = new OneTimeSchedule(tempStart);
            }
            return schedule;
        }

        /// <summary>
        /// Fills the header fields and then the picker. The destination library comes from the
        /// session data, not from the schedule, so both arguments and
        /// extendedFeatureSchedule.Schedule must be non-null.
        /// </summary>
        public void SetDetails(ExtendedFeatureSchedule extendedFeatureSchedule, PermissionsSnapshotSessionData sessionData)
        {
            this.OwnerLogin = extendedFeatureSchedule.OwnerCombinedName;
            this.FeatureTitle = extendedFeatureSchedule.FeatureTitle;
            this.ScheduleName = extendedFeatureSchedule.Schedule.Name;
            this.DestinationLibrary = sessionData.SnapshotDocLib;
            this.ScheduleDescription = extendedFeatureSchedule.Schedule.Description;
            this.Destination = extendedFeatureSchedule.DestinationAddress;
            this.SetSchedulePicker(extendedFeatureSchedule.Schedule);
        }

        public void SetSchedulePicker(ScheduleBase schedule)
        {
            this.DxDateStart.Date = schedule.StartDate;
            this.DxDateEnd.Date = schedule.EndDate;

            // Only the daily StartTime is shown. The form has a single time, which GetSchedule
            // later applies to both start and end.
            TimeSpan localizedTimeSpan = schedule.DailyFrequency.StartTime;

            int hour = localizedTimeSpan.Hours;
            int minute = localizedTimeSpan.Minutes;
            string ampmMarker = "AM";
            // Converts 24-hour time to 12-hour time, reversing the mapping in GetSchedule. For
            // example, 15 shows as 3 PM, 12 as 12 PM, 0 as 12 AM, and 9 as 9 AM.
            if (hour >= 12)
            {
                ampmMarker = "PM";
                if (hour > 12)
                {
                    hour -= 12;
                }
            }
            else if (hour == 0)
            {
                hour = 12;
            }
            this.DxListHourStart.Text = hour.ToString();
            // Minutes are zero-padded to two digits, so 5 is written as 05.
            this.DxListMinuteStart.Text = minute.ToString("00");
            this.DxListMarkerStart.Text = ampmMarker;

            // Adhoc schedules hide the recurrence panel and return early. The radios, intervals
            // and day boxes keep whatever they held before.
            if (schedule.ScheduleType == ScheduleType.Adhoc)
            {
                this.DxCheckRecurring.Checked = false;
                this.DxPanelRecurring.Visible = false;
                return;
            }

            this.DxCheckRecurring.Checked = true;
            this.DxPanelRecurring.Visible = true;

            // Each branch checks one radio and shows only its own panel. This is the same pairing
            // that the CheckedChanged handlers keep.
            if (schedule.ScheduleType == ScheduleType.Daily)
            {
                this.DxRadioDaily.Checked = true;
                this.DxRadioWeekly.Checked = false;
                this.DxRadioMonthly.Checked = false;
                this.DxPanelDaily.Visible = true;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = false;

                this.DxTextDailyDayInterval.Text = schedule.Interval.ToString();
            }
            else if (schedule.ScheduleType == ScheduleType.Weekly)
            {
                this.DxRadioDaily.Checked = false;
                this.DxRadioWeekly.Checked = true;
                this.DxRadioMonthly.Checked = false;
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = true;
                this.DxPanelMonthly.Visible = false;

                this.DxTextWeeklyWeekInterval.Text = schedule.Interval.ToString();
                // All seven boxes are cleared first so that days from an earlier schedule do not
                // stay ticked. A day that appears twice in DaysOfWeek just ticks the same box
                // again.
                this.DxCheckWeeklySun.Checked = false;
                this.DxCheckWeeklyMon.Checked = false;
                this.DxCheckWeeklyTue.Checked = false;
                this.DxCheckWeeklyWed.Checked = false;
                this.DxCheckWeeklyThu.Checked = false;
                this.DxCheckWeeklyFri.Checked = false;
                this.DxCheckWeeklySat.Checked = false;

                // If a Weekly-typed schedule is not a WeeklySchedule instance, the cast yields
                // null and every day box stays cleared.
                var weeklySchedule = schedule as WeeklySchedule;
                if (weeklySchedule != null)
                {
                    foreach (var day in weeklySchedule.DaysOfWeek)
                    {
                        switch (day)
                        {
                            case DayOfWeek.Sunday:
                                this.DxCheckWeeklySun.Checked = true;
                                break;
                            case DayOfWeek.Monday:
                                this.DxCheckWeeklyMon.Checked = true;
                                break;
                            case DayOfWeek.Tuesday:
                                this.DxCheckWeeklyTue.Checked = true;
                                break;
                            case DayOfWeek.Wednesday:
                                this.DxCheckWeeklyWed.Checked = true;
                                break;
                            case DayOfWeek.Thursday:
                                this.DxCheckWeeklyThu.Checked = true;
                                break;
                            case DayOfWeek.Friday:
                                this.DxCheckWeeklyFri.Checked = true;
                                break;
                            case DayOfWeek.Saturday:
                                this.DxCheckWeeklySat.Checked = true;
                                break;
                        }
                    }
                }
            }
            else if (schedule.ScheduleType == ScheduleType.Monthly)
            {
                this.DxRadioDaily.Checked = false;
                this.DxRadioWeekly.Checked = false;
                this.DxRadioMonthly.Checked = true;
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = true;
                var monthlySchedule = schedule as MonthlySchedule;
                if (monthlySchedule != null)
                {
                    // A non-null DayOfMonth selects the fixed-day form. Otherwise the list texts
                    // come from the schedule's display-string methods.
                    if (monthlySchedule.DayOfMonth != null)
                    {
                        this.DxRadioMonthlyTypeOne.Checked = true;
                        this.DxRadioMonthlyTypeTwo.Checked = false;
                        this.DxListMonthlyDayInterval.Text = monthlySchedule.DayOfMonth.ToString();
                        this.DxTextMonthlyMonthInterval1.Text = monthlySchedule.Interval.ToString();
                    }
                    else
                    {
                        this.DxRadioMonthlyTypeOne.Checked = false;
                        this.DxRadioMonthlyTypeTwo.Checked = true;
                        this.DxListMonthlyDaySpecific.Text = monthlySchedule.GetMonthlyFrequencyDisplayString();
                        this.DxListMonthlyDayType.Text = monthlySchedule.GetMonthlyDayOfTheWeekDisplayString();
                        this.DxTextMonthlyMonthInterval2.Text = monthlySchedule.Interval.ToString();
                    }
                }
            }
            else
            {
                // Any other schedule type leaves Recurring checked but clears all three radios and
                // hides their panels. In that state GetSchedule returns null.
                this.DxRadioDaily.Checked = false;
                this.DxRadioWeekly.Checked = false;
                this.DxRadioMonthly.Checked = false;
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = false;
            }
        }

        #endregion Methods

        #region EventHandlers

        /// <summary>
        /// Handles the CheckedChanged event of the DxCheckReccuring control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void DxCheckRecurring_CheckedChanged(object sender, EventArgs e)
        {
            // Turning recurrence on always resets the form to the daily option, so an earlier
            // weekly or monthly choice is dropped. Turning it off only hides the panel and leaves
            // the radios as they were.
            if (this.DxCheckRecurring.Checked)
            {
                this.DxPanelRecurring.Visible = true;
                this.DxRadioDaily.Checked = true;
                this.DxRadioWeekly.Checked = false;
                this.DxRadioMonthly.Checked = false;
                this.DxPanelDaily.Visible = true;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = false;
            }
            else
            {
                this.DxPanelRecurring.Visible = false;
            }
        }

        /// <summary>
        /// Each radio handler acts only when its own button becomes checked. It ignores the event
        /// from the button being unchecked, so the visible panel follows the newly checked option.
        /// </summary>
        protected void DxRadioDaily_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DxRadioDaily.Checked)
            {
                this.DxPanelDaily.Visible = true;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = false;
            }
        }

        protected void DxRadioWeekly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DxRadioWeekly.Checked)
            {
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = true;
                this.DxPanelMonthly.Visible = false;
            }
        }

        protected void DxRadioMonthly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DxRadioMonthly.Checked)
            {
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = true;
            }
        }

        #endregion EventHandlers
    }
}
