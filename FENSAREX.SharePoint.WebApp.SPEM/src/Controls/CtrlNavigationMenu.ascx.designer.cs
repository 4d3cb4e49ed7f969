namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlNavigationMenu
    {
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxNavigationMenu;
    }
}
