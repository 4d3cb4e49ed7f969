/*
 * Base for error-style pages that sets up the application and security managers, the page title
 * and the current user in its constructor. Any failure in that setup is logged. Unless the request
 * is already for error.aspx, it then redirects to ~/Error.aspx with the exception message
 * URL-encoded in the query string. Page_Load then hands control to the subclass's BasePageLoad.
 */
using System;
using System.IO;
using System.Web;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public abstract class ErrorBasePage : BasePage
    {
        protected internal ErrorBasePage()
        {
            // Starts empty so that if the identity lookup throws, setup below still runs with an
            // empty account. Export-only requests use ExportUserName instead of the signed-in
            // identity.
            var inputAccount = string.Empty;
            try
            {
                inputAccount = ExportOnly ? ExportUserName : this.Page.User.Identity.Name;
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Getting Current User: {0}", ex.Message));
            }

            try
            {
                CurrentAppManager = new ApplicationManager(inputAccount, Context);
                CurrentSecurityManager = new Core.SPEM.Security.SecurityManager(CurrentAppManager.XmlADConfigDocument);
                Page.Title = Common.GetPageTitle(PageTitle);

                CurrentUser = CurrentAppManager.SPEMDatabaseManager.GetValidUser(inputAccount, false);

                // Database initialisation runs only for a user that GetValidUser returned.
                // Otherwise CurrentUser stays null and setup goes on without it.
                if (CurrentUser != null) CurrentAppManager.InitDatabaseManager(false, CurrentUserFeature);

                HelpTitle = string.Empty;
                HelpUrl = string.Empty;

            }
            catch (Exception ex)
            {                
                try
                {    
                    // The first entry names the account, which may be empty, and the local path,
                    // with the exception attached.
                    Logger.Instance.Error(
                        string.Format("Unhandled exception encountered by user '{0}' on page '{1}'",
                            inputAccount,
                            HttpContext.Current.Request.Url.LocalPath)
                        , ex);

                    // The file name is compared in lower case, so Error.aspx and ERROR.ASPX both
                    // count as the error page.
                    string sCurrentPage = Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath);
                    if (sCurrentPage != null)
                        if (sCurrentPage.ToLower() == "error.aspx")
                        {
                            //We Could be stuck in a loop here if the error page is not valid we want to present the user with the original
                            //error since we don't have anywhere left to redirect them to.
                            string sErrorMessage = string.Empty;
                            string sErrorId = HttpContext.Current.Request.Params["ErrorID"];
                            string passedError = HttpContext.Current.Request.Params["ErrorMessage"];
                            // A second entry is logged only when the request carried an
                            // ErrorMessage or ErrorID parameter. With neither, sErrorMessage stays
                            // empty.
                            if (!passedError.IsNullOrEmpty())
                            {
                                sErrorMessage = sErrorMessage + "The following error was encountered and passed to the error page: " +
                                     passedError + Environment.NewLine;
                            }
                            if (!sErrorId.IsNullOrEmpty())
                            {
                                sErrorMessage = sErrorMessage + "See " + Common.ApplicationTitle + " error log for details.";
                            }
                            if (!sErrorMessage.IsNullOrEmpty())
                            {
                                Logger.Instance.Error(sErrorMessage);
                            }
                        }
                        else
                        {
                            //If we are not already on the error page redirect to it with the error
                            HttpContext.Current.Response.Redirect(String.Format("~/Error.aspx?ErrorMessage={0}",SPEncode.UrlEncode(ex.Message)));
                        }
                }
                catch
                {
                    //Could not handle the error gracefully just write to the log.
                    ErrorManager.LogError(string.Format("An error occured during error handling: {0}",
                        ex.Message));
                }
            }
        }

        /// <summary>
        /// Subclasses put their first-load logic in BasePageLoad rather than handling Page_Load
        /// themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            BasePageLoad();
        }
    }
}
