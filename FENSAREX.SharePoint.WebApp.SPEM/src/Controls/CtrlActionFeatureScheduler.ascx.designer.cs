namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlActionFeatureScheduler
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelHeaderText;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxHelpButton;
        protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlSchedule;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDestinationLibraryTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDestinationLibrary;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDestination;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDestinationTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextScheduleDestination;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleType;
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlSchedulePicker CtrlSchedulePickerMain;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSchedules;
    }
}
