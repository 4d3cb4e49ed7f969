/*
 * Backs a scheduling form for a feature. Public properties read and write the form's labels, text
 * boxes and radio buttons, so callers fill and harvest the form through them. LoadSchedules binds
 * the grid to the schedules stored for the current user and the current feature. The grid's
 * callback handler calls LoadSchedules again because the grid does not keep its data source
 * between requests. GetSchedule takes the timing from the embedded schedule picker and stamps it
 * with the typed name and description.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTabControl;


using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using FENSAREX.SharePoint.WebApp.SPEM.Assets;


namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{

    public class CtrlFeatureScheduler : BaseControl
    {
        // Controls
        protected ASPxLabel DxLabelHeaderText;
        protected ASPxButton DxHelpButton;
        protected ASPxLabel DxLabelSubHeaderText;
        protected ASPxPageControl DxPageControlSchedule;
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
        protected CtrlSchedulePicker CtrlSchedulePickerMain;
        protected ASPxGridView DxGridViewSchedules;

        // Properties
        public string Destination
        {
            get
            {
                return DxTextScheduleDestination.Text;
            }
            set
            {
                DxTextScheduleDestination.Text = value;
            }
        }
        public string FeatureTitle
        {
            get
            {
                return DxTextScheduleFeature.Text;
            }
            set
            {
                DxTextScheduleFeature.Text = value;
            }
        }
        public string HeaderText
        {
            get
            {
                return DxLabelHeaderText.Text;
            }
            // The setter appends " - Scheduler" while the getter returns the label as it stands,
            // so setting "Reports" reads back as "Reports - Scheduler".
            set
            {
                DxLabelHeaderText.Text = String.Format("{0} - Scheduler", value);
            }
        }
        /// <summary>
        /// Each radio button is set on its own here; setting one does not clear the other in this
        /// code.
        /// </summary>
        public bool IsDestinationEmail
        {
            get
            {
                return DxRadioEmail.Checked;
            }
            set
            {
                DxRadioEmail.Checked = value;
            }
        }
        public bool IsDestinationDocLib
        {
            get
            {
                return DxRadioDocLib.Checked;
            }
            set
            {
                DxRadioDocLib.Checked = value;
            }
        }
        public string OwnerLogin
        {
            get
            {
                return DxTextScheduleOwner.Text;
            }
            set
            {
                DxTextScheduleOwner.Text = value;
            }
        }
        public string ScheduleName
        {
            get
            {
                return DxTextScheduleName.Text;
            }
            set
            {
                DxTextScheduleName.Text = value;
            }
        }
        public string ScheduleDescription
        {
            get
            {
                return DxTextScheduleDescription.Text;
            }
            set
            {
                DxTextScheduleDescription.Text = value;
            }
        }


        // Methods
        public override void BaseControlLoad()
        {
        }

        /// <summary>
        /// Filters by the current user's login and the current feature's ID, both supplied by the
        /// base control.
        /// </summary>
        public void LoadSchedules()
        {
            List<ExtendedFeatureSchedule> listSchedules = Process.GetFeatureSchedulesByOwnerAndFeature(CurrentUser.Login, CurrentUserFeature.FeatureID);

            DxGridViewSchedules.DataSource = listSchedules;
            DxGridViewSchedules.DataBind();
        }

        /// <summary>
        /// Name and description are copied from the text boxes onto the schedule object the picker
        /// returns, overwriting any values it had; a null from the picker would throw here.
        /// </summary>
        public ScheduleBase GetSchedule()
        {
            ScheduleBase scheduleBase = CtrlSchedulePickerMain.GetSchedule();

            scheduleBase.Name = DxTextScheduleName.Text;
            scheduleBase.Description = DxTextScheduleDescription.Text;

            return scheduleBase;
        }

        /// <summary>
        /// Rebinds after every grid callback so the grid has its data for the callback's response.
        /// </summary>
        protected void DxGridViewSchedules_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
        {
            LoadSchedules();
        }

    }
}
