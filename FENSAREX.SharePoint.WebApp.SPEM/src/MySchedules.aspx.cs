/*
 * Lets the current user list the schedules they own, enable, disable or delete several of them at
 * once, open one for editing and save the changes. Every request rebinds the schedule grid. Once a
 * schedule has been opened, its id is kept in view state and its history grid is rebound on every
 * request as well. Opening a row through the grid's custom button fills one of two editors: the
 * embedded action-schedule control for permissions snapshot schedules, or the page's own report
 * fields for the rest. The save menu item reads back from the same editor, and for report
 * schedules UpdateScheduleProperties builds a replacement schedule object from the form. The
 * recurring checkbox and the daily, weekly and monthly radio handlers only change which settings
 * panels are visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    #region using statements ...

    using System.Collections.Generic;

    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxGridView;
    using DevExpress.Web.ASPxMenu;
    using DevExpress.Web.ASPxPanel;

    #endregion using statements ...

    /// <summary>
    /// Feature page whose list shows only the schedules owned by the logged-in user's login;
    /// CurrentUser, CurrentAppManager and CurrentFeature are not declared here and are reached
    /// through the base page.
    /// </summary>
    public class MySchedules : FeatureBasePage
    {
        #region Properties...

        /// <summary>
        /// Fixed feature key that the base page reads through this override.
        /// </summary>
        public override string FeatureKey { get { return "MySchedules"; } }

        /// <summary>
        /// View state key for the id of the schedule opened in the details view. The details button
        /// callback writes it and every load reads it to rebind the history grid, so both must use
        /// this same key.
        /// </summary>
        private string VS_SCHEDULE_ID = "VS_SCHEDULE_ID";

        #endregion properties...

        #region FeatureBasePage Overrides ...

        /// <summary>
        /// Clears session state, sets the first-visit panel layout, then rebinds both grids on
        /// every request, postbacks included.
        /// </summary>
        public override void BasePageLoad()
        {
            //clear the session state ...
            ClearSessionState();

            // Only the first request sets this layout; on postbacks the visibility set by the
            // event handlers is left as it is.
            if (!IsPostBack)
            {
                //since this is not a postback, show the grid, hide the details ...
                PanelSchedules.Visible = true;
                PanelDetails.Visible = false;

                //always hide all recurring panels ...
                DxPanelRecurring.Visible = false;
                // The recurring settings start hidden; DxCheckRecurring_CheckedChanged or the
                // details callback shows them.
                DxPanelDaily.Visible = false;
                DxPanelWeekly.Visible = false;
                DxPanelMonthly.Visible = false;
            }

            //bind the schedules data to the grid ...
            this.LoadScheduleData();
            // Binds nothing until a schedule id is in view state, that is, until a schedule's
            // details have been opened on an earlier request.
            this.LoadScheduleHistoryData();
        }

        #endregion FeatureBasePage Overrides ...

        #region Methods...

        /// <summary>
        /// Loads the schedule data and binds to the data grid
        /// </summary>
        private void LoadScheduleData()
        {
            //get the list of feature schedules ...
            List<ExtendedFeatureSchedule> featureSchedules =
                Process.GetFeatureSchedulesByOwner(this.CurrentUser.Login);

            //bind the list to th grid ...
            DxGridViewSchedules.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
            // The grid is bound to the full list of schedules owned by the current login and pages
            // it itself, using the user's rows-per-page preference set just above.
            DxGridViewSchedules.DataSource = featureSchedules;
            // The title's count uses the N0 format, so 1234 schedules show as 1,234 under an
            // English culture.
            DxGridViewSchedules.DataBind();

            //set the text title ...
            DxGridViewSchedules.SettingsText.Title = "My Report Schedules (" + featureSchedules.Count.ToString("N0") + ")";
        }

        /// <summary>
        /// Loads the schedule history data and binds to the data grid
        /// </summary>
        private void LoadScheduleHistoryData()
        {
            //fetch the view state ...
            var scheduleId = this.ViewState[this.VS_SCHEDULE_ID];

            // With no stored id, no schedule has been opened yet, so the history grid is left
            // unbound.
            if (scheduleId != null)
            {
                //convert the sceduleId ...
                int myScheduleId = Convert.ToInt32(scheduleId);

                //fetch from the database ...
                List<ExtendedScheduleHistory> scheduleHistory =
                    Process.GetScheduleHistoryForSchedule(myScheduleId);

                //bind ...
                ASPxGridViewHistory.SettingsPager.PageSize = this.CurrentUser.DefaultGridRowsPerPage;
                // Uses the same paging preference and N0 title count as the schedule grid.
                ASPxGridViewHistory.DataSource = scheduleHistory;
                ASPxGridViewHistory.DataBind();

                //set the text title ...
                ASPxGridViewHistory.SettingsText.Title = "Schedule History (" + scheduleHistory.Count.ToString("N0") + ")";
            }
        }

        /// <summary>
        /// Builds a fresh schedule from the report form fields, then copies the identity and
        /// bookkeeping fields from oldSchedule, so the caller can replace the stored schedule and
        /// keep its id, owner, name, description, enabled flag, creation date and last run. The
        /// recurring checkbox and the daily, weekly and monthly radios decide which schedule type
        /// is created. DxMenuDetails_ItemClick writes the edited name and description onto
        /// oldSchedule before calling, which is how they reach the new object.
        /// </summary>
        public ScheduleBase UpdateScheduleProperties(ScheduleBase oldSchedule)
        {
            // Only the date part of each picker is used; the time of day comes from the hour,
            // minute and AM/PM lists below.
            DateTime startDate = this.DxDateStart.Date;
            DateTime endDate = this.DxDateEnd.Date;

            //first, recalculate the date times ...
            int startHour = this.DxListHourStart.GetSelectedIntValue();
            int startMinute = this.DxListMinuteStart.GetSelectedIntValue();
            string startMarker = this.DxListMarkerStart.GetSelectedStringValue();
            // Converts the 12-hour form to 24-hour: 3 PM becomes 15, 12 PM stays 12, 12 AM becomes
            // 0 and 9 AM stays 9.
            if (startHour < 12 && startMarker == "PM") startHour = startHour + 12;
            else if (startHour == 12 && startMarker == "AM") startHour = 0;
            //the start and end date are same on the server side ...
            DateTime newStartDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startHour, startMinute, 0);
            // Both DateTimes take the start hour and minute. For example, 3:30 PM with an end date
            // a month later gives two values a month apart with the same time of day.
            DateTime newEndDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, startHour, startMinute, 0);
            // startTime and endTime are therefore equal, and each BuildDailyFrequency call below
            // receives them as its pair with DailyFrequencyType.Once.
            TimeSpan startTime = newStartDate.TimeOfDay;
            TimeSpan endTime = newEndDate.TimeOfDay; //<-- used for calculated of ending date ...

            //set the next schedule object to null ...
            ScheduleBase theNewSchedule = null;

            //check the recurring check box ...
            if (this.DxCheckRecurring.Checked)
            {
                // The radios are tested in the order daily, weekly, monthly, and only the first
                // checked one is used.
                if (this.DxRadioDaily.Checked)
                {
                    //instantiate the daily frequency ...
                    DailyFrequency dailyFrequency =
                        DailyFrequency.BuildDailyFrequency(
                            DailyFrequencyType.Once, 0, startTime, endTime);

                    //create the new scheduel ...
                    theNewSchedule =
                        new DailySchedule(
                            this.DxTextDailyDayInterval.GetIntSpinValue(),
                            dailyFrequency, newStartDate, newEndDate);
                }
                else if (this.DxRadioWeekly.Checked)
                {
                    //instantiate the generic list of days ...
                    List<DayOfWeek> daysOfWeek = new List<DayOfWeek>(0);

                    //fetch checked days ...
                    if (this.DxCheckWeeklySun.Checked) daysOfWeek.Add(DayOfWeek.Sunday);
                    // Days are collected from Sunday to Saturday in DayOfWeek order; if no box is
                    // checked, an empty array is passed to WeeklySchedule.
                    if (this.DxCheckWeeklyMon.Checked) daysOfWeek.Add(DayOfWeek.Monday);
                    if (this.DxCheckWeeklyTue.Checked) daysOfWeek.Add(DayOfWeek.Tuesday);
                    if (this.DxCheckWeeklyWed.Checked) daysOfWeek.Add(DayOfWeek.Wednesday);
                    if (this.DxCheckWeeklyThu.Checked) daysOfWeek.Add(DayOfWeek.Thursday);
                    if (this.DxCheckWeeklyFri.Checked) daysOfWeek.Add(DayOfWeek.Friday);
                    if (this.DxCheckWeeklySat.Checked) daysOfWeek.Add(DayOfWeek.Saturday);

                    //instantiate the daily frequency ...
                    DailyFrequency dailyFrequency =
                        DailyFrequency.BuildDailyFrequency(
                            DailyFrequencyType.Once, 0, startTime, endTime);

                    //create the new scheduel ...
                    theNewSchedule =
                        new WeeklySchedule(
                            this.DxTextWeeklyWeekInterval.GetIntSpinValue(),
                            dailyFrequency, newStartDate, newEndDate, daysOfWeek.ToArray());
                }
                else if (this.DxRadioMonthly.Checked)
                {
                    //instantiate the daily frequency ...
                    DailyFrequency dailyFrequency =
                        DailyFrequency.BuildDailyFrequency(
                            DailyFrequencyType.Once, 0, startTime, endTime);

                    // Type one takes a day number from a list and a month interval from
                    // DxTextMonthlyMonthInterval1. Type two, in the else branch, builds the rule
                    // from two enum values picked in lists, with its interval from
                    // DxTextMonthlyMonthInterval2.
                    if (this.DxRadioMonthlyTypeOne.Checked)
                    {
                        //create the new scheduel ...
                        theNewSchedule =
                            new MonthlySchedule(
                                this.DxTextMonthlyMonthInterval1.GetIntSpinValue(),
                                this.DxListMonthlyDayInterval.GetSelectedIntValue(),
                                dailyFrequency, newStartDate, newEndDate);
                    }
                    else
                    {
                        // Enum.Parse is case-sensitive here and throws if the selected text is not
                        // one of MonthlyFrequencyEnum's names, or if it is null.
                        MonthlyFrequencyEnum monthlyFreq =
                            (MonthlyFrequencyEnum)Enum.Parse(
                                typeof(MonthlyFrequencyEnum),
                                this.DxListMonthlyDaySpecific.GetSelectedStringValue());
                        // The same parsing rule applies to the day-type list against
                        // MonthlyFrequencyDayOfWeek.
                        MonthlyFrequencyDayOfWeek monthlyFreqDayOfWeek =
                            (MonthlyFrequencyDayOfWeek)Enum.Parse(
                                typeof(MonthlyFrequencyDayOfWeek),
                                this.DxListMonthlyDayType.GetSelectedStringValue());

                        //create the new scheduel ...
                        theNewSchedule =
                            new MonthlySchedule(
                                this.DxTextMonthlyMonthInterval2.GetIntSpinValue(),
                                monthlyFreq, monthlyFreqDayOfWeek,
                                dailyFrequency, newStartDate, newEndDate);
                    }
                }
            }
            else
            {
                //create a simple one time schedule ...
                theNewSchedule = new OneTimeSchedule(newStartDate);
            }

            //update the last fields ...
            theNewSchedule.DateCreated = oldSchedule.DateCreated;
            // These copies keep the stored record's identity; ScheduleId carries over so the
            // replacement stands for the same schedule, not a new one.
            theNewSchedule.Description = oldSchedule.Description;
            theNewSchedule.Enabled = oldSchedule.Enabled;
            theNewSchedule.LastRun = oldSchedule.LastRun;
            theNewSchedule.Name = oldSchedule.Name;
            theNewSchedule.Owner = oldSchedule.Owner;
            theNewSchedule.ScheduleId = oldSchedule.ScheduleId;

            // For a non-recurring form only the start date and time reach the result; the end
            // date, intervals and day selections are not read.
            return theNewSchedule;
        }

        #endregion Methods...

        #region Control Events...

        /// <summary>
        /// Applies the chosen bulk action to every row selected in the schedule grid, then rebinds
        /// the grid and clears the selection. An unrecognised item name changes nothing but still
        /// rebinds.
        /// </summary>
        protected void ASPxMenuSchedules_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("SchedulesEnable"))
            {
                // Each selected row contributes its FeatureScheduleId; with nothing selected the
                // loop does not run.
                List<object> scheduleIds = this.DxGridViewSchedules.GetSelectedFieldValues(new string[] { "FeatureScheduleId" });
                foreach (object scheduleId in scheduleIds)
                {
                    int myScheduleId = Convert.ToInt32(scheduleId);
                    // Each schedule is reloaded, changed and saved one at a time, so an exception
                    // part way through leaves the earlier ones already saved.
                    ExtendedFeatureSchedule update = Process.GetFeatureSchedule(myScheduleId);
                    update.Schedule.Enabled = true;
                    Process.SaveFeatureSchedule(update);
                }
            }
            else if (e.Item.Name.Equals("SchedulesDisable"))
            {
                // Same as the enable branch, with Enabled set to false.
                List<object> scheduleIds = this.DxGridViewSchedules.GetSelectedFieldValues(new string[] { "FeatureScheduleId" });
                foreach (object scheduleId in scheduleIds)
                {
                    int myScheduleId = Convert.ToInt32(scheduleId);
                    ExtendedFeatureSchedule update = Process.GetFeatureSchedule(myScheduleId);
                    update.Schedule.Enabled = false;
                    Process.SaveFeatureSchedule(update);
                }
            }
            else if (e.Item.Name.Equals("SchedulesDelete"))
            {
                List<object> scheduleIds = this.DxGridViewSchedules.GetSelectedFieldValues(new string[] { "FeatureScheduleId" });
                foreach (object scheduleId in scheduleIds)
                {
                    int myScheduleId = Convert.ToInt32(scheduleId);
                    // Deletes by id without loading the schedule first.
                    Process.DeleteFeatureSchedule(myScheduleId);
                }
            }

            // Rebinding shows the new enabled flags and drops the deleted rows; the selection is
            // then cleared so the next action starts from none.
            this.LoadScheduleData();
            this.DxGridViewSchedules.Selection.UnselectAll();
        }

        /// <summary>
        /// Opens one schedule's details. It stores the id in view state for the history grid,
        /// writes it into TextScheduleID for the later save, and fills one of two editors depending
        /// on whether the schedule is a permissions snapshot schedule.
        /// </summary>
        protected void DxGridViewSchedules_CustomButtonCallback(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            if (e.ButtonID.Equals("ButtonViewDetails"))
            {
                // VisibleIndex is the row's position among the rows currently shown, so the id is
                // read from the grid's FeatureScheduleId field and not derived from the index.
                int selectedIndex = e.VisibleIndex;
                int featureScheduleId =
                    Convert.ToInt32(this.DxGridViewSchedules.GetRowValues(
                        selectedIndex, new string[] { "FeatureScheduleId" }));

                //add to the viewstate ...
                this.ViewState.Add(this.VS_SCHEDULE_ID, featureScheduleId);

                // The schedule is loaded again by id, so the editors show the stored values.
                ExtendedFeatureSchedule featureSchedule =
                    Process.GetFeatureSchedule(featureScheduleId);

                // TextScheduleID keeps the id on the page; DxMenuDetails_ItemClick reads it back
                // on save.
                this.TextScheduleID.Text = featureSchedule.FeatureScheduleId.ToString();

                //check the schedule type ...
                if (featureSchedule.IsPermissionsSnapshotSchedule(this.CurrentAppManager, this.CurrentFeature.Key))
                {
                    // Session data is looked up by the schedule's ReportSessionId and the current
                    // feature key, then passed with an as cast, so an object of any other type
                    // reaches SetDetails as null.
                    object featureData =
                        this.CurrentAppManager.SPEMDatabaseManager.GetSessionData(featureSchedule.ReportSessionId, this.CurrentFeature.Key);
                    this.ActionFeatureScheduleDetails.SetDetails(featureSchedule, featureData as FENSAREX.SharePoint.WebApp.SPEM.Session.PermissionsSnapshotSessionData);
                    if (featureSchedule.DestinationAddress == "<none selected>")
                        this.ActionFeatureScheduleDetails.Destination = String.Empty;
                    else this.ActionFeatureScheduleDetails.Destination = featureSchedule.DestinationAddress;

                    //update panel visibility ...
                    this.ActionFeatureScheduleDetailsDiv.Visible = true;
                    // Only one of the two detail areas is visible at a time.
                    this.ReportFeatureScheduleDetailsDiv.Visible = false;
                }
                else
                {
                    //update panel visibility ...
                    this.ActionFeatureScheduleDetailsDiv.Visible = false;
                    this.ReportFeatureScheduleDetailsDiv.Visible = true;

                    //bind the data to the control ...
                    this.DxTextScheduleOwner.Text = featureSchedule.OwnerCombinedName;
                    this.DxTextScheduleFeature.Text = featureSchedule.FeatureTitle;
                    this.DxTextScheduleName.Text = featureSchedule.Schedule.Name;
                    this.DxTextScheduleDescription.Text = featureSchedule.Schedule.Description;
                    this.DxTextScheduleDestination.Text = featureSchedule.DestinationAddress;

                    // Both dates are loaded from the stored schedule; on save,
                    // UpdateScheduleProperties uses only their date parts.
                    this.DxDateStart.Date = featureSchedule.Schedule.StartDate;
                    this.DxDateEnd.Date = featureSchedule.Schedule.EndDate;

                    //convert the time span to two digit hours minutes ...
                    TimeSpan startTime = featureSchedule.Schedule.DailyFrequency.StartTime;
                    // Shows the stored start time in 12-hour form, the inverse of the conversion
                    // in UpdateScheduleProperties: 0:05 shows as 12 AM, 12:30 as 12 PM and 15:45
                    // as 3 PM.
                    int hour = startTime.Hours;
                    int minute = startTime.Minutes;
                    string marker = "AM";
                    //convert to 12 hour format ...
                    if (hour >= 12)
                    {
                        marker = "PM";
                        if (hour > 12) hour -= 12;
                    }
                    else if (hour == 0) hour = 12;

                    this.DxListHourStart.Text = hour.ToString();
                    // Minutes are zero-padded, so 5 shows as "05"; hours are written without
                    // padding.
                    this.DxListMinuteStart.Text = minute.ToString("00");
                    this.DxListMarkerStart.Text = marker;

                    //set the destination ...
                    if (featureSchedule.DestinationType == FeatureScheduleDestinationType.Email)
                    {
                        // Only Email is tested; any other destination type is shown as a document
                        // library.
                        this.DxRadioEmail.Checked = true;
                        this.DxRadioDocLib.Checked = false;
                        this.DxLabelScheduleDestinationTitle.Text = "Email Address: *";
                    }
                    else
                    {
                        this.DxRadioEmail.Checked = false;
                        this.DxRadioDocLib.Checked = true;
                        this.DxLabelScheduleDestinationTitle.Text = "Document Library URL: *";
                    }

                    //set the recurring boolean ...
                    if (featureSchedule.Schedule.ScheduleType == ScheduleType.OneTime)
                    {
                        // A one-time schedule hides the recurring settings; any other schedule
                        // type shows them and checks the matching radio.
                        this.DxCheckRecurring.Checked = false;
                        this.DxPanelRecurring.Visible = false;
                    }
                    else
                    {
                        this.DxCheckRecurring.Checked = true;
                        this.DxPanelRecurring.Visible = true;

                        //reset to default ...
                        if (featureSchedule.Schedule.ScheduleType == ScheduleType.Daily)
                        {
                            this.DxRadioDaily.Checked = true;
                            this.DxRadioWeekly.Checked = false;
                            this.DxRadioMonthly.Checked = false;
                            this.DxPanelDaily.Visible = true;
                            this.DxPanelWeekly.Visible = false;
                            this.DxPanelMonthly.Visible = false;
                            // The interval is written as text into the spin editor that
                            // UpdateScheduleProperties reads back as an int.
                            this.DxTextDailyDayInterval.Text = featureSchedule.Schedule.Interval.ToString();
                        }
                        else if (featureSchedule.Schedule.ScheduleType == ScheduleType.Weekly)
                        {
                            this.DxRadioDaily.Checked = false;
                            this.DxRadioWeekly.Checked = true;
                            this.DxRadioMonthly.Checked = false;
                            this.DxPanelDaily.Visible = false;
                            this.DxPanelWeekly.Visible = true;
                            this.DxPanelMonthly.Visible = false;
                            this.DxTextWeeklyWeekInterval.Text = featureSchedule.Schedule.Interval.ToString();
                            // All day boxes are cleared first, so days left from a previously
                            // opened schedule do not stay checked.
                            this.DxCheckWeeklySun.Checked = false;
                            this.DxCheckWeeklyMon.Checked = false;
                            this.DxCheckWeeklyTue.Checked = false;
                            this.DxCheckWeeklyWed.Checked = false;
                            this.DxCheckWeeklyThu.Checked = false;
                            this.DxCheckWeeklyFri.Checked = false;
                            this.DxCheckWeeklySat.Checked = false;
                            // The cast is checked, so a schedule marked Weekly that is not a
                            // WeeklySchedule leaves every day unchecked.
                            WeeklySchedule weeklySchedule = featureSchedule.Schedule as WeeklySchedule;
                            if (weeklySchedule != null)
                            {
                                foreach (DayOfWeek dayOfWeek in weeklySchedule.DaysOfWeek)
                                {
                                    switch (dayOfWeek)
                                    {
                                        case DayOfWeek.Sunday: this.DxCheckWeeklySun.Checked = true; break;
                                        case DayOfWeek.Monday: this.DxCheckWeeklyMon.Checked = true; break;
                                        case DayOfWeek.Tuesday: this.DxCheckWeeklyTue.Checked = true; break;
                                        case DayOfWeek.Wednesday: this.DxCheckWeeklyWed.Checked = true; break;
                                        case DayOfWeek.Thursday: this.DxCheckWeeklyThu.Checked = true; break;
                                        case DayOfWeek.Friday: this.DxCheckWeeklyFri.Checked = true; break;
                                        case DayOfWeek.Saturday: this.DxCheckWeeklySat.Checked = true; break;
                                    }
                                }
                            }
                        }
                        else if (featureSchedule.Schedule.ScheduleType == ScheduleType.Monthly)
                        {
                            this.DxRadioDaily.Checked = false;
                            this.DxRadioWeekly.Checked = false;
                            this.DxRadioMonthly.Checked = true;
                            this.DxPanelDaily.Visible = false;
                            this.DxPanelWeekly.Visible = false;
                            this.DxPanelMonthly.Visible = true;
                            // As with weekly, a failed cast leaves the monthly fields as they
                            // were.
                            MonthlySchedule monthlySchedule = featureSchedule.Schedule as MonthlySchedule;
                            if (monthlySchedule != null)
                            {
                                // A DayOfMonth value selects the first monthly form; without one,
                                // the schedule is shown in the second form.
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
                                    
                                    // These lists are filled from the schedule's display strings,
                                    // and the save later parses the selected text with Enum.Parse.
                                    this.DxListMonthlyDaySpecific.Text = monthlySchedule.GetMonthlyFrequencyDisplayString();
                                    this.DxListMonthlyDayType.Text = monthlySchedule.GetMonthlyDayOfTheWeekDisplayString();
                                    this.DxTextMonthlyMonthInterval2.Text = monthlySchedule.Interval.ToString();
                                }
                            }
                        }
                        else
                        {
                            //none are checked ...
                            this.DxRadioDaily.Checked = false;
                            // An unknown recurring type checks no radio and hides every sub-panel.
                            this.DxRadioWeekly.Checked = false;
                            this.DxRadioMonthly.Checked = false;
                            this.DxPanelDaily.Visible = false;
                            this.DxPanelWeekly.Visible = false;
                            this.DxPanelMonthly.Visible = false;
                        }
                    }
                }

                //update the schedule history ...
                this.LoadScheduleHistoryData();

                //update panel ...
                this.PanelSchedules.Visible = false;
                // Swaps the list for the details view of the opened schedule.
                this.PanelDetails.Visible = true;
            }
        }

        /// <summary>
        /// Handles the details menu. Save writes the form back and returns to the list; back clears
        /// the report fields and the history grid and returns to the list.
        /// </summary>
        protected void DxMenuDetails_ItemClick(object source, MenuItemEventArgs e)
        {
            if (e.Item.Name.Equals("ScheduleSave"))
            {
                // The id comes from TextScheduleID, set when the details were opened, and the
                // schedule is reloaded so fields not on the form keep their stored values.
                int myScheduleId = Convert.ToInt32(this.TextScheduleID.Text);
                ExtendedFeatureSchedule update = Process.GetFeatureSchedule(myScheduleId);

                //if is permissions ...
                if (update.IsPermissionsSnapshotSchedule(this.CurrentAppManager, this.CurrentFeature.Key))
                {
                    // Snapshot schedules are edited through the embedded control, which also
                    // builds the replacement schedule from the old one.
                    update.Schedule.Name = this.ActionFeatureScheduleDetails.ScheduleName;
                    update.Schedule.Description = this.ActionFeatureScheduleDetails.ScheduleDescription;
                    if (this.ActionFeatureScheduleDetails.Destination.IsNullOrEmpty())
                        update.DestinationAddress = "<none selected>";
                    else update.DestinationAddress = this.ActionFeatureScheduleDetails.Destination;
                    update.Schedule = this.ActionFeatureScheduleDetails.UpdateSchedule(update.Schedule);
                }
                else
                {
                    //regular load up ...
                    update.Schedule.Name = this.DxTextScheduleName.Text;
                    update.Schedule.Description = this.DxTextScheduleDescription.Text;
                    update.DestinationAddress = this.DxTextScheduleDestination.Text;
                    // The destination type follows the email radio; anything else is saved as a
                    // document library.
                    if (this.DxRadioEmail.Checked)
                        update.DestinationType = FeatureScheduleDestinationType.Email;
                    else update.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
                    // Name and description were set on the old schedule just above, and
                    // UpdateScheduleProperties copies them onto the new object it returns.
                    update.Schedule = this.UpdateScheduleProperties(update.Schedule);
                }
                // Saved before the grid is rebound, so the list reflects the edit.
                Process.SaveFeatureSchedule(update);

                //update the grid ...
                this.LoadScheduleData();

                //update the panel ...
                this.PanelSchedules.Visible = true;
                // The view state id stays set, so the history grid keeps being rebound for this
                // schedule on later requests.
                this.PanelDetails.Visible = false;
            }
            else if (e.Item.Name.Equals("SchedulesBack"))
            {
                // Back clears only the report fields and the history grid; the stored id and the
                // embedded control keep their values.
                this.DxTextScheduleOwner.Text = "";
                this.DxTextScheduleFeature.Text = "";
                this.DxTextScheduleName.Text = "";
                this.DxTextScheduleDescription.Text = "";
                this.DxTextScheduleDestination.Text = "";
                // Binding to null empties the history grid now, but the next request rebinds it
                // from the id still in view state.
                this.ASPxGridViewHistory.DataSource = null;
                this.ASPxGridViewHistory.DataBind();

                this.PanelSchedules.Visible = true;
                this.PanelDetails.Visible = false;
            }
        }

        #region The Lengthy Radio Scheduling Events ...

        /* Defines whether the schedule is recurring */
        protected void DxCheckRecurring_CheckedChanged(object sender, EventArgs e)
        {
            // Turning recurrence on always resets the choice to daily, with only the daily panel
            // shown. Turning it off hides the whole recurring panel and leaves the radios as they
            // were.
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

        /* Defines whether the schedule is daily */
        protected void DxRadioDaily_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler acts only when its own radio becomes checked, so the change
            // events of radios being unchecked leave the panels alone.
            if (this.DxRadioDaily.Checked)
            {
                this.DxPanelDaily.Visible = true;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = false;
            }
        }

        /* Defines whether the schedule is weekly */
        protected void DxRadioWeekly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DxRadioWeekly.Checked)
            {
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = true;
                this.DxPanelMonthly.Visible = false;
            }
        }

        /* Defines whether the schedule is monthly */
        protected void DxRadioMonthly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DxRadioMonthly.Checked)
            {
                this.DxPanelDaily.Visible = false;
                this.DxPanelWeekly.Visible = false;
                this.DxPanelMonthly.Visible = true;
            }
        }

        #endregion The Lengthy Radio Scheduling Events ...

        #endregion Control Events...

        #region Controls...

        /// <summary>
        /// Protected fields matched by ASP.NET to the controls with the same IDs in the page
        /// markup; the handlers above read and set them directly.
        /// </summary>
        protected ASPxMenu ASPxMenuSchedules;
        protected ASPxGridView DxGridViewSchedules;
        protected GridViewCommandColumnCustomButton ButtonViewDetails;
        protected ASPxMenu DxMenuDetails;
        protected ASPxLabel DxLabelScheduleOwner;
        protected ASPxLabel DxTextScheduleOwner;
        protected ASPxLabel DxLabelScheduleFeature;
        protected ASPxLabel DxTextScheduleFeature;
        protected ASPxLabel DxLabelScheduleName;
        protected ASPxTextBox DxTextScheduleName;
        protected ASPxLabel DxLabelScheduleDescription;
        protected ASPxTextBox DxTextScheduleDescription;
        protected ASPxLabel DxLabelScheduleDestination;
        protected ASPxRadioButton DxRadioEmail;
        protected ASPxRadioButton DxRadioDocLib;
        protected ASPxLabel DxLabelScheduleDestinationTitle;
        protected ASPxTextBox DxTextScheduleDestination;
        protected ASPxLabel DxLabelScheduleType;
        protected ASPxLabel DxLabelStart;
        /// <summary>
        /// The date pickers and time lists are shared by the details callback, which fills them,
        /// and UpdateScheduleProperties, which reads them.
        /// </summary>
        protected ASPxDateEdit DxDateStart;
        protected ASPxComboBox DxListHourStart;
        protected ASPxComboBox DxListMinuteStart;
        protected ASPxComboBox DxListMarkerStart;
        protected ASPxCheckBox DxCheckRecurring;
        protected ASPxPanel DxPanelRecurring;
        protected ASPxRadioButton DxRadioDaily;
        protected ASPxRadioButton DxRadioWeekly;
        protected ASPxRadioButton DxRadioMonthly;
        protected ASPxPanel DxPanelDaily;
        protected ASPxLabel DxLabelDaily1;
        protected ASPxSpinEdit DxTextDailyDayInterval;
        protected ASPxLabel DxLabelDaily2;
        protected ASPxPanel DxPanelWeekly;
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
        protected ASPxPanel DxPanelMonthly;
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
        protected ASPxPanel DxPanelEnd;
        protected ASPxLabel DxLabelEnd;
        protected ASPxDateEdit DxDateEnd;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ReportFeatureScheduleDetailsDiv;
        /// <summary>
        /// Holds the opened schedule's id between the details callback and the save.
        /// </summary>
        protected System.Web.UI.WebControls.Literal TextScheduleID;
        protected ASPxGridView ASPxGridViewHistory;
        protected System.Web.UI.WebControls.Panel PanelSchedules;
        protected System.Web.UI.WebControls.Panel PanelDetails;
        protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlSchedule;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ActionFeatureScheduleDetailsDiv;
        /// <summary>
        /// Editor for permissions snapshot schedules, shown instead of the report fields.
        /// </summary>
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlActionFeatureSchedule ActionFeatureScheduleDetails;

        #endregion Controls...
    }
}
