namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class StorageReports
    {
        protected global::System.Web.UI.WebControls.Panel PanelError;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelError;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorResolution;
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
        protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
        protected global::System.Web.UI.WebControls.Panel PanelInput;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportType;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListReportTypes;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocState;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStatePublished;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStatePublished;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateDrafts;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateDrafts;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateVersions;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateVersions;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateDeleted;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateDeleted;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMinSize;
        protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextMinSize;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListSizeType;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTypeError;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSitesError;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
        protected global::System.Web.UI.WebControls.Panel PanelReport;
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResults;
    }
}
