namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Default
    {
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage HomeLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage ManageUsersLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage ManagePermissionsLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage ReportsLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage SearchSharePointLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage MyOptionsLandingPage;

        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage AdminLandingPage;
    }
}
