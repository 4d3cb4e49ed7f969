/*
 * Holds the serializable session state of an account-removal wizard and runs the removal job in
 * batches. ProcessSecurityAccountSitesData loads the account's sites from the database manager
 * into tables and adds up its access counts. SetDataTable turns SelectedRemoveSites into rows of
 * the inherited CurrentDataTable. Process then walks those rows from CurrentProcessCount with
 * elevated privileges, removing the account's site rights and writing one result row per action
 * into DataTableResultsSummary. CheckObjectAccess records in SecurityAccessGroups which of the
 * member's groups still reach each web, and GetSecurityAccessGroupsDataTable flattens that map for
 * display. Process reads CurrentDataTable, so SetDataTable must run first, and the inherited
 * progress counters carry a job across calls.
 */
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Session Data for the Remove Account Application
    /// </summary>
    [Serializable]
    public class RemoveAccountData : BaseSessionData
    {
        /// <summary>
        /// Account HTML String
        /// </summary>
        protected internal string AccountHtmlString { get; set; }
        /// <summary>
        /// Account Name
        /// </summary>
        protected internal string AccountName { get; set; }
        /// <summary>
        /// Account Processing String
        /// </summary>
        protected internal string AccountsProcessingString { get; set; }
        /// <summary>
        /// DataTable for Administered Sites
        /// </summary>
        protected internal DataTable DataTableAdminSites { get; set; }
        /// <summary>
        /// DataTable for Child Sites
        /// </summary>
        protected internal DataTable DataTableChildSites { get; set; }
        /// <summary>
        /// DataTable for Root Sites
        /// </summary>
        protected internal DataTable DataTableRootSites { get; set; }
        /// <summary>
        /// DataTable for Sites from which the user has access
        /// </summary>
        protected internal DataTable DataTableSecurityAccountSites { get; set; }
        /// <summary>
        /// DataTable for user's Web Application policies
        /// </summary>
        public DataTable DataTableWebAppPolicies { get; set; }
        /// <summary>
        /// DataTable for the Results Summary
        /// </summary>
        public DataTable DataTableResultsSummary { get; set; }
        /// <summary>
        /// Farm Hierarchy Sites
        /// </summary>
        protected internal NodeDataCollection FarmHierarchySites { get; set; }
        /// <summary>
        /// Determines whether a report should be provided assets for AD Groups that the user has been assigned to
        /// </summary>
        protected internal bool ProvideADGroupReport { get; set; }
        /// <summary>
        /// Determines whether a report should be provided assets for Web Application Policies that the user has been assigned to
        /// </summary>
        protected internal bool ProvideWebAppPoliciesReport { get; set; }
        /// <summary>
        /// Determines whether direct permissions should be removed
        /// </summary>
        protected internal bool RemoveDirectPermissions { get; set; }
        /// <summary>
        /// Determines whether SharePoint groups should be removed
        /// </summary>
        protected internal bool RemoveSharePointGroups { get; set; }
        /// <summary>
        /// DataSet of SPEM Results
        /// </summary>
        protected internal DataSet ResultsDataSet { get; set; }
        /// <summary>
        /// List of Security Access Groups
        /// </summary>
        public Dictionary<string, SecurityGroupAccessData> SecurityAccessGroups { get; set; }
        /// <summary>
        /// List of Sites selected for account removal
        /// </summary>
        public List<NodeData> SelectedRemoveSites { get; set; }
        /// <summary>
        /// Total Count of User's Admin Sites
        /// </summary>
        protected internal int UserSiteCountAdminAccess { get; set; }
        /// <summary>
        /// Total Count of User's General Site
        /// </summary>
        protected internal int UserSiteCountGeneralAccess { get; set; }
        /// <summary>
        /// Total Count of User's Limited Access Sites
        /// </summary>
        protected internal int UserSiteCountLimitedAccess { get; set; }
        /// <summary>
        /// Total Count of User's Sites
        /// </summary>
        protected internal int UserSiteCountTotal { get; set; }
        /// <summary>
        /// Flag indicating whether the user has access to any sites
        /// </summary>
        protected internal bool UserHasAccess { get; set; }
        /// <summary>
        /// List of Web Application Guids
        /// </summary>
        public List<Guid> WebApplications { get; set; }

        /// <summary>
        /// Initialization Constructor for the RemoveAccountData class.
        /// </summary>
        protected internal RemoveAccountData()
        {
            // The collections start empty rather than null, so Process and CheckObjectAccess can
            // add to them without null checks.
            SecurityAccessGroups = new Dictionary<string, SecurityGroupAccessData>(0);
            SelectedRemoveSites = new List<NodeData>(0);
            WebApplications = new List<Guid>(0);
        }

        /// <summary>
        /// Returns true when any group name from the member's GetGroups has access to the web, as
        /// DoesSecurityGroupHaveSiteAccess reports it. For each such group it also appends the
        /// web's title and URL to that group's entry in SecurityAccessGroups, creating the entry on
        /// the first hit. For example, if W1 grants group A, an entry A is created holding W1. If
        /// W2 then grants both A and B, W2 is appended to A and a new entry B is created. Only
        /// SecurityUser and SecurityGroup members are examined; any other SecurityMember gives
        /// false.
        /// </summary>
        private bool CheckObjectAccess(SecurityMember oSecurityMember, SPWeb oWeb)
        {
            bool siteAccess = false;
            if (oSecurityMember is SecurityUser)
            {
                SecurityUser oSecurityUser = (SecurityUser)oSecurityMember;
                // A null group array is skipped, so the result stays false.
                string[] arrGroups = oSecurityUser.GetGroups();
                if (arrGroups != null)
                {
                    foreach (string groupName in arrGroups)
                    {
                        string tmpGroupName = groupName;
                        bool hasAccess = oWeb.DoesSecurityGroupHaveSiteAccess(tmpGroupName);
                        // siteAccess is set before the map is updated, so an exception swallowed
                        // below still leaves the web reported as reachable.
                        if (hasAccess)
                        {
                            siteAccess = true;
                            // An existing key means the group reached an earlier web, so this web
                            // is appended to its lists and nothing new is added.
                            if (SecurityAccessGroups.ContainsKey(tmpGroupName))
                            {
                                // The empty catch keeps a failure on one group from stopping the
                                // loop over the remaining groups.
                                try
                                {
                                    SecurityGroupAccessData oSecurityGroupAccessData = SecurityAccessGroups[tmpGroupName];
                                    oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
                                    oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    // GroupName and DisplayName both receive the same string here,
                                    // and GroupName is also the dictionary key.
                                    SecurityGroupAccessData oSecurityGroupAccessData = new SecurityGroupAccessData
                                    {
                                        GroupName = tmpGroupName,
                                        DisplayName = groupName
                                    };
                                    oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
                                    oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
                                    SecurityAccessGroups.Add(oSecurityGroupAccessData.GroupName, oSecurityGroupAccessData);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            else
            {
                // This branch repeats the user branch for the groups that a SecurityGroup member
                // returns from GetGroups.
                if (oSecurityMember is SecurityGroup)
                {
                    SecurityGroup oSecurityGroup = (SecurityGroup)oSecurityMember;
                    string[] arrGroups = oSecurityGroup.GetGroups();
                    if (arrGroups != null)
                    {
                        foreach (string groupName in arrGroups)
                        {
                            string tmpGroupName = groupName;
                            bool hasAccess = oWeb.DoesSecurityGroupHaveSiteAccess(tmpGroupName);
                            if (hasAccess)
                            {
                                siteAccess = true;
                                if (SecurityAccessGroups.ContainsKey(tmpGroupName))
                                {
                                    try
                                    {
                                        SecurityGroupAccessData oSecurityGroupAccessData = SecurityAccessGroups[tmpGroupName];
                                        oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
                                        oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    try
                                    {
                                        SecurityGroupAccessData oSecurityGroupAccessData = new SecurityGroupAccessData
                                        {
                                            GroupName = tmpGroupName,
                                            DisplayName = groupName
                                        };
                                        oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
                                        oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
                                        SecurityAccessGroups.Add(oSecurityGroupAccessData.GroupName, oSecurityGroupAccessData);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }             
            }
            // The result is true if at least one group matched on this web, across every group
            // checked.
            return siteAccess;
        }

        /// <summary>
        /// Creates a DataTable for management of the main process tasks
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable CreateDataTable()
        {
            // Both CurrentDataTable and DataTableResultsSummary use this layout. Process copies
            // whole ItemArrays from one to the other by position, so the two tables must keep the
            // same columns in the same order.
            return new DataTable("SPEMDataTable")
            {
                Columns =
                {
                    { "WebAppGuid", typeof(Guid) },
                    { "SiteGuid", typeof(Guid) },
                    { "WebGuid", typeof(Guid) },
                    { "SecurityGuid", typeof(Guid) },
                    { "WebIconUrl", typeof(string) },
                    { "WebTitle", typeof(string) },
                    { "WebUrl", typeof(string) },
                    { "ObjectAccess", typeof(bool) },
                    { "Status", typeof(string) },
                    { "Message", typeof(string) }
                }
            };
        }

        /// <summary>
        /// Sets the DataTable for a Remove Account job
        /// </summary>
        /// <param name="oAppManager">Application Manager</param>
        protected internal void SetDataTable(ApplicationManager oAppManager)
        {
            // Each call replaces CurrentDataTable with a fresh table built from the current
            // SelectedRemoveSites.
            CurrentDataTable = CreateDataTable();
            foreach (NodeData oNodeData in SelectedRemoveSites)
            {
                try
                {
                    // A web that is not found in the cache, or whose lookup throws, is skipped
                    // without a row. The table can therefore hold fewer rows than
                    // SelectedRemoveSites has items.
                    SPWeb oWeb = oAppManager.GetCacheWeb(oNodeData.SiteGuid, oNodeData.WebGuid);
                    if (oWeb != null)
                    {
                        DataRow oDataRow = CurrentDataTable.NewRow();
                        // WebAppGuid is stored as Guid.Empty; Process works out the web
                        // application from the web itself.
                        oDataRow["WebAppGuid"] = Guid.Empty;
                        oDataRow["SiteGuid"] = oNodeData.SiteGuid;
                        oDataRow["WebGuid"] = oNodeData.WebGuid;
                        oDataRow["SecurityGuid"] = oNodeData.SecurityGuid;
                        oDataRow["WebIconUrl"] = oAppManager.GetIconUniqueUrl(oWeb);
                        oDataRow["WebTitle"] = oWeb.Title;
                        oDataRow["WebUrl"] = oWeb.Url;
                        // ObjectAccess, Status and Message start neutral and are filled in on the
                        // copies that Process writes to the results table.
                        oDataRow["ObjectAccess"] = false;
                        oDataRow["Status"] = "";
                        oDataRow["Message"] = "";
                        CurrentDataTable.Rows.Add(oDataRow);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Processes the task to remove an account permissions
        /// </summary>
        /// <param name="oSecurityManager">Security Manager</param>
        /// <param name="oAppManager">Application Manager</param>
        /// <param name="xmlRootNode">XML root element for UserToken</param>
        protected internal void Process(SecurityManager oSecurityManager, ApplicationManager oAppManager, XmlElement xmlRootNode)
        {
            // The delegate built below is run through SPSecurity.RunWithElevatedPrivileges, so
            // every SharePoint call inside it uses elevated rights.
            SPSecurity.CodeToRunElevated oCodeToRunElevated = null;
            try
            {
                if (oCodeToRunElevated == null)
                {
                    oCodeToRunElevated = new SPSecurity.CodeToRunElevated(
                    delegate ()
                    {
                        // currentCount counts only the rows handled in this call.
                        // CurrentProcessCount is kept in the session, so the next call resumes
                        // where this one stopped.
                        int currentCount = 0;
                        // If the lookup finds no member, a plain SecurityMember is built from the
                        // name. CheckObjectAccess then returns false for every web, and the policy
                        // lookup at the end still has an object to call.
                        SecurityMember oSecurityMember = oSecurityManager.GetMember(AccountName, true);
                        if (oSecurityMember == null)
                        {
                            oSecurityMember = new SecurityMember(AccountName);
                        }
                        // The results table shares CurrentDataTable's layout, so cloned ItemArrays
                        // fit its rows directly.
                        DataTableResultsSummary = CreateDataTable();
                        // Rows are read by CurrentProcessCount as an index, so the count must stay
                        // below CurrentDataTable.Rows.Count while the loop runs.
                        while (CurrentProcessCount < TotalProcessCount)
                        {
                            Guid webAppGuid = CurrentDataTable.Rows[CurrentProcessCount].GetGuidValue("WebAppGuid");
                            Guid siteGuid = CurrentDataTable.Rows[CurrentProcessCount].GetGuidValue("SiteGuid");
                            Guid webGuid = CurrentDataTable.Rows[CurrentProcessCount].GetGuidValue("WebGuid");
                            // A web that can no longer be resolved adds no result rows but is
                            // still counted as processed further down.
                            SPWeb oWeb = oAppManager.GetCacheWeb(siteGuid, webGuid);
                            if (oWeb != null)
                            {
                                try
                                {
                                    // The distinct web application IDs gathered here feed the
                                    // policy report built once the whole job is done. A failure
                                    // only leaves this web's application out of that list.
                                    SPWebApplication oWebApp = oWeb.Site.WebApplication;
                                    if (!WebApplications.Contains(oWebApp.Id))
                                    {
                                        WebApplications.Add(oWebApp.Id);
                                    }
                                }
                                catch { }
                                // Each removal step gets its own result row, copied from the
                                // source row. An exception sets the GridError status with the
                                // exception text and does not stop the steps that follow.
                                if (RemoveDirectPermissions)
                                {
                                    DataRow oDataRow = DataTableResultsSummary.NewRow();
                                    oDataRow.ItemArray = (object[])CurrentDataTable.Rows[CurrentProcessCount].ItemArray.Clone();
                                    try
                                    {
                                        // xmlRootNode is passed through to each removal call along
                                        // with the account name.
                                        oWeb.RemoveUserFromSitePermissions(AccountName, xmlRootNode);
                                        oDataRow["Status"] = Common.GridCompleted;
                                        oDataRow["Message"] = Assets.Resources.RemoveAccount.RemoveDirectPermissionsSuccessMessage;
                                    }
                                    catch (Exception oException)
                                    {
                                        oDataRow["Status"] = Common.GridError;
                                        oDataRow["Message"] = oException.Message;
                                    }
                                    DataTableResultsSummary.Rows.Add(oDataRow);
                                }
                                // Group removal is controlled by its own flag, independent of
                                // direct-permission removal, so a web can produce zero, one or two
                                // rows from these two steps.
                                if (RemoveSharePointGroups)
                                {
                                    DataRow oDataRow = DataTableResultsSummary.NewRow();
                                    oDataRow.ItemArray = (object[])CurrentDataTable.Rows[CurrentProcessCount].ItemArray.Clone();
                                    try
                                    {
                                        oWeb.RemoveUserFromSiteSPGroups(AccountName, xmlRootNode);
                                        oDataRow["Status"] = Common.GridCompleted;
                                        oDataRow["Message"] = Assets.Resources.RemoveAccount.RemoveSharePointGroupsSuccessMessage;
                                    }
                                    catch (Exception oException)
                                    {
                                        oDataRow["Status"] = Common.GridError;
                                        oDataRow["Message"] = oException.Message;
                                    }
                                    DataTableResultsSummary.Rows.Add(oDataRow);
                                }
                                {
                                    // Removal from the site administrators has no flag, so it runs
                                    // and adds a result row for every resolved web.
                                    DataRow oDataRow = DataTableResultsSummary.NewRow();
                                    oDataRow.ItemArray = (object[])CurrentDataTable.Rows[CurrentProcessCount].ItemArray.Clone();
                                    try
                                    {
                                        oWeb.RemoveUserFromSiteAdministrators(AccountName, xmlRootNode);
                                        oDataRow["Status"] = Common.GridCompleted;
                                        oDataRow["Message"] = Assets.Resources.RemoveAccount.RemoveAsSiteAdminSuccessMessage;
                                    }
                                    catch (Exception oException)
                                    {
                                        oDataRow["Status"] = Common.GridError;
                                        oDataRow["Message"] = oException.Message;
                                    }
                                    DataTableResultsSummary.Rows.Add(oDataRow);
                                }
                                {
                                    // This runs after the removals so it can report access that
                                    // remains through the member's groups. A warning row is added
                                    // only when such access is found, with ObjectAccess set to
                                    // true.
                                    bool objectAccess = CheckObjectAccess(oSecurityMember, oWeb);
                                    if (objectAccess)
                                    {
                                        DataRow oDataRow = DataTableResultsSummary.NewRow();
                                        oDataRow.ItemArray = (object[])CurrentDataTable.Rows[CurrentProcessCount].ItemArray.Clone();
                                        oDataRow["ObjectAccess"] = objectAccess;
                                        oDataRow["Status"] = Common.GridWarning;
                                        oDataRow["Message"] = Assets.Resources.RemoveAccount.ObjectAccessThroughADGroupWarningMessage;
                                        DataTableResultsSummary.Rows.Add(oDataRow);
                                    }
                                }
                            }
                            // For example, with ThresholdProcessCount 10 and TotalProcessCount 25,
                            // the first call handles rows 0–9 and the second rows 10–19. The third
                            // handles rows 20–24 and then finishes the job. A threshold of zero or
                            // less stops each call after a single row, since currentCount is then
                            // 1.
                            CurrentProcessCount++;
                            currentCount++;
                            if (currentCount >= ThresholdProcessCount)
                            {
                                break;
                            }
                        }
                        // This block runs only in the call that reaches the last row; earlier
                        // calls leave Running and Completed as they were.
                        if (CurrentProcessCount >= TotalProcessCount)
                        {
                            try
                            {
                                // If the policy lookup throws, DataTableWebAppPolicies keeps its
                                // earlier value and completion still goes ahead.
                                DataTableWebAppPolicies = oSecurityMember.GetDataTableWebAppPolicies(WebApplications);
                            }
                            catch { }
                            // WizardStep 5, Completed and Running are the session flags read by
                            // the rest of the wizard.
                            WizardStep = 5;
                            Completed = true;
                            Running = false;
                        }
                    });
                }
                // Exceptions from the elevated block, such as an index out of range on
                // CurrentDataTable, reach the caller unchanged.
                SPSecurity.RunWithElevatedPrivileges(oCodeToRunElevated);
            }
            catch { throw; }
        }

        /// <summary>
        /// Processes the results data for a Security Account's site access
        /// </summary>
        /// <param name="securityMember">Security Member</param>
        /// <param name="userFeature">UserFeature</param>
        /// <param name="appManager">ApplicationManager</param>
        protected internal void ProcessSecurityAccountSitesData(SecurityMember securityMember, UserFeature userFeature, ApplicationManager appManager)
        {
            // The guid lists built from the user feature set the scope that ProcessOptions passes
            // to the farm site query.
            ProcessOptions.CreateGuidLists(userFeature, appManager);
            ResultsDataSet = appManager.DatabaseManager.GetFarmSecurityAccountSites(securityMember, ProcessOptions);
            // A missing table yields null, and the Rows access that follows then throws.
            DataTableRootSites = ResultsDataSet.Tables["RootSites"];
            DataTableChildSites = ResultsDataSet.Tables["ChildSites"];
            DataTableSecurityAccountSites = ResultsDataSet.Tables["UserSites"];
            DataTableAdminSites = ResultsDataSet.Tables["AdminSites"];
            // The tallies are added with +=, never reset here. Calling this method twice on the
            // same session therefore adds the counts of both result sets together.
            UserSiteCountTotal += DataTableRootSites.Rows.Count;
            UserSiteCountTotal += DataTableChildSites.Rows.Count;
            // Each tally is a separate row filter, so a site can count as general, limited and
            // admin at once. The totals do not have to add up to UserSiteCountTotal.
            UserSiteCountGeneralAccess += DataTableRootSites.Select("UserHasAccess = true").Length;
            UserSiteCountGeneralAccess += DataTableChildSites.Select("UserHasAccess = true").Length;
            UserSiteCountLimitedAccess += DataTableRootSites.Select("UserHasLimitedAccess = true").Length;
            UserSiteCountLimitedAccess += DataTableChildSites.Select("UserHasLimitedAccess = true").Length;
            UserSiteCountAdminAccess += DataTableRootSites.Select("UserIsSiteAdmin = true").Length;
            UserSiteCountAdminAccess += DataTableChildSites.Select("UserIsSiteAdmin = true").Length;
            // UserHasAccess depends only on the general-access tally and is never set back to
            // false here.
            if (UserSiteCountGeneralAccess > 0)
            {
                UserHasAccess = true;
            }
        }

        /// <summary>
        /// Gets a DataTable for security accesses
        /// </summary>
        /// <returns>DataTable</returns>
        protected internal DataTable GetSecurityAccessGroupsDataTable()
        {
            // Builds one row per entry in SecurityAccessGroups, in the dictionary's enumeration
            // order. Each group's site lists are flattened to single strings by GetSiteTitles and
            // GetSiteUrls. An empty map gives a table with these columns and no rows.
            DataTable oDataTable = new DataTable();
            oDataTable.Columns.Add("GroupName", typeof(string));
            oDataTable.Columns.Add("DisplayName", typeof(string));
            oDataTable.Columns.Add("SiteTitles", typeof(string));
            oDataTable.Columns.Add("SiteUrls", typeof(string));
            foreach (SecurityGroupAccessData accessData in SecurityAccessGroups.Values)
            {
                DataRow oDataRow = oDataTable.NewRow();
                oDataRow["GroupName"] = accessData.GroupName;
                oDataRow["DisplayName"] = accessData.DisplayName;
                oDataRow["SiteTitles"] = accessData.GetSiteTitles();
                oDataRow["SiteUrls"] = accessData.GetSiteUrls();
                oDataTable.Rows.Add(oDataRow);
            }
            return oDataTable;
        }
    }
}
