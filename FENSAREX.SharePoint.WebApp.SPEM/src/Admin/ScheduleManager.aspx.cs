/*
 * Admin page for feature schedules: a grid lists every schedule, a menu enables, disables or
 * deletes the selected rows, and a per-row button opens a details panel showing that schedule's
 * fields and run history. The id of the opened schedule is kept in view state so the history grid
 * can be rebound on later requests, because both grids are rebound in BasePageLoad on every
 * request. Two panels swap visibility between the list view and the detail view.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxScheduler;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using DevExpress.Web.ASPxMenu;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class ScheduleManager : AdminBasePage
    {

        /// <summary>
        /// View state key for the schedule whose details are open; LoadScheduleHistoryData binds
        /// nothing until it is set.
        /// </summary>
        private string VS_SCHEDULE_ID = "VS_SCHEDULE_ID";

        public override string FeatureKey
        {
            get
            {
                return "ScheduleManager";
            }
        }

        //-----------------------------------------------------------------------------------------
        // Process functions
        //-----------------------------------------------------------------------------------------
        public override void BasePageLoad()
        {
            // Panel visibility is only set on the first load; later requests keep whatever the
            // callbacks last chose.
            if (!IsPostBack)
            {
                PanelSchedules.Visible = true;
                PanelDetails.Visible = false;
            }

            // Both grids are rebound on every request, postbacks included, not only the first.
            LoadScheduleData();
            LoadScheduleHistoryData();
        }

        private void LoadScheduleData()
        {
            List<ExtendedFeatureSchedule> schedules = Process.GetAllFeatureSchedules();
            // Page size follows the current user's rows-per-page setting.
            DxGridViewSchedules.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSchedules.DataSource = schedules;
            DxGridViewSchedules.DataBind();
            DxGridViewSchedules.SettingsText.Title = string.Format("All Schedules ({0})", schedules.Count.ToString("N0"));
        }

        private void LoadScheduleHistoryData()
        {
            object oScheduleId = this.ViewState[VS_SCHEDULE_ID];
            // The history grid stays unbound until a details button has stored a schedule id.
            if( oScheduleId != null )
            {
                int scheduleId = Convert.ToInt32(oScheduleId);
                List<ExtendedScheduleHistory> history = Process.GetScheduleHistoryForSchedule(scheduleId);
                ASPxGridViewHistory.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
                ASPxGridViewHistory.DataSource = history;
                ASPxGridViewHistory.DataBind();
                ASPxGridViewHistory.SettingsText.Title = string.Format("Schedule History ({0})", history.Count.ToString("N0"));
            }
        }

        protected void ASPxMenuSchedules_ItemClick(object source, MenuItemEventArgs e)
        {
            // Each branch applies its action to every selected row; an unrecognised item name
            // changes nothing but still refreshes the grid below.
            if (e.Item.Name.Equals("SchedulesEnable"))
            {
                // Enable the schedule
                List<object> selectedFarmIds = DxGridViewSchedules.GetSelectedFieldValues("FeatureScheduleId");
                foreach (object selectedId in selectedFarmIds)
                {
                    int scheduleId = Convert.ToInt32(selectedId);
                    // Each schedule is loaded fresh and saved with only Enabled changed, one round
                    // trip per selected row.
                    ExtendedFeatureSchedule schedule = Process.GetFeatureSchedule(scheduleId);
                    schedule.Schedule.Enabled = true;
                    Process.SaveFeatureSchedule(schedule); 
                }
            }
            else if (e.Item.Name.Equals("SchedulesDisable"))
            {
                // Disbale the schedule
                List<object> selectedFarmIds = DxGridViewSchedules.GetSelectedFieldValues("FeatureScheduleId");
                foreach (object selectedId in selectedFarmIds)
                {
                    int scheduleId = Convert.ToInt32(selectedId);
                    ExtendedFeatureSchedule schedule = Process.GetFeatureSchedule(scheduleId);
                    schedule.Schedule.Enabled = false;
                    Process.SaveFeatureSchedule(schedule);
                }
            }
            else if (e.Item.Name.Equals("SchedulesDelete"))
            {
                // Delete the schedule
                List<object> selectedFarmIds = DxGridViewSchedules.GetSelectedFieldValues("FeatureScheduleId");
                foreach (object selectedId in selectedFarmIds)
                {
                    int scheduleId = Convert.ToInt32(selectedId);
                    // Deletes by id, without loading the schedule first.
                    Process.DeleteFeatureSchedule(scheduleId);
                }
            }
            
            // Rebinding shows the changed state, and clearing the selection keeps the next action
            // from reusing the old rows.
            LoadScheduleData();
            DxGridViewSchedules.Selection.UnselectAll();
        }

        protected void DxGridViewSchedules_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            if (e.ButtonID.Equals("ButtonViewDetails"))
            {
                // With a single field name, GetRowValues returns that field's value, which is
                // converted to the schedule id.
                int scheduleId = Convert.ToInt32(DxGridViewSchedules.GetRowValues(e.VisibleIndex, new string[]{"FeatureScheduleId"}));
                // StateBag.Add replaces any id already stored, so opening another schedule
                // overwrites the previous one.
                this.ViewState.Add(VS_SCHEDULE_ID, scheduleId);
                ExtendedFeatureSchedule schedule = Process.GetFeatureSchedule(scheduleId);
                DxTextScheduleOwner.Text = string.Format("{0} ({1})", schedule.OwnerDisplayName, schedule.Owner);
                DxTextScheduleFeature.Text = schedule.FeatureTitle;
                DxTextScheduleName.Text = schedule.Schedule.Name;
                DxTextScheduleDescription.Text = schedule.Schedule.Description;

                // Rebound here because BasePageLoad ran earlier in this request, before the id was
                // stored.
                LoadScheduleHistoryData();

                PanelSchedules.Visible = false;
                PanelDetails.Visible = true;
            }
        }

        protected void DxMenuDetails_ItemClick(object source, MenuItemEventArgs e)
        {
            // Clears the detail labels and the history grid and shows the list again; the stored
            // schedule id stays in view state, so later requests still rebind its history.
            if (e.Item.Name.Equals("SchedulesBack" ))
            {
                DxTextScheduleOwner.Text = "";
                DxTextScheduleFeature.Text  = "";
                DxTextScheduleName.Text = "";
                DxTextScheduleDescription.Text = "";
                ASPxGridViewHistory.DataSource = null;
                ASPxGridViewHistory.DataBind();
                PanelSchedules.Visible = true;
                PanelDetails.Visible = false;
            }
        }
    }
}
