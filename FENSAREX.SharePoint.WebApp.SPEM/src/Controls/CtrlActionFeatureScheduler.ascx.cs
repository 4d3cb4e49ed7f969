/*
 * Lets a user manage schedules for one feature. A grid lists that user's schedules, and a new
 * schedule is built from the embedded CtrlSchedulePicker together with this control's name and
 * description boxes. LoadSchedules needs CurrentUser and CurrentUserFeature. BaseControl.OnInit
 * fills these from the host page, but CurrentUserFeature is set only when that page is a
 * FeatureBasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using DevExpress.Web.ASPxGridView;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlActionFeatureScheduler : BaseControl
    {
        #region Properties

        public string DestinationLibrary
        {
            get { return this.DxLabelDestinationLibrary.Text; }
            set { this.DxLabelDestinationLibrary.Text = value; }
        }

        public string Destination
        {
            get { return this.DxTextScheduleDestination.Text; }
            set { this.DxTextScheduleDestination.Text = value; }
        }

        public string FeatureTitle
        {
            get { return this.DxTextScheduleFeature.Text; }
            set { this.DxTextScheduleFeature.Text = value; }
        }

        public string HeaderText
        {
            get { return this.DxLabelHeaderText.Text; }
            // The setter adds a suffix, so setting "Audit" displays "Audit - Scheduler". The
            // getter returns that suffixed text, not the value that was set.
            set { this.DxLabelHeaderText.Text = String.Format("{0} - Scheduler", value); }
        }

        public string OwnerLogin
        {
            get { return this.DxTextScheduleOwner.Text; }
            set { this.DxTextScheduleOwner.Text = value; }
        }

        public String ScheduleName
        {
            get { return this.DxTextScheduleName.Text; }
            set { this.DxTextScheduleName.Text = value; }
        }

        public String ScheduleDescription
        {
            get { return this.DxTextScheduleDescription.Text; }
            set { this.DxTextScheduleDescription.Text = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlActionFeatureScheduler"/> class.
        /// </summary>
        public CtrlActionFeatureScheduler()
            : base()
        {
        }

        /// <summary>
        /// Control load
        /// </summary>
        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// Loads the schedules.
        /// </summary>
        public void LoadSchedules()
        {
            // Queries by the current user's login and the current feature's ID, then binds the
            // grid again on every call.
            var schedules = Process.GetFeatureSchedulesByOwnerAndFeature(CurrentUser.Login, CurrentUserFeature.FeatureID);
            this.DxGridViewSchedules.DataSource = schedules;
            this.DxGridViewSchedules.DataBind();
        }

        public ScheduleBase GetSchedule()
        {
            // The picker supplies the timing. Name and Description are then overwritten with the
            // text from this control's own boxes.
            var schedule = this.CtrlSchedulePickerMain.GetSchedule();
            schedule.Name = this.DxTextScheduleName.Text;
            schedule.Description = this.DxTextScheduleDescription.Text;
            return schedule;
        }

        #endregion Methods

        #region EventHandlers

        protected void DxGridViewSchedules_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
        {
            // Reloading after each grid callback keeps the grid bound to freshly queried
            // schedules.
            LoadSchedules();
        }

        #endregion EventHandlers
    }
}
