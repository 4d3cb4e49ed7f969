/*
 * Gives every admin page a shared setup and access check. The constructor resolves the login name,
 * builds the application and security managers, sets the page title and looks the user up, sending
 * unknown users to a no-access page and any setup failure to an error page. Page_Load then fetches
 * or creates the page's AdminData session record and runs the derived page's BasePageLoad only for
 * users flagged as admin. Session records are keyed by the user's login and the page's ToString()
 * value, so each page keeps its own stored state per user.
 */
using System;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    /// <summary>
    /// Admin class that all master pages should derive from
    /// </summary>
    public abstract class AdminBasePage : BasePage
    {
        protected internal AdminData SessionDataObject { get; set; }

        protected internal AdminBasePage()
            : base()
        {
            #region Setup

            // Stays empty if the user name can't be read, in which case the user lookup below is
            // given an empty login.
            string loginName = string.Empty;
            try
            {
                // In export-only mode the export account name is used instead of the request
                // identity.
                loginName = (ExportOnly ? ExportUserName : this.Page.User.Identity.Name);
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Getting Current User: {0}", ex.Message));
            }

            try
            {
                CurrentAppManager = new ApplicationManager(loginName, this.Context);
                CurrentSecurityManager = new SecurityManager(CurrentAppManager.XmlADConfigDocument);

                this.Page.Title = Common.GetPageTitle(PageTitle);

                // A null result means the login is not a valid user and leads to the no-access
                // redirect.
                CurrentUser = CurrentAppManager.SPEMDatabaseManager.GetValidUser(loginName, false);
                if (CurrentUser != null)
                {
                    // The database manager is only initialised once the user has been found.
                    CurrentAppManager.InitDatabaseManager(true, null);
                }
                else
                {
                    System.Web.HttpContext.Current.Response.Redirect(String.Format("~/NoAccess.aspx?Login={0}", this.Page.User.Identity.Name), true);
                }
            }
            catch (Exception ex)
            {
                // Any setup failure redirects to the error page with the message URL-encoded; if
                // that redirect itself throws, the exception is swallowed and construction still
                // completes.
                try
                {
                    System.Web.HttpContext.Current.Response.Redirect(String.Format("~/Error.aspx?ErrorMessage={0}", Microsoft.SharePoint.Utilities.SPEncode.UrlEncode(ex.Message)));
                }
                catch
                {
                }
            }
            #endregion
        }


        //-----------------------------------------------------------------------------------------
        // Process functions
        //-----------------------------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loaded before the admin check, so SessionDataObject is set before any derived
            // BasePageLoad runs.
            SessionDataObject = GetSessionData();
         
            if (CurrentUser.Admin)
            {
                BasePageLoad();
            }
            else
            {
                Response.Redirect(String.Format("~/Admin/NoAccess.aspx?Login={0}", this.Page.User.Identity.Name), true);
            }
        }

        private AdminData GetSessionData()
        {
            AdminData adminSession = null;
            try
            {
                // The stored object is cast with "as", so a record of another type comes back null
                // and is replaced with a fresh AdminData.
                adminSession = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString()) as AdminData;
                if (adminSession == null)
                {
                    adminSession = new AdminData();
                    CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), adminSession);
                }
            }
            catch
            {
                //This will catch any error due to a version update and remove the session that causes the problem
                adminSession = new AdminData();
                // This write is not inside a try, so an error from UpdateSession here propagates
                // to Page_Load.
                CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), adminSession);
            }
                
            return adminSession;

        }


        /// <summary>
        /// In some scenarios, such as Cancel or Done buttons, we may only need to
        /// go back to the default page.  This will do just that
        /// </summary>
        protected void RedirectToSite()
        {
            this.Page.Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// Returns -1 only when Convert.ToInt32 throws; a missing key gives null, which
        /// Convert.ToInt32 turns into 0, not -1.
        /// </summary>
        public int GetViewStateIntValue(string key)
        {
            try
            {
                return Convert.ToInt32(ViewState[key]);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Overwrites the same per-user, per-page record that GetSessionData reads.
        /// </summary>
        public void SaveSessionState(object sessionObject)
        {
            CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), sessionObject);
        }
    }
}
