/*
 * Builds a report page showing what access one account has to a SharePoint site, list or list
 * item, taking every input from request parameters. BasePageLoad picks the object level from
 * ObjectType, falling back to AuditType, and hands off to one of three Process methods. Each of
 * those runs under elevated privileges, resolves the web (and the list or item) from the
 * application manager's cache, then branches on AccountType. Active Directory accounts go to one
 * set of controls and SharePoint groups go to another. The chosen branch loads one user control,
 * sets the page title and description, and shows its own panel while hiding the other five.
 */
using System;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// Report page keyed to the AccountSecurity feature. Its six panel and control pairs form a
    /// grid of three object levels (site, list, item) by two account kinds (Active Directory
    /// account, SharePoint group).
    /// </summary>
    public class AccountSecurityRpt : FeatureBasePage
    {
        #region Controls
        /// <summary>
        /// Panels and their controls come in pairs. Each Process branch shows one panel and
        /// explicitly hides the remaining five, so a new pair must be added to every branch's
        /// visibility block.
        /// </summary>
        protected Panel PanelSecurityAccountSiteAccess;
        protected CtrlAccountSiteAccess CtrlAccountSiteAccessMain;
        protected Panel PanelSecurityAccountListAccess;
        protected CtrlAccountListAccess CtrlAccountListAccessMain;
        protected Panel PanelSecurityAccountItemAccess;
        protected CtrlAccountItemAccess CtrlAccountItemAccessMain;
        protected Panel PanelSPGroupSiteAccess;
        protected CtrlSPGroupSiteAccess CtrlSPGroupSiteAccessMain;
        protected Panel PanelSPGroupListAccess;
        protected CtrlSPGroupListAccess CtrlSPGroupListAccessMain;
        protected Panel PanelSPGroupItemAccess;
        protected CtrlSPGroupItemAccess CtrlSPGroupItemAccessMain;
        #endregion

        #region Variables
        /// <summary>
        /// Backing fields for the lazily built report titles. An empty string marks a title that
        /// has not been built yet.
        /// </summary>
        private string _siteAccessReportTitle = string.Empty;
        private string _listAccessReportTitle = string.Empty;
        private string _itemAccessReportTitle = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Returns a fixed key that identifies this page's feature to the base page.
        /// </summary>
        public override string FeatureKey
        {
            get
            {
                return "AccountSecurity";
            }
        }

        /// <summary>
        /// Builds the title on first read and reuses it after that. GetReportTitle always appends "
        /// for ", so the cached value is never empty and is computed at most once per page
        /// instance.
        /// </summary>
        private string SiteAccessReportTitle
        {
            get
            {
                if (_siteAccessReportTitle.IsNullOrEmpty())
                {
                    _siteAccessReportTitle = GetReportTitle(Assets.Resources.AccountSecurityRpt.SiteAccessReportTitle);
                }
                return _siteAccessReportTitle;
            }
        }

        private string ListAccessReportTitle
        {
            get
            {
                if (_listAccessReportTitle.IsNullOrEmpty())
                {
                    _listAccessReportTitle = GetReportTitle(Assets.Resources.AccountSecurityRpt.ListAccessReportTitle);
                }
                return _listAccessReportTitle;
            }
        }

        private string ItemAccessReportTitle
        {
            get
            {
                if (_itemAccessReportTitle.IsNullOrEmpty())
                {
                    _itemAccessReportTitle = GetReportTitle(Assets.Resources.AccountSecurityRpt.ItemAccessReportTitle);
                }
                return _itemAccessReportTitle;
            }
        }
        #endregion

        #region Functions
        private string GetReportTitle(string reportTitleElement)
        {
            return reportTitleElement + " for " + GetParameter("AccountName");
        }

        /// <summary>
        /// Fills a resource format string. Its {0} receives a kind label chosen from the member's
        /// runtime type and its {1} receives the AccountName parameter, so the resource must
        /// contain both placeholders.
        /// </summary>
        private string GetAccountReportDescription(SecurityMember securityMember, string reportDescriptionElement)
        {
            string reportDescription = string.Empty;
            string accountName = GetParameter("AccountName");

            // SecurityUser is tested before SecurityGroup. Anything else, including null or a
            // plain SecurityMember built by the fallback constructor, gets the combined User/Group
            // label.
            if (securityMember is SecurityUser)
            {
                reportDescription = string.Format(reportDescriptionElement, "Active Directory User", accountName);    
            }
            else if (securityMember is SecurityGroup)
            {
                reportDescription = string.Format(reportDescriptionElement, "Active Directory Group", accountName);
            }
            else
            {
                reportDescription = string.Format(reportDescriptionElement, "Active Directory User/Group", accountName);
            }
            return reportDescription;
        }

        /// <summary>
        /// Uses the same format contract as GetAccountReportDescription, with the kind fixed to
        /// "SharePoint Group".
        /// </summary>
        private string GetSharePointGroupReportDescription(string reportDescriptionElement)
        {
            return string.Format(reportDescriptionElement, "SharePoint Group", GetParameter("AccountName"));
        }
        #endregion

        #region Events
        /// <summary>
        /// An object type that matches none of site, list or item leaves the page unloaded: no
        /// control is filled, and no title or panel visibility is set.
        /// </summary>
        public override void BasePageLoad()
        {

            // ObjectType takes precedence. AuditType is read only when ObjectType is null or
            // empty.
            var auditType = GetParameter("ObjectType");
            if (string.IsNullOrEmpty(auditType))
            {
                auditType = GetParameter("AuditType");
            }

            // string.Equals compares ordinally and case-sensitively, so the parameter must match
            // the Common constants exactly.
            if (auditType.Equals(Common.ObjectTypeSite))
            {
                ProcessSiteAccess();
            }
            else if (auditType.Equals(Common.ObjectTypeList))
            {
                ProcessListAccess();
            }
            else if (auditType.Equals(Common.ObjectTypeItem))
            {
                ProcessItemAccess();
            }
        }

        /// <summary>
        /// Site-level report. An AccountType other than the three Active Directory kinds or SPGroup
        /// falls through both branches and loads nothing.
        /// </summary>
        private void ProcessSiteAccess()
        {
            // The whole lookup runs under SharePoint's elevated account, so reading webs, users
            // and groups does not depend on the permissions of whoever views the report.
            SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    Guid siteGuid = GetGuidParameter("SiteGuid");
                    Guid webGuid = GetGuidParameter("WebGuid");

                    string accountName = GetParameter("AccountName");
                    string accountType = GetParameter("AccountType");

                    // Active Directory group, member and user all take the same path. The only
                    // distinction between them is the runtime type that GetMember later returns,
                    // which affects the description label.
                    if (accountType.Equals(Common.ADGroup) || accountType.Equals(Common.ADMember) || accountType.Equals(Common.ADUser))
                    {                      
                        // If the directory lookup returns null, a bare SecurityMember is built
                        // from the name, so the control and the description still receive a
                        // non-null member.
                        SecurityMember securityMember = CurrentSecurityManager.GetMember(accountName, true);
                        if (securityMember == null)
                        {
                            securityMember = new SecurityMember(accountName);
                        }
                        // The web comes from the application manager's cache, keyed by the
                        // SiteGuid and WebGuid parameters.
                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        SPUser spUser = web.GetWebUser(accountName);
                        CtrlAccountSiteAccessMain.LoadSecurityAccountAccess(securityMember, spUser, web);
                        PageTitle = SiteAccessReportTitle;
                        PageDescription = GetAccountReportDescription(securityMember, Assets.Resources.AccountSecurityRpt.SiteAccessReportDescription);

                        // Each branch sets all six panels: exactly one becomes visible and the
                        // other five are hidden.
                        PanelSecurityAccountSiteAccess.Visible = true;
                        PanelSecurityAccountListAccess.Visible = false;
                        PanelSecurityAccountItemAccess.Visible = false;
                        PanelSPGroupSiteAccess.Visible = false;
                        PanelSPGroupListAccess.Visible = false;
                        PanelSPGroupItemAccess.Visible = false;

                    }
                    else if (accountType.Equals(Common.SPGroup))
                    {
                        // The SharePoint group branch resolves the group on the web by name and
                        // passes both the name and the group object to the group control.
                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        SPGroup spGroup = web.GetWebGroup(accountName);
                        CtrlSPGroupSiteAccessMain.LoadSPGroupAccess(accountName, spGroup, web);
                        PageTitle = SiteAccessReportTitle;
                        PageDescription = GetSharePointGroupReportDescription(Assets.Resources.AccountSecurityRpt.SiteAccessReportDescription);

                        PanelSecurityAccountSiteAccess.Visible = false;
                        PanelSecurityAccountListAccess.Visible = false;
                        PanelSecurityAccountItemAccess.Visible = false;
                        PanelSPGroupSiteAccess.Visible = true;
                        PanelSPGroupListAccess.Visible = false;
                        PanelSPGroupItemAccess.Visible = false;
                    }
                });       
        }

        /// <summary>
        /// List-level report. It follows the site flow but also resolves the list from the cached
        /// web's Lists collection by ListGuid.
        /// </summary>
        private void ProcessListAccess()
        {
            SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    Guid siteGuid = GetGuidParameter("SiteGuid");
                    Guid webGuid = GetGuidParameter("WebGuid");
                    Guid listGuid = GetGuidParameter("ListGuid");

                    string accountName = GetParameter("AccountName");
                    string accountType = GetParameter("AccountType");

                    if (accountType.Equals(Common.ADGroup) || accountType.Equals(Common.ADMember) || accountType.Equals(Common.ADUser))
                    {
                        SecurityMember securityMember = CurrentSecurityManager.GetMember(accountName, true);
                        if (securityMember == null)
                        {
                            securityMember = new SecurityMember(accountName);
                        }
                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        SPList list = web.Lists[listGuid];
                        // Here the web user is looked up by the member's Login, whereas the site
                        // and item reports pass the raw AccountName parameter.
                        SPUser spUser = web.GetWebUser(securityMember.Login);
            
                        CtrlAccountListAccessMain.LoadSecurityAccountAccess(securityMember, spUser, list, web);
                        PageTitle = ListAccessReportTitle;
                        PageDescription = GetAccountReportDescription(securityMember, Assets.Resources.AccountSecurityRpt.ListAccessReportDescription);

                        PanelSecurityAccountSiteAccess.Visible = false;
                        PanelSecurityAccountListAccess.Visible = true;
                        PanelSecurityAccountItemAccess.Visible = false;
                        PanelSPGroupSiteAccess.Visible = false;
                        PanelSPGroupListAccess.Visible = false;
                        PanelSPGroupItemAccess.Visible = false;
                    }
                    else if (accountType.Equals(Common.SPGroup))
                    {
                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        SPList list = web.Lists[listGuid];
                        SPGroup spGroup = web.GetWebGroup(accountName);
                        
                        CtrlSPGroupListAccessMain.LoadSPGroupAccess(accountName, spGroup, list, web);
                        PageTitle = ListAccessReportTitle;
                        PageDescription = GetSharePointGroupReportDescription(Assets.Resources.AccountSecurityRpt.ListAccessReportDescription);

                        PanelSecurityAccountSiteAccess.Visible = false;
                        PanelSecurityAccountListAccess.Visible = false;
                        PanelSecurityAccountItemAccess.Visible = false;
                        PanelSPGroupSiteAccess.Visible = false;
                        PanelSPGroupListAccess.Visible = true;
                        PanelSPGroupItemAccess.Visible = false;
                    }
                        
                });        
        }

        /// <summary>
        /// Item-level report. Unlike the site and list reports, each lookup is null-checked here,
        /// and a missing web, list, item, user or group ends the branch without filling a control,
        /// setting the title or changing any panel.
        /// </summary>
        private void ProcessItemAccess()
        {
            SPSecurity.RunWithElevatedPrivileges(delegate
                {
                    Guid siteGuid = GetGuidParameter("SiteGuid");
                    Guid webGuid = GetGuidParameter("WebGuid");
                    Guid listGuid = GetGuidParameter("ListGuid");
                    Guid itemGuid = GetGuidParameter("ItemGuid");
                    // The item is located by its integer ItemID within the list.
                    int itemID = GetIntParameter("ItemID");

                    string accountName = GetParameter("AccountName");
                    string accountType = GetParameter("AccountType");

                    if (accountType.Equals(Common.ADGroup) || accountType.Equals(Common.ADMember) || accountType.Equals(Common.ADUser))
                    {
                        SecurityMember securityMember = CurrentSecurityManager.GetMember(accountName, true);
                        if (securityMember == null)
                        {
                            securityMember = new SecurityMember(accountName);
                        }

                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        if (web != null)
                        {
                            SPList list = null;
                            // A list GUID that is absent from the web raises SPException. The
                            // exception is swallowed, so list stays null and the branch stops.
                            try { list = web.Lists[listGuid]; } catch (SPException) { }
                            if (list != null)
                            {
                                SPListItem item = null;
                                // GetItemById raises ArgumentException for an ID that is not in
                                // the list. It is swallowed in the same way, leaving item null.
                                try { item = list.GetItemById(itemID); } catch (ArgumentException) { }
                                if (item != null)
                                {
                                    // If GetWebUser returns null for this account on the web, no
                                    // report control is loaded and no panel is shown.
                                    SPUser spUser = web.GetWebUser(accountName);
                                    if (spUser != null)
                                    {
                                        // The control receives the member's Login and the
                                        // requested AccountType, along with the member, user, item
                                        // and web.
                                        CtrlAccountItemAccessMain.LoadSecurityAccountItemAccess(securityMember.Login, accountType, securityMember, spUser, item, web);
                                        PageTitle = ItemAccessReportTitle;
                                        // Null is passed as the member here, so the description
                                        // always uses the combined "Active Directory User/Group"
                                        // label, whatever type GetMember returned.
                                        PageDescription = GetAccountReportDescription(null, Assets.Resources.AccountSecurityRpt.ItemAccessReportDescription);

                                        PanelSecurityAccountSiteAccess.Visible = false;
                                        PanelSecurityAccountListAccess.Visible = false;
                                        PanelSecurityAccountItemAccess.Visible = true;
                                        PanelSPGroupSiteAccess.Visible = false;
                                        PanelSPGroupListAccess.Visible = false;
                                        PanelSPGroupItemAccess.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                    else if (accountType.Equals(Common.SPGroup))
                    {
                        // The group branch repeats the same web, list and item guards as the
                        // Active Directory branch before it resolves the group.
                        SPWeb web = CurrentAppManager.GetCacheWeb(siteGuid, webGuid);
                        if (web != null)
                        {
                            SPList list = null;
                            try { list = web.Lists[listGuid]; } catch (SPException) { }
                            if (list != null)
                            {
                                SPListItem item = null;
                                try { item = list.GetItemById(itemID); } catch (ArgumentException) { }
                                if (item != null)
                                {
                                    // If GetWebGroup does not return a non-null group, the page
                                    // ends without a visible report.
                                    SPGroup spGroup = web.GetWebGroup(accountName);
                                    if (spGroup != null)
                                    {
                                        // Unlike the site and list group controls, this control
                                        // receives the list item directly rather than a list.
                                        CtrlSPGroupItemAccessMain.LoadSPGroupAccess(accountName, spGroup, item, web);
                                        PageTitle = ItemAccessReportTitle;
                                        PageDescription = GetSharePointGroupReportDescription(Assets.Resources.AccountSecurityRpt.ItemAccessReportDescription);

                                        PanelSecurityAccountSiteAccess.Visible = false;
                                        PanelSecurityAccountListAccess.Visible = false;
                                        PanelSecurityAccountItemAccess.Visible = false;
                                        PanelSPGroupSiteAccess.Visible = false;
                                        PanelSPGroupListAccess.Visible = false;
                                        PanelSPGroupItemAccess.Visible = true;
                                    }
                                }
                            }
                        }
                      
                    }
                });     
        }
        #endregion
    }
}
