namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class PermSearch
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
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleName;
		protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextRoleName;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleNameError;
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
