namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Page: NoAccess
    /// 
    /// Tells a user that he or she has no access to the application.
    /// </summary>
    public partial class NoAccess : ErrorBasePage
    {
        /// <summary>
        /// The feature key that should be loaded into the current session
        /// </summary>
        public override string FeatureKey { get { return "NoAccess"; } }

        #region Methods - Page Event Handlers

        /// <summary>
        /// Initializes the page
        /// </summary>
        public override void BasePageLoad()
        {
            if (!IsPostBack)
            {
                string login = Page.Request.Params["Login"];
                if (login != null)
                {
                    // The login comes from the request, so it is HTML-encoded before going inside
                    // the bold markup; the label would otherwise render any markup the caller put
                    // in it.
                    DxLabelErrorMessage.Text = string.Format("User <b>{0}</b> does not have access to " + Core.SPEM.StaticStrings.ApplicationName + ". Please contact your administrator for further details.", System.Web.HttpUtility.HtmlEncode(login));
                }
            }
        }

        #endregion
    }
}
