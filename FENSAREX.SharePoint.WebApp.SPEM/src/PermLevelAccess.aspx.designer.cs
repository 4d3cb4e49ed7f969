namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class PermLevelAccess
    {
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;

        protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;

        protected global::System.Web.UI.WebControls.Panel PanelInput;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleName;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListRoleName;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleNameError;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSecurityObjects;

        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageSPGroups;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSPGroup;

        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageADUsers;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckADUsers;

        protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageADGroups;

        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckADGroups;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelObjectTypeError;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;

        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSitesError;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;

        protected global::System.Web.UI.WebControls.Panel PanelReport;

        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReportTime;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProcessTime;

        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewResultsSite;
    }
}
