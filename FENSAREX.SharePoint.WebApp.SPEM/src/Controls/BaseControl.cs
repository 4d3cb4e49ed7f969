using System;
using System.Security.Principal;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    /// <summary>
    /// Base for user controls that must be hosted on a BasePage; it copies the user, app manager,
    /// title and help URL from that page during Init.
    /// </summary>
    public abstract class BaseControl : UserControl
    {
        #region Properties

        protected internal UserFeature CurrentUserFeature { get; private set; }
        protected internal User CurrentUser { get; private set; }
        protected internal ApplicationManager AppManager { get; private set; }
        /// <summary>
        /// Gets or sets the page title.
        /// </summary>
        /// <value>The page title.</value>
        protected internal string PageTitle { get; set; }
        /// <summary>
        /// Gets or sets the page description.
        /// </summary>
        /// <value>The page description.</value>
        protected internal string PageDescription { get; set; }

        /// <summary>
        /// Gets the help URL.
        /// </summary>
        /// <value>The help URL.</value>
        protected internal String HelpUrl { get; private set; }

        #endregion Properties

        #region Methods

        protected BaseControl()
        {
            this.AppManager = null;
            this.CurrentUser = null;
            this.CurrentUserFeature = null;
        }

        protected override void OnInit(EventArgs e)
        {
            // Any other host page throws, so these controls cannot be placed on a plain ASP.NET
            // page.
            if (this.Page is BasePage)
            {
                var basePage = (BasePage) this.Page;
                this.CurrentUser = basePage.CurrentUser;
                // set the global app manager
                this.AppManager = basePage.CurrentAppManager;
                
                // Set the title and description (This must be defined in the content rendered
                // by the user control at the time OnInit run on this class
                this.PageTitle = basePage.PageTitle;
                this.PageDescription = basePage.PageDescription;

                // set the help url
                this.HelpUrl = basePage.HelpUrl;

                // Attempt to set the current user feature
                var page = this.Page as FeatureBasePage;

                if (page != null)
                {
                    // set the current user feature
                    this.CurrentUserFeature = page.CurrentUserFeature;
                }

                // With this set to false, SharePoint access-denied errors reach the code as
                // exceptions rather than being handled by SharePoint.
                SPSecurity.CatchAccessDeniedException = false;
                // BaseControlLoad runs during Init, not Load, so subclasses cannot depend on view
                // state or posted values being restored yet.
                this.BaseControlLoad();
                // NEVER CALL base.OnLoad() or base.LoadControl()
            }
            else
            {
                throw new Exception("This control must be on a " + StaticStrings.ApplicationName + " page.");
            }
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the session state.
        /// </summary>
        /// <param name="sessionObject">The new object that should be stored for this session.</param>
        public void SaveSessionState(object sessionObject)
        {
            // Session data is keyed by the user login and the page type name, so controls on the
            // same page share one entry and the last save overwrites it.
            this.AppManager.SPEMDatabaseManager.UpdateSession(this.CurrentUser.Login, this.Page.ToString(), sessionObject);
        }

        /// <summary>
        /// Gets the session data.
        /// </summary>
        /// <returns></returns>
        protected internal object GetSessionData()
        {
            // Any failure, including a missing AppManager or CurrentUser, returns null, so null
            // can mean either no data or an error.
            try
            {
                return this.AppManager.SPEMDatabaseManager.GetSessionData(this.CurrentUser.Login, this.Page.ToString());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the data path value.
        /// </summary>
        /// <param name="dataPath">The data path.</param>
        /// <param name="index">Index.</param>
        /// <returns></returns>
        protected string GetDataPathValue(string dataPath, int index)
        {
            // Splits on '~' and returns an empty string when the index is past the end. A negative
            // index still throws, and a null dataPath throws.
            string[] tempString = dataPath.Split('~');

            if (tempString.Length > index)
            {
                return tempString[index];
            }
            return "";
        }

        /// <summary>
        /// Sends to print preview page.
        /// </summary>
        protected void SendToPrintPreview()
        {
            string script = "window.open('/_layouts/spem/PrintPreview.aspx','FrameName');";
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SPEMPrintPreview", script, true);
        }

        public abstract void BaseControlLoad();

        #endregion Methods
    }
}
