namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SiteSearch
    {
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
        protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
        protected global::System.Web.UI.WebControls.Panel PanelError;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelError;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
        protected global::System.Web.UI.WebControls.Panel PanelInput;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSiteTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSiteUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreated;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedBetween;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedAnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedEnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteSearchPropertiesError;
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
