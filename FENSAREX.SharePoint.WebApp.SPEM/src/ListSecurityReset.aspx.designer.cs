namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class ListSecurityReset
    {
        protected global::System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubName;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;
        protected global::System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep2;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next;
        protected global::System.Web.UI.WebControls.Panel PanelStep3Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep3;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Run;
        protected global::System.Web.UI.WebControls.Panel PanelStep4Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep4;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4New;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Exit;
    }
}
