namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
  public partial class NoAccess
  {
    protected global::System.Web.UI.WebControls.Label LabelLogin;
  }
}
