/*
 * Shows an access-denied page: on first load, if the request carries a Login value, the error
 * label is replaced with a message naming that user and the application.
 */
using System.Web;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public class FeatureError : ErrorBasePage
    {
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelMessage;
        protected DevExpress.Web.ASPxPanel.PanelContent PanelContent1;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorMessage;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelFooter;
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxHyperLinkSupport;

        public override string FeatureKey
        {
            get { return "FeatureError"; }
        }

        public override void BasePageLoad()
        {
            if (IsPostBack) return;

            var login = Page.Request.Params["Login"];
            if (login != null)
            {
                // Only the login is HTML-encoded, so the format's own <b> tags render as bold
                // while any markup in the login shows as literal text; without a Login value the
                // label keeps the text given in the markup.
                DxLabelErrorMessage.Text = string.Format("User <b>{0}</b> does not have access to this feature in " + StaticStrings.ApplicationName + ". Please contact your administrator for further details.", HttpUtility.HtmlEncode(login));
            }
        }
    }
}
