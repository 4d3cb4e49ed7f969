namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class DocSearch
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
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocName;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDocName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocState;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStatePublished;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStatePublished;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateDrafts;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateDrafts;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateVersions;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateVersions;
        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageStateDeleted;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckStateDeleted;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocType;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDocTypes;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreated;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedBetween;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateCreatedAnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateCreatedEnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModified;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModifiedBetween;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateModifiedStart;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDateModifiedAnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit DxDateModifiedEnd;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocSearchPropertiesError;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocSiteCollectionsError;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
        protected global::System.Web.UI.WebControls.Panel PanelReport;
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResults;
    }
}
