namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage
{
    public partial class CtrlLandingPageCategoryLinkBlock
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CategoryLinkBlock;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxCategoryIconButton;

        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxCategoryTitleHyperLink;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FeatureHyperLinks;
    }
}
