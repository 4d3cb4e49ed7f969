namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class UsageReports
	{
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
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocName;
		protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDocName;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDocType;
		protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDocType;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRowCount;
		protected global::DevExpress.Web.ASPxEditors.ASPxSpinEdit DxTextRowCount;
		protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListSortOrder;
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
