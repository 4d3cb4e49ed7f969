namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class ActivityReports
    {
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserSearch;

        protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControl1;

        protected global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserSearch;

        protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent1;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchFilter;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchFilter;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearch;

        protected global::DevExpress.Web.ASPxEditors.ASPxListBox DxListBoxSearchResults;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchError;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSelectedUserName;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearchClose;

        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;

        protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;

        protected global::System.Web.UI.WebControls.Panel PanelInput;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTypeDescr;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportType;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListReportTypes;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateRange;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateRangeBetween;

        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateStart;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateRangeAnd;

        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateEnd;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserName;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserName;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearchPopup;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelControlsOneError;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;

        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelControlsTwoError;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;

        protected global::System.Web.UI.WebControls.Panel PanelReport;

        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResults;
    }
}
