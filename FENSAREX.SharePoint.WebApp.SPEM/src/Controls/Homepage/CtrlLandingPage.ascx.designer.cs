namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage
{
    public partial class CtrlLandingPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HomePageTitle;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl QuickLinks;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CategoryLinkBlocks;
    }
}
