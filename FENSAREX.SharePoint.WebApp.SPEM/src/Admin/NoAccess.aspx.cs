/*
 * Error page that shows the login name passed in the request's Login parameter.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
  public partial class NoAccess : ErrorBasePage
  {
    public override string FeatureKey
    {
      get
      {
        return "AdminNoAccess";
      }
    }

    public override void BasePageLoad()
    {
      if (!IsPostBack)
      {
        string strLogin = Page.Request.Params["Login"];
        if (strLogin != null)
        {
          // The value comes straight from the request, so it is HTML-encoded; with no parameter
          // the label is left unchanged.
          LabelLogin.Text = HttpUtility.HtmlEncode(strLogin);
        }

      }
    }
  }
}
