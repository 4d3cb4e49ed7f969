namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class Profile
	{
		protected global::System.Web.UI.WebControls.Panel PanelInput;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLoginName;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLoginName;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelControlsOneError;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDisplayName;
		protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDisplayName;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelControlsTwoError;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultTreeExpandLevel;
		protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultTreeExpandLevel;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultGridRowsPrePage;
		protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultGridRowsPrePage;
		protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonSave;
		protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
	}
}
