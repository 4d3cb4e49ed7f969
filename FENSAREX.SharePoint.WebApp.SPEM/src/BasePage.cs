/*
 * Two abstract page classes do the setup that every feature page needs on each request. The
 * FeatureBasePage constructor picks a login. That is a decrypted export user name when ScheduleId
 * and ExportUserName are both in the request, and otherwise the request identity's name. The
 * constructor then builds the application and security managers, resolves the feature and the
 * user, and redirects on failure. Page_Load checks the license against the farm key and the expiry
 * date before it calls the subclass's BasePageLoad. The feature, user-feature and display values
 * are loaded lazily and cached in fields, and the page owns the application manager and disposes
 * it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Security.Principal;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Subclasses supply FeatureKey, which every lazy feature lookup below uses. They also supply
    /// BasePageLoad, which FeatureBasePage.Page_Load calls only after the license and access checks
    /// pass.
    /// </summary>
    public abstract class BasePage : System.Web.UI.Page
    {
        #region LocalVars
        /// <summary>
        /// Caches for the lazy getters. Null means not loaded yet, so a lookup that yields null is
        /// tried again on the next read.
        /// </summary>
        Feature _currentFeature;
        UserFeature _currentUserFeature;
        string _pageTitle;
        string _pageDescription;
        string _helpUrl;
        string _helpTitle;
        #endregion

        #region BasePageLoadAbstractMethod
        public abstract void BasePageLoad();
        #endregion

        #region FeatureKeyAbstractProperty
        public abstract string FeatureKey
        {
            get;
        }
        #endregion    

        #region PrivateProperties
        protected internal Feature CurrentFeature
        {
            get
            {
                if (_currentFeature == null)
                {
                    // The feature lookup takes its manager from here, so CurrentAppManager must be
                    // set before the first read of CurrentFeature; the FeatureBasePage constructor
                    // assigns it first.
                    Features.AppManager = this.CurrentAppManager;
                    _currentFeature = Features.GetFeature(this.FeatureKey);
                }
                return _currentFeature;
            }
            set
            {
                _currentFeature = value;
            }
        }

        protected internal UserFeature CurrentUserFeature
        {            
            get
            {
                // Reads CurrentUser, so this is only meaningful after the constructor has resolved
                // the user.
                return _currentUserFeature ?? (_currentUserFeature = this.CurrentUser.GetUserFeature(this.FeatureKey));
            }
            set
            {
                _currentUserFeature = value;
            }
        }

        public string PageTitle
        {
            get
            {
                // Falls back to the feature's title. Setting null makes the next read fall back
                // again.
                return _pageTitle ?? (_pageTitle = this.CurrentFeature.Title);
            }
            set
            {
                _pageTitle = value;
            }
        }

        public string PageDescription
        {
            get
            {
                return _pageDescription ?? (_pageDescription = this.CurrentFeature.Description);
            }
            set
            {
                _pageDescription = value;
            }
        }

        public string HelpUrl
        {
            get
            {
                return _helpUrl ?? (_helpUrl = this.CurrentFeature.HelpUrl);
            }
            set
            {
                _helpUrl = value;
            }
        }

        public string HelpTitle
        {
            get
            {
                // Chains through PageTitle, so with nothing set both end at the feature's title.
                return _helpTitle ?? (_helpTitle = this.PageTitle);
            }
            set
            {
                _helpTitle = value;
            }
        }

        /// <summary>
        /// Created in the FeatureBasePage constructor and owned by this page. Dispose releases it
        /// and clears the reference, so a later Dispose skips it.
        /// </summary>
        protected internal ApplicationManager CurrentAppManager { get; set; }
        protected internal SecurityManager CurrentSecurityManager { get; set; }
        protected internal User CurrentUser { get; set; }
        /// <summary>
        /// Set when the request carries both ScheduleId and ExportUserName. Session reads and
        /// writes then key on ExportSessionId instead of the user's login.
        /// </summary>
        protected internal bool ExportOnly { get; set; }
        protected internal string ExportUserName { get; set; }
        #endregion        

        #region Constructor
        protected internal BasePage()
        {
        }
        #endregion

        #region Methods        
        public override void Dispose()
        {            
            if (CurrentAppManager != null)
            {
                this.CurrentAppManager.Dispose();
                this.CurrentAppManager = null;
            }            
            base.Dispose();
        }

        public string GetParameter(string name)
        {
            try
            {
                // Request.Params merges query string, form, cookie and server variables. A missing
                // name yields null, and only an exception during the lookup yields an empty
                // string.
                return Page.Request.Params[name];
            }
            catch
            {
                return "";
            }
        }

        public int GetIntParameter(string name)
        {
            try
            {
                // Convert.ToInt32 turns null into 0, so an absent parameter gives 0, while
                // non-numeric or out-of-range text gives -1. For example "12" gives 12 and "abc"
                // gives -1.
                return Convert.ToInt32(GetParameter(name));
            }
            catch
            {
                return -1;
            }
        }

        public Guid GetGuidParameter(string name)
        {
            try
            {
                // The Guid constructor throws on null or malformed text, so both cases give
                // Guid.Empty.
                return new Guid(GetParameter(name));
            }
            catch
            {
                return Guid.Empty;
            }
        }

        public bool GetBoolParameter(string name)
        {
            bool result;
            // TryParse leaves result false when parsing fails. Only text reading true, in any
            // letter case, gives true; an absent or other value reads as false.
            bool.TryParse(GetParameter(name), out result);
            return result;
        }

        protected override void OnError(EventArgs e)
        {
            // Logs the last server error and redirects to the URL the logger picks, with
            // ~/Error.aspx as the default. Passing true ends the response, so nothing after the
            // redirect runs.
            string redirectUrl = Common.LogExceptionAndDetermineRedirectUrl(Server.GetLastError(), Request.Url.LocalPath, this.PageTitle, CurrentUser, CurrentAppManager, "~/Error.aspx");
            Response.Redirect(redirectUrl, true);
        }
        #endregion
    }

    public abstract class FeatureBasePage : BasePage
    {
        #region ExportProperties
        protected internal int ExportScheduleId { get; set; }
        protected internal int ExportSessionId { get; set; }
        protected internal ReportExportFormat ExportFormat { get; set; }

        #region TreeProperties
        /// <summary>
        /// These flags are handed to the tree-building calls in
        /// DxTreeViewVirtualModeCreateChildren. The first covers farm, web application and
        /// managed-path levels. The second covers site, web, list and folder levels.
        /// </summary>
        protected internal bool ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths { get; set; }
        protected internal bool ShowTreeCheckBoxesForSitesAndWebs { get; set; }
        protected internal bool ShowTreeExpandForChildSites { get; set; }
        protected internal bool ShowListsAndLibraries { get; set; }
        protected internal bool ShowFoldersAndItems { get; set; }
        #endregion        
        #endregion
        #region Constructor
        /// <summary>
        /// Chains to the parameterless constructor, so user and manager setup is done before the
        /// tree flags are set. Lists and folders stay hidden unless a subclass turns them on
        /// afterwards.
        /// </summary>
        protected internal FeatureBasePage(bool showTreeCheckBoxesForFarmsWebAppsAndManagedPaths, bool showTreeCheckBoxesForSitesAndWebs, bool showTreeExpandForChildSites)
            : this()
        {
            this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths = showTreeCheckBoxesForFarmsWebAppsAndManagedPaths;
            this.ShowTreeCheckBoxesForSitesAndWebs = showTreeCheckBoxesForSitesAndWebs;
            this.ShowTreeExpandForChildSites = showTreeExpandForChildSites;

            this.ShowListsAndLibraries = false;
            this.ShowFoldersAndItems = false;
        }

        protected internal FeatureBasePage()
            : base()
        {
            // Stays empty if reading the identity fails, and the setup below then runs with an
            // empty login.
            string login = string.Empty;

            try
            {
                string strExportUserName = System.Web.HttpContext.Current.Request.Params["ExportUserName"];
                // Export requests are recognised by both parameters being present; the user name
                // arrives encrypted.
                if (System.Web.HttpContext.Current.Request.Params["ScheduleId"] != null && strExportUserName != null)
                {
                    this.ExportOnly = true;
                    this.ExportUserName = CryptoUtils.Decrypt(strExportUserName);
                }
                login = this.ExportOnly ? this.ExportUserName : Page.User.Identity.Name;
            }
            catch (Exception ex)
            {
                // A failure here is only logged and does not stop construction.
                ErrorManager.LogError(string.Format("Error Getting Current User: {0}", ex.Message));                
            }

            string currentUserLogin = login;

            try
            {
                // The application manager must exist before CurrentFeature is first read below,
                // because the feature lookup takes it from CurrentAppManager.
                CurrentAppManager = new ApplicationManager(currentUserLogin, this.Context);
                CurrentSecurityManager = new SecurityManager(CurrentAppManager.XmlADConfigDocument);

                if (CurrentFeature != null)
                {
                    // Reading PageTitle here also fills its cache from the feature when no title
                    // was set.
                    this.Page.Title = Common.GetPageTitle(this.PageTitle);
                    // A null result means the login is not a valid user, and the request goes to
                    // NoAccess.aspx.
                    CurrentUser = CurrentAppManager.SPEMDatabaseManager.GetValidUser(currentUserLogin, false);

                    if (CurrentUser != null)
                    {
                        // This first reads CurrentUserFeature, so the user's feature record is
                        // loaded and cached here and the database manager is set up with it.
                        CurrentAppManager.InitDatabaseManager(false, CurrentUserFeature);
                    }
                    else
                    {
                        System.Web.HttpContext.Current.Response.Redirect(string.Format("~/NoAccess.aspx?Login={0}", Page.User.Identity.Name), true);
                    }
                }
                else
                {
                    // A null feature for FeatureKey is reported with a localized "not available"
                    // message, URL-encoded for the query string.
                    System.Web.HttpContext.Current.Response.Redirect(string.Format("~/Error.aspx?ErrorMessage={0}", Microsoft.SharePoint.Utilities.SPEncode.UrlEncode(WebApp.SPEM.Assets.Resources.Error.FeatureIsNotAvailableErrorMessage)));
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Any setup failure sends the user to the error page with the exception
                    // message. An exception from that redirect is swallowed, so construction still
                    // completes.
                    System.Web.HttpContext.Current.Response.Redirect(string.Format("~/Error.aspx?ErrorMessage={0}", Microsoft.SharePoint.Utilities.SPEncode.UrlEncode(ex.Message)));
                }
                catch { /* eat it */ }
            }                       
        }
        #endregion

        #region Methods
        public void ClearSessionState()
        {
            // Overwrites this page's stored session with a new default SessionData. It goes
            // through SaveSessionState and uses the same key choice.
            WebApp.SPEM.Session.SessionData defaultSessionData = new WebApp.SPEM.Session.SessionData();
            this.SaveSessionState(defaultSessionData);
        }

        protected internal object GetSessionState()
        {
            if (this.ExportOnly)
            {
                // Session data is stored per page, keyed by the page object's string form plus
                // either the export schedule's session id or, below, the user's login.
                return this.CurrentAppManager.SPEMDatabaseManager.GetSessionData(this.ExportSessionId, Page.ToString());
            }
            else
            {
                return this.CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, Page.ToString());
            }            
        }        

        protected void Page_Load(object sender, EventArgs e)
        {
            // The export parameters are parsed again here, because the schedule id and format are
            // only needed at load time.
            string strScheduleId = Request.Params["ScheduleId"];
            string strExportUserName = Request.Params["ExportUserName"];

            if (strScheduleId != null && strExportUserName != null)
            {
                this.ExportOnly = true;

                int scheduleId;
                string decryptedScheduleId = CryptoUtils.Decrypt(strScheduleId);
                // The schedule id must decrypt to an integer. Otherwise the ArgumentException
                // reaches OnError and is logged and redirected there.
                if (int.TryParse(decryptedScheduleId, out scheduleId) == false)
                {
                    throw new ArgumentException("Invalid scheduleId specified.", "schedule");
                }
                this.ExportScheduleId = scheduleId;
                this.ExportUserName = CryptoUtils.Decrypt(strExportUserName);

                // The schedule supplies the session id used for session storage in export mode and
                // the report format.
                ExtendedFeatureSchedule schedule = Process.GetFeatureSchedule(this.ExportScheduleId);
                this.ExportSessionId = schedule.ReportSessionId;
                this.ExportFormat = schedule.ReportFormat;
            }

            // The checks run in order. A missing license key goes to the license manager. A key
            // that differs from the farm key goes to Invalid.aspx. An expiry not later than now
            // goes to Expired.aspx. Only after these does the feature access check run.
            if (string.IsNullOrEmpty(this.CurrentAppManager.LicenseKey))
            {
                Response.Redirect("~/Admin/LicenseManager.aspx", true);                
            }
            else
            {
                if (this.CurrentAppManager.LicenseKey.Equals(this.CurrentAppManager.FarmKey))
                {
                    if (this.CurrentAppManager.LicenseProdExpDate > DateTime.Now)
                    {
                        // Only reporting and management features require a user-feature record,
                        // matched by the enum name such as "Reporting"; other feature types skip
                        // this check.
                        if (this.CurrentFeature.FeatureType == FeatureType.Reporting.ToString() || this.CurrentFeature.FeatureType == FeatureType.Management.ToString())
                        {
                            if (this.CurrentUserFeature == null)
                            {
                                Response.Redirect(string.Format("~/FeatureError.aspx?Login={0}", Page.User.Identity.Name), true);
                                return;
                            }
                        }

                        // SharePoint access-denied exceptions raised in BasePageLoad then
                        // propagate as ordinary exceptions to OnError, instead of being turned
                        // into SharePoint's own access-denied handling.
                        SPSecurity.CatchAccessDeniedException = false;
                        this.BasePageLoad();
                    }
                    else
                    {
                        Response.Redirect(string.Format("~/Expired.aspx?ExpDate={0}", this.CurrentAppManager.LicenseProdExpDate.ToLongDateString()), true);
                    }
                }
                else
                {
                    Response.Redirect(string.Format("~/Invalid.aspx?FarmKey={0}&LicenseKey={1}", this.CurrentAppManager.FarmKey, this.CurrentAppManager.LicenseKey), true);
                }
            }
        }

        public void RedirectToUrl(string url)
        {
            // Ends the response, so code after a call to this method does not run in this request.
            Response.Redirect(url, true);
        }

        public void SaveSessionState(object sessionObject)
        {
            if (this.ExportOnly)
            {
                // Uses the same key choice as GetSessionState, so a save and a later read from the
                // same page and mode meet the same record.
                this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(this.ExportSessionId, Page.ToString(), sessionObject);
            }
            else
            {
                this.CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), sessionObject);
            }
        }

        public void SetMenuItem(string itemName, string navigateUrl, string imageUrl, bool enabled, DevExpress.Web.ASPxMenu.ASPxMenu menu)
        {
            // The item must already exist in the menu under this name. Its target is always set to
            // open in a new window.
            DevExpress.Web.ASPxMenu.MenuItem item = menu.Items.FindByName(itemName);

            item.Enabled = enabled;
            item.Image.Url = imageUrl;
            item.NavigateUrl = navigateUrl;
            item.Target = "_blank";
        }

        /// <summary>
        /// Virtual mode calls this when a node is expanded. The name's prefix gives the node's
        /// level, and so which children to build: an empty name means the root, then Farm, WebApp,
        /// Prefix, Site or Web, and finally List, DocLib or Folder.
        /// </summary>
        protected void DxTreeViewVirtualModeCreateChildren(object source, DevExpress.Web.ASPxTreeView.TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            DevExpress.Web.ASPxTreeView.ASPxTreeView tree = source as DevExpress.Web.ASPxTreeView.ASPxTreeView;
            if ((tree == null) || (e == null))
            {
                return;
            }

            string nodeName = e.NodeName;
            int defaultTreeExpandLevel = this.CurrentUser.DefaultTreeExpandLevel;

            // The application-wide level overrides the user's unless it equals 99. For example,
            // app 2 with user 4 gives 2, and app 99 with user 4 gives 4.
            if (this.CurrentAppManager.DefaultTreeExpandLevel != 99)
            {
                defaultTreeExpandLevel = this.CurrentAppManager.DefaultTreeExpandLevel;
            }

            if (string.IsNullOrEmpty(nodeName))
            {
                // create root nodes (Farms)
                e.Children = tree.GetFarmNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, defaultTreeExpandLevel);
            }
            else if (nodeName.StartsWith("Farm"))
            {
                e.Children = tree.GetWebAppNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, this.CurrentUserFeature, this.CurrentAppManager, defaultTreeExpandLevel);
            }
            else if (nodeName.StartsWith("WebApp"))
            {
                NodeData sWebApp = new NodeData(nodeName);
                e.Children = tree.GetPrefixNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, sWebApp, this.CurrentUserFeature, defaultTreeExpandLevel);
            }
            else if (nodeName.StartsWith("Prefix"))
            {
                NodeData nPrefix = new NodeData(nodeName);
                e.Children = tree.GetSiteNodes(this.ShowTreeExpandForChildSites, this.ShowListsAndLibraries, this.ShowTreeCheckBoxesForSitesAndWebs, nPrefix, this.CurrentUserFeature, this.CurrentAppManager, defaultTreeExpandLevel);
            }
            else if (nodeName.StartsWith("Site") || nodeName.StartsWith("Web"))
            {                
                NodeData nData = new NodeData(nodeName);

                // With lists shown, a site or web gets list and library children as well as
                // sub-webs.
                if (this.ShowListsAndLibraries)
                {
                    e.Children = tree.GetWebAndListNodes(this.ShowTreeCheckBoxesForSitesAndWebs, nData, this.CurrentAppManager, defaultTreeExpandLevel);
                }
                else
                {
                    e.Children = tree.GetWebNodes(this.ShowTreeCheckBoxesForSitesAndWebs, nData, this.CurrentAppManager, defaultTreeExpandLevel);
                }
            }
            else if (nodeName.StartsWith("List") || nodeName.StartsWith("DocLib") || nodeName.StartsWith("Folder"))
            {             
                NodeData nData = new NodeData(nodeName);
                // When ShowFoldersAndItems is false, e.Children is left unset, so list, library
                // and folder nodes get no children.
                if (this.ShowFoldersAndItems)
                {
                    e.Children = tree.GetFolderAndItemNodes(this.ShowTreeCheckBoxesForSitesAndWebs, nData, this.CurrentAppManager, defaultTreeExpandLevel);
                }
            }
        }

        /// <summary>
        /// Shows SharePoint's long-operation progress page built from the given HTML, then runs the
        /// action, elevated if asked. It finishes by redirecting to redirectUrl, or to an error URL
        /// from the logger if the action threw.
        /// </summary>
        internal void DoLongRunningOperation(string leadingHtml, string trailingHtml, string redirectUrl, bool runWithElevatedPrivileges, Action action)
        {
            SPLongOperation op;
            SPSecurity.CodeToRunElevated work = null;

            op = new SPLongOperation(Page);
            op.LeadingHTML = leadingHtml;
            op.TrailingHTML = trailingHtml;
            try
            {
                op.Begin();

                try
                {
                    if (runWithElevatedPrivileges)
                    {
                        if (work == null)
                        {
                            // Wraps the action in the delegate type that RunWithElevatedPrivileges
                            // takes.
                            work = delegate
                            {
                                action();
                            };
                        }

                        SPSecurity.RunWithElevatedPrivileges(work);
                    }
                    else
                    {
                        action();
                    }
                }
                catch (System.Exception ex)
                {
                    // long operations should be prepared to catch any necessary exceptions and redirect to an error page themselves
                    redirectUrl = Common.LogExceptionAndDetermineRedirectUrl(ex, Request.Url.LocalPath, this.CurrentUserFeature.Title, CurrentUser, CurrentAppManager, "Error.aspx");
                }

                try
                {
                    op.End(redirectUrl);
                }
                catch (System.Threading.ThreadAbortException) //ThreadAbortException will always be thrown
                {

                }

            }
            finally
            {
                // Runs in finally so the long operation is released even if Begin or End throws
                // something other than the thread abort.
                if (op != null)
                {
                    op.Dispose();
                }
            }
        }

        #endregion
    }
}
