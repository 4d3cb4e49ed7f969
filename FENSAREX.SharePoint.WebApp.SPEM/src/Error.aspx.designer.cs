namespace FENSAREX.SharePoint.WebApp.SPEM
{
	public partial class Error
	{
		protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelMessage;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorTitle;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
		protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelFooter;
		protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxHyperLinkSupport;
	}
}
