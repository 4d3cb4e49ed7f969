/*
 * Builds the farm navigation trees for the SPEM pages and holds per-request farm state: settings,
 * license fields, feature list, caches of opened sites and webs, and access to the SPEM and
 * content databases. A constructor reads the local farm, sets the process-wide
 * Common.CurrentSharePointVersion and loads properties from the SPEM database. InitDatabaseManager
 * must then run before any GetFarmHierarchy* method, because every tree builder reads site rows
 * through DatabaseManager. Each public GetFarmHierarchy* method makes one Farm node, adds web
 * application nodes filtered by the Show* rules, hangs managed-path and site nodes (often whole
 * web subtrees) beneath them, and then usually prunes empty branches. Dispose must be called at
 * the end to release every SPSite and SPWeb that GetCacheSite and GetCacheWeb opened.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    #region Imported Namespaces

    using System;
    using System.Collections.Generic;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Web;
    using System.Xml;
    using FENSAREX.SharePoint.Core.SPEM;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.Core.SPEM.Security;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Microsoft.SharePoint.WebControls;
    using System.Data;

    #endregion

    /// <summary>
    /// Summary description for ApplicationManager
    /// </summary>
    public class ApplicationManager
    {
        #region Vars

        /// <summary>
        /// Web Cache Max Size
        /// </summary>
        public const int MAX_WEB_CACHE_SIZE = 10;

        #endregion

        #region Database Properties

        /// <summary>
        /// Null until InitDatabaseManager assigns it. LoadSites, LoadSitesRecursive,
        /// LoadSingleSiteRecursive and LoadFarmStats all dereference it, and the site-loading calls
        /// are outside any try, so calling a hierarchy method before InitDatabaseManager throws a
        /// NullReferenceException to the caller.
        /// </summary>
        public DatabaseManager DatabaseManager { get; set; }

        #endregion

        #region Farm Properties

        /// <summary>
        /// Copied from SPFarm.Local.Id in both constructors and stamped onto every NodeData this
        /// class builds, so each tree node carries the farm it came from.
        /// </summary>
        public Guid FarmGuid { get; set; }

        /// <summary>
        /// The farm GUID as 32 uppercase hex digits with no braces or hyphens, built in the
        /// constructors; see the steps there.
        /// </summary>
        public string FarmKey { get; set; }

        /// <summary>
        /// Counts every server registered in the farm, whatever its role. WFEServerCount holds the
        /// narrower count that LoadServers computes.
        /// </summary>
        public int FarmServerCount { get; set; }

        public int FarmSolutionsCount { get; set; }

        /// <summary>
        /// BuildVersion rendered as text. Only its leading "12" or "14" is examined, to choose
        /// Common.CurrentSharePointVersion.
        /// </summary>
        public string FarmVersion { get; set; }

        #endregion

        #region Features Properties

        /// <summary>
        /// Starts as an empty list in Init and is replaced by LoadFeatures. If that load fails, or
        /// the application-context constructor is used, it stays empty rather than null.
        /// </summary>
        public List<Feature> Features { get; set; }

        #endregion

        #region HostWeb Properties

        /// <summary>
        /// Set only by the context constructor, and only when SPControl.GetContextWeb succeeds. It
        /// stays null otherwise, so LocalTimeToUTC, UTCToLocalTime and GetFarmWebTemplates catch
        /// the resulting exception and fall back to their input or to null.
        /// </summary>
        public SPWeb HostWeb { get; set; }

        public string HostWebUrl { get; set; }

        #endregion

        #region MOSS Properties

        /// <summary>
        /// False from Init. Set from SharePointConfig in the application-context constructor and
        /// again in InitDatabaseManager, and it decides whether usage databases are loaded there.
        /// </summary>
        public bool IsMOSSInstalled { get; set; }

        #endregion

        #region LCID Properties

        /// <summary>
        /// Defaults to 1033 in Init. The context constructor replaces it with the host web's
        /// locale, and GetFarmWebTemplates passes it to GetWebTemplates.
        /// </summary>
        public uint LCID { get; set; }

        #endregion

        #region License Properties

        public string LicenseEmail { get; set; }

        public string LicenseKey { get; set; }

        /// <summary>
        /// Both license dates stay at SqlDateTime.MinValue.Value from Init until LoadLicense
        /// decodes them from tick counts, so an unlicensed or unreadable install reports the SQL
        /// minimum date.
        /// </summary>
        public DateTime LicenseMaintExpDate { get; set; }

        public DateTime LicenseProdExpDate { get; set; }

        /// <summary>
        /// The licensed count, read from the license XML. The measured count that can be compared
        /// with it is WFEServerCount.
        /// </summary>
        public int LicenseWFECount { get; set; }

        #endregion

        #region LocalFarm Properties

        /// <summary>
        /// SPFarm.Local, captured once per instance. Web application enumeration, server scanning
        /// and the SPEM connection string all read through this reference.
        /// </summary>
        public SPFarm LocalFarm { get; set; }

        #endregion

        #region NonVerifiedWebApps Properties

        /// <summary>
        /// List of Non-verified Web Applications
        /// </summary>
        private List<Guid> propNonVerifiedWebApps = new List<Guid>(0);

        /// <summary>
        /// List of Non-verified Web Applications
        /// </summary>
        public List<Guid> NonVerifiedWebApps
        {
            // Returns the live list, so callers that modify it change what every
            // ShowWebApplication overload sees.
            get { return propNonVerifiedWebApps; }
            // InitDatabaseManager assigns a new list copied from
            // DatabaseManager.NonVerifiedWebApps, so later changes to that source do not show up
            // here.
            set { propNonVerifiedWebApps = value; }
        }

        #endregion

        #region Property Properties

        /// <summary>
        /// 500000 from Init, then clamped by LoadAppProperties to the range 1 to
        /// Common.MaxRecordCount, with that Common value used when the stored value is out of range
        /// or unreadable.
        /// </summary>
        public int MaxRecordCount { get; set; }

        #endregion

        #region SiteCache Properties

        /// <summary>
        /// Sites stored in the cache
        /// </summary>
        public Dictionary<Guid, SPSite> SiteCache { get; set; }

        #endregion

        #region ShowSite Properties

        /// <summary>
        /// All My Sites
        /// </summary>
        public bool ShowAllMySites { get; set; }

        /// <summary>
        /// CentralAdmin Site
        /// </summary>
        public bool ShowCentralAdminSite { get; set; }

        /// <summary>
        /// Host; MySite Host Portal
        /// </summary>
        public bool ShowMySiteHostSite { get; set; }

        /// <summary>
        /// Host; SSP Portal
        /// </summary>
        public bool ShowSSPSite { get; set; }

        #endregion

        #region SPEM Properties

        /// <summary>
        /// 99 by default. LoadAppProperties passes the stored value through
        /// Common.CheckTreeExpandLevel with 99 as its fallback, and SetExpandedLevelState compares
        /// node levels against a level like this one.
        /// </summary>
        public int DefaultTreeExpandLevel { get; set; }

        public bool ShowFeatureMapping { get; set; }

        /// <summary>
        /// 180 from Init, but LoadAppProperties overwrites it with Convert.ToInt32 of the stored
        /// value. A missing row gives null, which Convert turns into 0, so the 180 default survives
        /// only when the conversion throws.
        /// </summary>
        public int FeatureScheduleTimeoutMinutes { get; set; }

        /// <summary>
        /// Created in both constructors from the connection string stored in the farm property bag.
        /// All property, license, feature, audit and error reads and writes go through it.
        /// </summary>
        public SPEMDatabaseManager SPEMDatabaseManager { get; set; }

        /// <summary>
        /// Passed to the DatabaseManager constructor in InitDatabaseManager, so the value loaded by
        /// LoadAppProperties must be in place before that call, which the constructors guarantee.
        /// </summary>
        public int SqlCommandTimeout { get; set; }

        /// <summary>
        /// Set only by the context constructor. The application-context constructor leaves it null.
        /// </summary>
        public string UserLogin { get; set; }

        #endregion

        #region WebCache Properties

        /// <summary>
        /// WebCache: To Dispose Later
        /// </summary>
        public Dictionary<Guid, SPWeb> WebCache { get; set; }

        /// <summary>
        /// WebIDs in the Cache
        /// </summary>
        public List<SPWeb> WebList { get; set; }

        #endregion

        #region WFE Properties

        /// <summary>
        /// Starts at the int default of 0 because Init does not touch it, and only LoadServers
        /// increments it. A second LoadServers call on the same instance would add to the earlier
        /// total.
        /// </summary>
        public int WFEServerCount { get; set; }

        #endregion

        #region XmlADConfigDocument Properties

        /// <summary>
        /// Secure Config Document
        /// </summary>
        public XmlDocument XmlADConfigDocument { get; set; }

        #endregion

        #region Cache Properties

        /// <summary>
        /// 55 by default, replaced by LoadAppProperties under the same Convert.ToInt32 rule as
        /// FeatureScheduleTimeoutMinutes, so a missing row makes it 0.
        /// </summary>
        public int ObjectPermissionManualTimeoutMinutes { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Called from Non-Application Context
        /// </summary>
        public ApplicationManager(string userLogin, HttpContext context)
        {
            // Stored before Init. Init does not reset UserLogin, so the value survives.
            this.UserLogin = userLogin;
            // Init must run first so the collections and defaults exist before the load methods
            // below overwrite some of them.
            this.Init();

            // Both constructors read the farm the same way. Only this one goes on to load servers,
            // the license, features and the host web.
            this.LocalFarm = SPFarm.Local;
            this.FarmGuid = this.LocalFarm.Id;

            // Format "B" renders the GUID in braces, for example {0a1b...-...}. Uppercasing and
            // stripping the braces and hyphens leaves exactly 32 hex characters in FarmKey.
            string key = this.FarmGuid.ToString("B").ToUpper();
            key = key.Replace("{", "");
            key = key.Replace("}", "");
            key = key.Replace("-", "");
            this.FarmKey = key;

            // Servers.Count includes every server in the farm. The web-server-only count is
            // computed separately by LoadServers.
            this.FarmServerCount = this.LocalFarm.Servers.Count;
            this.FarmSolutionsCount = this.LocalFarm.Solutions.Count;
            this.FarmVersion = this.LocalFarm.BuildVersion.ToString();
            // The version test is a plain prefix check on the build string. A build beginning with
            // anything other than 12 or 14 leaves Common.CurrentSharePointVersion at whatever it
            // already held, and because that value is static it is shared by every instance.
            if (this.FarmVersion.StartsWith("12"))
            {
                Common.CurrentSharePointVersion = Common.SharePointVersion12;
            }
            else if (this.FarmVersion.StartsWith("14"))
            {
                Common.CurrentSharePointVersion = Common.SharePointVersion14;
            }

            // Requires the farm property bag to hold the SPEM connection string entry. If the
            // entry is missing, the indexer yields null, ToString throws, and no instance is
            // created.
            string spemDatabaseConnectionString = this.LocalFarm.Properties[StaticStrings.SPEMDBConnectionString].ToString();
            this.SPEMDatabaseManager = new SPEMDatabaseManager(spemDatabaseConnectionString);
            // LoadAppProperties, LoadServers, LoadLicense and LoadFeatures each catch their own
            // failures except LoadServers, so a bad property or license is logged and construction
            // continues.
            this.LoadAppProperties();
            this.LoadServers();
            this.LoadLicense();
            this.LoadFeatures();
            // The host web is optional. Any failure here is swallowed, leaving HostWeb null,
            // HostWebUrl null and LCID at 1033.
            try
            {
           this.HostWeb = SPControl.GetContextWeb(context);
            this.HostWebUrl = this.HostWeb.Url;
           this. LCID = Convert.ToUInt32(this.HostWeb.Locale.LCID);
            }
            catch { }
        }

        /// <summary>
        /// Called from Application Context
        /// </summary>
        public ApplicationManager()
        {
            // The application-context constructor does the same farm and version setup but skips
            // LoadServers, LoadLicense, LoadFeatures and the host web. In this mode the license
            // fields, Features, WFEServerCount and HostWeb keep their Init values.
            this.Init();

            this.LocalFarm = SPFarm.Local;
            this.FarmGuid = this.LocalFarm.Id;

            string key = this.FarmGuid.ToString("B").ToUpper();
            key = key.Replace("{", "");
            key = key.Replace("}", "");
            key = key.Replace("-", "");
            this.FarmKey = key;

            this.FarmServerCount = this.LocalFarm.Servers.Count;
            this.FarmSolutionsCount = this.LocalFarm.Solutions.Count;
            this.FarmVersion = this.LocalFarm.BuildVersion.ToString();
            if (this.FarmVersion.StartsWith("12"))
            {
                Common.CurrentSharePointVersion = Common.SharePointVersion12;
            }
            else if (this.FarmVersion.StartsWith("14"))
            {
                Common.CurrentSharePointVersion = Common.SharePointVersion14;
            }

            // Any exception from SharePointConfig is swallowed, leaving IsMOSSInstalled false as
            // set by Init.
            try
            {
                SharePointConfig config = new SharePointConfig();
                this.IsMOSSInstalled = config.IsMOSSInstalled;
            }
            catch
            {
            }

            // Same connection-string precondition as in the other constructor: a missing farm
            // property makes this line throw.
            string spemDatabaseConnectionString = this.LocalFarm.Properties[StaticStrings.SPEMDBConnectionString].ToString();
            this.SPEMDatabaseManager = new SPEMDatabaseManager(spemDatabaseConnectionString);
            this.LoadAppProperties();
        }

        #endregion

        #region Initializtion Methods

        /// <summary>
        /// Resets defaults and allocates the caches. It runs at the start of each constructor,
        /// before anything reads these members.
        /// </summary>
        private void Init()
        {
            this.Features = new List<Feature>(0);

            this.IsMOSSInstalled = false;
            this.LCID = 1033;
            // SqlDateTime.MinValue.Value is used instead of DateTime.MinValue so the default can
            // be stored in a SQL datetime column.
            this.LicenseMaintExpDate = SqlDateTime.MinValue.Value;
            this.LicenseProdExpDate = SqlDateTime.MinValue.Value;
            this.MaxRecordCount = 500000;
            this.SiteCache = new Dictionary<Guid, SPSite>(0);
            this.ShowCentralAdminSite = false;
            this.ShowMySiteHostSite = false;
            this.ShowSSPSite = false;
            this.DefaultTreeExpandLevel = 99;
            this.ShowFeatureMapping = false;
            this.FeatureScheduleTimeoutMinutes = 180;
            this.SqlCommandTimeout = 180;
            // WebCache and WebList together form the bounded web cache used by GetCacheWeb.
            // WebList is given capacity MAX_WEB_CACHE_SIZE because it never holds more than that
            // many entries.
            this.WebCache = new Dictionary<Guid, SPWeb>(0);
            this.WebList = new List<SPWeb>(MAX_WEB_CACHE_SIZE);
            this.ObjectPermissionManualTimeoutMinutes = 55;
        }

        /// <summary>
        /// Must be called after construction and before any hierarchy method or LoadFarmStats. It
        /// is the only place DatabaseManager and NonVerifiedWebApps get their working values.
        /// </summary>
        public void InitDatabaseManager(bool loadAllContentDatabases, UserFeature userFeature)
        {
            // SqlCommandTimeout and LocalFarm are already set by the constructor at this point, so
            // the DatabaseManager receives the configured timeout.
            DatabaseManager = new DatabaseManager(loadAllContentDatabases, SqlCommandTimeout, LocalFarm, userFeature);
            // The non-verified list comes from DatabaseManager. The ShowWebApplication overloads
            // then hide those web applications from every tree.
            NonVerifiedWebApps = new List<Guid>(DatabaseManager.NonVerifiedWebApps);

            // Failures in SharePointConfig or in loading usage databases are swallowed.
            // DatabaseManager is already assigned by then, so the tree methods still work without
            // usage data.
            try
            {
            SharePointConfig config = new SharePointConfig();
            IsMOSSInstalled = config.IsMOSSInstalled;
                // Usage databases are loaded only when SharePointConfig reports the server product
                // as installed, using its search connection strings.
                if (IsMOSSInstalled)
                {
                    DatabaseManager.LoadUsageDatabases(config.SearchApplicationSearchConnectionStrings);
                }                
            }
            catch
            {
            }
        }
        #endregion

        #region CleanEmptyDataNodes

        /// <summary>
        /// CleanEmpty Nodes
        /// </summary>
        private void CleanEmptyDataNodes(NodeData nodeDataFarm)
        {
            // Prunes a Farm node in two levels. Managed-path nodes with no sites are removed, and
            // surviving ones get a site count appended to their title. Web application nodes left
            // with no children are then removed.
            List<NodeData> listRootWebApps = new List<NodeData>(0);
            List<NodeData> listRootSites = null;

            foreach (NodeData nodeDataWebApp in nodeDataFarm.Children)
            {
                listRootSites = new List<NodeData>(0);
                // Removals are collected first and applied after the loop, because removing from
                // Children while enumerating it would invalidate the enumerator.
                foreach (NodeData nodeDataMP in nodeDataWebApp.Children)
                {
                    if (nodeDataMP.Children.Count == 0)
                    {
                        listRootSites.Add(nodeDataMP);
                    }
                    else
                    {
                        // Adds the child count with the "N0" format, which uses the current
                        // culture's group separator. A path titled "/sites/" with 1234 sites
                        // becomes "/sites/ (1,234)" under an English culture. Because the title
                        // changes, GetManagedPathNode must not run on this tree afterwards.
                        nodeDataMP.Title = string.Format("{0} ({1})", nodeDataMP.Title, nodeDataMP.Children.Count.ToString("N0"));
                    }
                }
                foreach (NodeData nodeDataMP in listRootSites)
                {
                    nodeDataWebApp.Children.Remove(nodeDataMP);
                }

                // A web application that had no managed paths at all is also removed here, not
                // only one whose paths were all emptied.
                if (nodeDataWebApp.Children.Count == 0)
                {
                    listRootWebApps.Add(nodeDataWebApp);
                }
            }

            foreach (NodeData nodeDataWeb in listRootWebApps)
            {
                nodeDataFarm.Children.Remove(nodeDataWeb);
            }
        }

        #endregion

        #region FindManaged Path

        /// <summary>
        /// Returns the Parent Managed Path Node
        /// </summary>
        private NodeData GetManagedPathNode(string siteUrl, NodeData nodeDataWebApp)
        {
            // Picks the managed-path node a site URL belongs under by scanning the web
            // application's children from last to first and taking the first title that occurs
            // anywhere in the URL.
            NodeData nodeDataMP = null;
            int count = nodeDataWebApp.Children.Count;
            // Scanning from the end means that, of two titles that both occur in the URL, the one
            // later in the sorted order from LoadManagedPaths wins. A URL ending "/sites/team"
            // matches "/sites/" rather than any earlier entry that also occurs in it.
            for (int index = (count - 1); index > -1; index--)
            {
                nodeDataMP = nodeDataWebApp.Children[index];
                // This is a substring test, not a prefix test. "(root)" never occurs in a URL, so
                // root-level sites always reach the fallback below.
                if (siteUrl.Contains(nodeDataMP.Title))
                {
                    break;
                }
                nodeDataMP = null;
            }
            // With no match the first child is used. If the web application has no children,
            // indexing [0] throws, and the callers' try blocks drop the site.
            if (nodeDataMP == null)
            {
                nodeDataMP = nodeDataWebApp.Children[0];
            }
            return nodeDataMP;
        }

        #endregion

        #region LoadWebsRecursive

        /// <summary>
        /// Loads the child websites into the display tree...
        /// </summary>
        public void LoadWebsRecursive(string siteCollectionUrl, string dataRelationName, DataRow dataRowParent, NodeData nodeDataParent)
        {
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;

            // Child rows come from a DataRelation on the row's table. Callers pass "RootChildren"
            // for a site's top web, and the recursion below passes "ChildChildren", so the DataSet
            // must define both relations.
            DataRow[] dataRowChildren = dataRowParent.GetChildRows(dataRelationName);
            foreach (DataRow dataRow in dataRowChildren)
            {
                // WebAppUrl and WebChildCount are read here and the results discarded. Each URL is
                // built from the siteCollectionUrl parameter instead.
                dataRow.GetStringValue("WebAppUrl");
                siteGuid = dataRow.GetGuidValue("SiteGuid");
                webGuid = dataRow.GetGuidValue("WebGuid");
                webTitle = dataRow.GetStringValue("WebTitle");
                webUrl = dataRow.GetStringValue("WebUrl");
                webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                webTemplateID = dataRow.GetIntValue("WebTemplateID");
                webConfigID = dataRow.GetIntValue("WebConfigID");
                dataRow.GetIntValue("WebChildCount");

                // Each child sits in its own try, so a failure drops that web and its whole
                // subtree while its siblings are still added.
                try
                {
                    // The tooltip is the site collection URL, after CleanEndingSlash, joined to
                    // the web's relative URL with "/". Because siteCollectionUrl is passed down
                    // unchanged, every level is relative to the same site collection URL.
                    NodeData nodeDataWeb = new NodeData(NodeDataType.Web)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = nodeDataParent.WebAppGuid,
                        SiteGuid = siteGuid,
                        WebGuid = webGuid,
                        SecurityGuid = webSecurityGuid,
                        Title = webTitle,
                        ToolTip = string.Format("{0}/{1}", siteCollectionUrl.CleanEndingSlash(), webUrl),
                        ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID)
                    };
                    nodeDataParent.Children.Add(nodeDataWeb);

                    // The unique icon set in the initializer is overwritten here. The final icon
                    // depends on IsSecurityInherited: a web whose own GUID equals its security
                    // GUID keeps the unique icon, and any other web gets the inherited one.
                    if (this.IsSecurityInherited(webGuid, webSecurityGuid))
                    {
                        nodeDataWeb.ImageUrl = this.GetIconInheritedUrl(webTemplateID, webConfigID);
                    }
                    else
                    {
                        nodeDataWeb.ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID);
                    }

                    // The node is added to its parent before recursing, so a failure deeper down
                    // still leaves this web in the tree.
                    this.LoadWebsRecursive(siteCollectionUrl, "ChildChildren", dataRow, nodeDataWeb);
                }
                catch
                {
                }
            }
        }

        #endregion

        #region GetFarmHierarchySites

        #region GetFarmHierarchySitesAll

        /// <summary>
        /// Builds the full farm tree with no per-user filtering: web applications, managed paths
        /// and site collections, without child webs, pruned by CleanEmptyDataNodes.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySitesAll()
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            // The NodeDataCollection returned holds only the single Farm node. Its children are
            // replaced wholesale here.
            nodeDataFarm.Children = GetFarmWebAppsSites();
            // Pruning runs after all sites are attached, so managed paths that received no site,
            // and web applications left empty, are removed.
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebAppsSites()
        {
            // Only ShowWebApplication(webApp) is applied, which checks non-verified status only
            // for the administration web application. A non-verified ordinary web application is
            // therefore included in this tree.
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if  (this.ShowWebApplication(webApp))
                {
                nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                {
                    FarmGuid = FarmGuid,
                    WebAppGuid = webApp.Id,
                    ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                    Title = webApp.DisplayName,
                    ToolTip = webApp.DisplayName
                };
                nodeDataCollectionWebApps.Add(nodeDataWebApp);
                // Managed paths must be loaded before sites, because LoadSites places each site
                // under one of these path nodes through GetManagedPathNode.
                LoadManagedPaths(webApp, nodeDataWebApp);
                LoadSites(webApp, nodeDataWebApp);
            }
            }
            return nodeDataCollectionWebApps;
        }

        #endregion

        #region GetFarmHierarchyWebApps

        /// <summary>
        /// Builds a two-level tree, farm and permitted web applications, with no managed paths or
        /// sites.
        /// </summary>
        public NodeDataCollection GetFarmHierarchyWebApps(UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            // CleanEmptyDataNodes is not called here. Every web application node has no children,
            // so pruning would remove all of them.
            nodeDataFarm.Children = GetFarmWebApps(currentUserFeature);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebApps(UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                // Both ShowWebApplication overloads must agree. The first hides the administration
                // web application unless ShowCentralAdminSite is set, and the second applies the
                // non-verified list and the user's rights.
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                }
            }
            return nodeDataCollectionWebApps;
        }
        #endregion

        #region GetFarmHierarchySites

        /// <summary>
        /// Same shape as GetFarmHierarchySitesAll, but web applications and site collections are
        /// filtered by the current user's rights.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySites(UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            nodeDataFarm.Children = GetFarmWebAppsSites(currentUserFeature);
            
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebAppsSites(UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    LoadManagedPaths(webApp, nodeDataWebApp);
                    // The user overload of LoadSites matches managed paths on the site's relative
                    // URL alone; see the note there.
                    LoadSites(webApp, nodeDataWebApp, currentUserFeature);
                }
            }
            return nodeDataCollectionWebApps;
        }
        #endregion

        #region LoadManagedPaths

        /// <summary>
        /// Loads the Managed Paths into the display tree
        /// </summary>
        private void LoadManagedPaths(SPWebApplication webApp, NodeData nodeDataWebApp)
        {
            // A SortedList keyed by the display text gives the managed paths a stable sorted
            // order, which GetManagedPathNode relies on for its backward scan and its first-child
            // fallback. A duplicate display text would throw from Add, and nothing here catches
            // it.
            SortedList<string, NodeData> managedPathNodeList = new SortedList<string, NodeData>(0);

            SPPrefixCollection managedPaths = webApp.Prefixes;
            string managedPath;
            NodeData nodeDataPrefix;
            foreach (SPPrefix managedPathObj in managedPaths)
            {
                managedPath = managedPathObj.Name;
                // The empty prefix name is shown as "(root)". Since that text never appears in a
                // URL, sites under it are placed only through the fallback in GetManagedPathNode.
                if (managedPath.Length == 0)
                {
                    managedPath = "(root)";
                }
                else
                {
                    // Wrapping the name in slashes, such as "/sites/", lets the substring match in
                    // GetManagedPathNode hit only a whole path segment.
                    managedPath = string.Format("/{0}/", managedPathObj.Name);
                }

                nodeDataPrefix = new NodeData(NodeDataType.Prefix)
                {
                    FarmGuid = FarmGuid,
                    WebAppGuid = webApp.Id,
                    ManagedPathText = managedPath,
                    Title = managedPath,
                    ToolTip = "Managed Path",
                    ImageUrl = "/_layouts/spem/assets/images/foldersitecollections.png",
                    ParentValue = nodeDataWebApp.Value
                };

                managedPathNodeList.Add(managedPath, nodeDataPrefix);                
            }

            // Nodes are added in the sorted key order, not in the order SharePoint returns the
            // prefixes.
            foreach (NodeData managedPathNode in managedPathNodeList.Values)
            {
                nodeDataWebApp.Children.Add(managedPathNode);
            }
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        private void LoadSites(SPWebApplication webApp, NodeData nodeDataWebApp)
        {
            string siteCollectionUrl;
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;

            // One row per site collection of this web application, read from the content
            // databases. The DataTable is disposed when the loop ends.
            using (DataTable dataTableSites = this.DatabaseManager.GetWebApplicationSiteCollections(webApp.Id))
            {
                foreach (DataRow dataRow in dataTableSites.Rows)
                {
                    // Here WebAppUrl becomes part of the site URL. It is concatenated with WebUrl
                    // into the tooltip and the managed-path match key.
                    siteCollectionUrl = dataRow.GetStringValue("WebAppUrl");
                    siteGuid = dataRow.GetGuidValue("SiteGuid");
                    webGuid = dataRow.GetGuidValue("WebGuid");
                    webTitle = dataRow.GetStringValue("WebTitle");
                    webUrl = dataRow.GetStringValue("WebUrl");
                    webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                    webTemplateID = dataRow.GetIntValue("WebTemplateID");
                    webConfigID = dataRow.GetIntValue("WebConfigID");
                    dataRow.GetIntValue("WebChildCount");

                    // Applies only the template-based Show options. There is no user check in this
                    // overload.
                    if (this.ShowSiteCollection(webTemplateID, webConfigID))
                    {
                        // Plain concatenation with no separator, so WebAppUrl and WebUrl must
                        // already join into a valid URL.
                        string webUrlTitle = siteCollectionUrl + webUrl;
                        try
                        {
                            NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                            {
                                FarmGuid = this.FarmGuid,
                                WebAppGuid = webApp.Id,
                                SiteGuid = siteGuid,
                                WebGuid = webGuid,
                                SecurityGuid = webSecurityGuid,
                                Title = webTitle,
                                ToolTip = webUrlTitle,
                                ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID)
                            };

                            // GetManagedPathNode never returns null but can throw when the web
                            // application has no path nodes. That exception is caught below and
                            // the site is skipped.
                            NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                            if (nodeDataManagedPath != null)
                            {
                                nodeDataManagedPath.Children.Add(nodeDataSite);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        private void LoadSites(SPWebApplication webApp, NodeData nodeDataWebApp, UserFeature currentUserFeature)
        {
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;

            // The user-filtered overload of LoadSites. It reads the same table as the overload
            // above but shows sites only when the user's rights allow it.
            using (DataTable dataTableSites = this.DatabaseManager.GetWebApplicationSiteCollections(webApp.Id))
            {
                foreach (DataRow dataRow in dataTableSites.Rows)
                {
                    dataRow.GetStringValue("WebAppUrl");
                    siteGuid = dataRow.GetGuidValue("SiteGuid");
                    webGuid = dataRow.GetGuidValue("WebGuid");
                    webTitle = dataRow.GetStringValue("WebTitle");
                    webUrl = dataRow.GetStringValue("WebUrl");
                    webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                    webTemplateID = dataRow.GetIntValue("WebTemplateID");
                    webConfigID = dataRow.GetIntValue("WebConfigID");
                    dataRow.GetIntValue("WebChildCount");

                    // The rights check receives an empty prefix name, so CanExecutePrefixFull is
                    // asked about "" rather than the site's managed path.
                    if (this.ShowSiteCollection(webTemplateID, webConfigID) && this.ShowSiteCollection(webApp.Id, "", webTemplateID, webConfigID, siteGuid, currentUserFeature))
                    {
                        // Unlike the other overload, only the relative WebUrl is used for both the
                        // tooltip and the managed-path match. A site placed correctly by the other
                        // overload could land under a different path node here.
                        string webUrlTitle = webUrl;
                        try
                        {
                            NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                            {
                                FarmGuid = this.FarmGuid,
                                WebAppGuid = webApp.Id,
                                SiteGuid = siteGuid,
                                WebGuid = webGuid,
                                SecurityGuid = webSecurityGuid,
                                Title = webTitle,
                                ToolTip = webUrlTitle,
                                ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID)
                            };

                            NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                            if (nodeDataManagedPath != null)
                            {
                                nodeDataManagedPath.Children.Add(nodeDataSite);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        #endregion 

        #region GetFarmHierarchySitesRecursive

        /// <summary>
        /// Builds a user-filtered tree down to every web, using the hierarchy DataSet with its
        /// RootSites table and the RootChildren and ChildChildren relations.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySitesRecursive(UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            nodeDataFarm.Children = GetFarmWebAppsRecursive(currentUserFeature);
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebAppsRecursive(UserFeature currentUserFeature)
        {
            // Identical filtering to GetFarmWebAppsSites(UserFeature). Only the site loader
            // differs.
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    LoadManagedPaths(webApp, nodeDataWebApp);
                    LoadSitesRecursive(webApp, nodeDataWebApp, currentUserFeature);
                }
            }
            return nodeDataCollectionWebApps;
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        private void LoadSitesRecursive(SPWebApplication webApp, NodeData nodeDataWebApp, UserFeature currentUserFeature)
        {
            string siteCollectionUrl;
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;
            int webChildCount;
            int webRoleCount;

            // GetWebApplicationSites returns a DataSet whose relations drive LoadWebsRecursive.
            // The DataSet stays alive until the whole subtree for every root site has been built.
            using (DataSet dataSetHierarchy = this.DatabaseManager.GetWebApplicationSites(webApp.Id))
            {
                // The table must be named "RootSites". If it is missing, dataTableSites is null
                // and the loop throws.
                DataTable dataTableSites = dataSetHierarchy.Tables["RootSites"];
                foreach (DataRow dataRow in dataTableSites.Rows)
                {
                    siteCollectionUrl = dataRow.GetStringValue("WebAppUrl");
                    siteGuid = dataRow.GetGuidValue("SiteGuid");
                    webGuid = dataRow.GetGuidValue("WebGuid");
                    webTitle = dataRow.GetStringValue("WebTitle");
                    webUrl = dataRow.GetStringValue("WebUrl");
                    webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                    webTemplateID = dataRow.GetIntValue("WebTemplateID");
                    webConfigID = dataRow.GetIntValue("WebConfigID");
                    // Child and role counts are stored on the node only in this loader. Other
                    // loaders read WebChildCount and discard it, and do not read WebRoleCount.
                    webChildCount = dataRow.GetIntValue("WebChildCount");
                    webRoleCount = dataRow.GetIntValue("WebRoleCount");

                    if (this.ShowSiteCollection(webTemplateID, webConfigID) && this.ShowSiteCollection(webApp.Id, "", webTemplateID, webConfigID, siteGuid, currentUserFeature))
                    {
                        // The full site URL is both the managed-path match key and the base that
                        // LoadWebsRecursive prefixes to every child web's tooltip.
                        string webUrlTitle = siteCollectionUrl + webUrl;
                        try
                        {
                            NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                            {
                                FarmGuid = this.FarmGuid,
                                WebAppGuid = webApp.Id,
                                SiteGuid = siteGuid,
                                WebGuid = webGuid,
                                SecurityGuid = webSecurityGuid,
                                Title = webTitle,
                                ToolTip = webUrlTitle,
                                ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID),
                                WebChildCount = webChildCount,
                                WebRoleCount = webRoleCount
                            };

                            NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                            if (nodeDataManagedPath != null)
                            {
                                nodeDataManagedPath.Children.Add(nodeDataSite);
                                // Child webs are loaded only after the site node is attached, and
                                // only when a managed-path node was found.
                                this.LoadWebsRecursive(
                                    webUrlTitle,
                                    "RootChildren",
                                    dataRow,
                                    nodeDataSite);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region GetFarmHierarchySingleSiteRecursive

        /// <summary>
        /// Builds a tree holding a single site collection and all its webs. Every permitted web
        /// application is still visited, and pruning removes the ones that end up empty.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySingleSiteRecursive(Guid siteGuid, UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            nodeDataFarm.Children = GetFarmWebAppSingleSiteRecursive(siteGuid, currentUserFeature);
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebAppSingleSiteRecursive(Guid siteGuid, UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    LoadManagedPaths(webApp, nodeDataWebApp);
                    // LoadManagedPaths runs for every web application, including those that do not
                    // contain the site. Those are then emptied out by CleanEmptyDataNodes.
                    LoadSingleSiteRecursive(siteGuid, webApp, nodeDataWebApp);
                }
            }
            return nodeDataCollectionWebApps;
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        private void LoadSingleSiteRecursive(Guid siteGuidParent, SPWebApplication webApp, NodeData nodeDataWebApp)
        {
            string siteCollectionUrl;
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;

            // The DataSet and its RootSites table are disposed in nested usings. The table is
            // released first, after the recursive load has finished using its relations.
            using (DataSet dataSetHierarchy = this.DatabaseManager.GetWebApplicationSites(webApp.Id))
            {
                using (DataTable dataTableSites = dataSetHierarchy.Tables["RootSites"])
                {
                    foreach (DataRow dataRow in dataTableSites.Rows)
                    {
                        siteCollectionUrl = dataRow.GetStringValue("WebAppUrl");
                        siteGuid = dataRow.GetGuidValue("SiteGuid");
                        webGuid = dataRow.GetGuidValue("WebGuid");
                        webTitle = dataRow.GetStringValue("WebTitle");
                        webUrl = dataRow.GetStringValue("WebUrl");
                        webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                        webTemplateID = dataRow.GetIntValue("WebTemplateID");
                        webConfigID = dataRow.GetIntValue("WebConfigID");
                        dataRow.GetIntValue("WebChildCount");

                        // The rows are filtered by GUID equality with siteGuidParent and the
                        // template Show options only. No user-rights check is made on the site
                        // itself here, only on its web application.
                        if (this.ShowSiteCollection(webTemplateID, webConfigID) && siteGuid.Equals(siteGuidParent))
                        {
                            string webUrlTitle = siteCollectionUrl + webUrl;
                            try
                            {
                                NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                                {
                                    FarmGuid = this.FarmGuid,
                                    WebAppGuid = webApp.Id,
                                    SiteGuid = siteGuid,
                                    WebGuid = webGuid,
                                    SecurityGuid = webSecurityGuid,
                                    Title = webTitle,
                                    ToolTip = webUrlTitle,
                                    ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID)
                                };

                                NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                                if (nodeDataManagedPath != null)
                                {
                                    nodeDataManagedPath.Children.Add(nodeDataSite);
                                    this.LoadWebsRecursive(
                                        webUrlTitle,
                                        "RootChildren",
                                        dataRow,
                                        nodeDataSite);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

            }
        }
        #endregion

        #region GetFarmHierarchySitesRecursive

        /// <summary>
        /// An overload of GetFarmHierarchySitesRecursive that limits the tree to the site
        /// collection GUIDs in listSiteCollections, with full web subtrees under each.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySitesRecursive(List<Guid> listSiteCollections, UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            nodeDataFarm.Children = GetFarmWebAppsRecursive(listSiteCollections, currentUserFeature);
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmWebAppsRecursive(List<Guid> listSiteCollections, UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    LoadManagedPaths(webApp, nodeDataWebApp);
                    // The site list is checked per row in LoadSitesRecursive. The user's rights
                    // are applied only at the web application level.
                    LoadSitesRecursive(listSiteCollections, webApp, nodeDataWebApp);
                }
            }
            return nodeDataCollectionWebApps;
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        private void LoadSitesRecursive(List<Guid> listSiteCollections, SPWebApplication webApp, NodeData nodeDataWebApp)
        {
            string siteCollectionUrl;
            Guid siteGuid;
            Guid webGuid;
            string webTitle;
            string webUrl;
            Guid webSecurityGuid;
            int webTemplateID;
            int webConfigID;

            using (DataSet dataSetHierarchy = this.DatabaseManager.GetWebApplicationSites(webApp.Id))
            {
                using (DataTable dataTableSites = dataSetHierarchy.Tables["RootSites"])
                {
                    foreach (DataRow dataRow in dataTableSites.Rows)
                    {
                        siteCollectionUrl = dataRow.GetStringValue("WebAppUrl");
                        siteGuid = dataRow.GetGuidValue("SiteGuid");
                        webGuid = dataRow.GetGuidValue("WebGuid");
                        webTitle = dataRow.GetStringValue("WebTitle");
                        webUrl = dataRow.GetStringValue("WebUrl");
                        webSecurityGuid = dataRow.GetGuidValue("WebSecurityGuid");
                        webTemplateID = dataRow.GetIntValue("WebTemplateID");
                        webConfigID = dataRow.GetIntValue("WebConfigID");
                        dataRow.GetIntValue("WebChildCount");
                        
                            // List.Contains is a linear search, so cost grows with rows times list
                            // size. An empty list yields no sites, and every web application is
                            // then pruned away.
                            if (listSiteCollections.Contains(siteGuid) && this.ShowSiteCollection(webTemplateID, webConfigID))
                        {
                            string webUrlTitle = siteCollectionUrl + webUrl;
                            try
                            {
                                NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                                {
                                    FarmGuid = this.FarmGuid,
                                    WebAppGuid = webApp.Id,
                                    SiteGuid = siteGuid,
                                    WebGuid = webGuid,
                                    SecurityGuid = webSecurityGuid,
                                    Title = webTitle,
                                    ToolTip = webUrlTitle,
                                    ImageUrl = this.GetIconUniqueUrl(webTemplateID, webConfigID)
                                };

                                NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                                if (nodeDataManagedPath != null)
                                {
                                    nodeDataManagedPath.Children.Add(nodeDataSite);
                                    this.LoadWebsRecursive(webUrlTitle, "RootChildren", dataRow, nodeDataSite);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

            }
        }
        #endregion

        #region GetFarmHierarchySecurityAccountSitesRecursive

        /// <summary>
        /// Builds the tree showing where a security member has access. Root and child site rows
        /// come from the caller's DataSet rather than the database, and web application icons
        /// reflect the member's web application policy.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySecurityAccountSitesRecursive(
            bool showAllSites,
            DataSet dataSet,
            SecurityMember securityMember,
            UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            // The caller's DataSet must contain "RootSites" and "ChildSites" tables with the
            // access flag columns read in LoadSecurityAccountSitesRecursive.
            nodeDataFarm.Children = GetFarmSecurityAccountWebAppsRecursive(showAllSites, dataSet, securityMember, currentUserFeature);
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmSecurityAccountWebAppsRecursive(
            bool showAllSites,
            DataSet dataSet, 
            SecurityMember securityMember,
            UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    // Two flags summarise all policy bindings: any binding with a non-empty deny
                    // mask sets the deny flag, and any with a non-empty grant mask sets the grant
                    // flag.
                    bool userHasPolicyGrant = false;
                    bool userHasPolicyDeny = false;
                    // GetUserWebAppPolicy comes from the SPEM extensions. A null result means no
                    // policy for the member, and the node keeps the plain web application icon and
                    // name tooltip.
                    SPPolicy spPolicy = webApp.GetUserWebAppPolicy(securityMember);
                    if (spPolicy != null)
                    {
                        foreach(SPPolicyRole spPolicyRole in spPolicy.PolicyRoleBindings)
                        {
                            if (spPolicyRole.DenyRightsMask != SPBasePermissions.EmptyMask) 
                            { 
                                userHasPolicyDeny = true;
                            }
                            if (spPolicyRole.GrantRightsMask != SPBasePermissions.EmptyMask)
                            { 
                                userHasPolicyGrant = true;
                            }
                        }
                        // Both flags select the mixed icon, and deny alone selects the deny icon.
                        // Every other case, including a policy with no bindings or only empty
                        // masks, falls to the grant icon and tooltip.
                        if (userHasPolicyDeny && userHasPolicyGrant != false)
                        {
                            nodeDataWebApp.ImageUrl = "/_layouts/spem/assets/images/PolicyMix.png";
                            nodeDataWebApp.ToolTip = "Web Application w/Grant & Deny Policy";
                        }
                        else if (userHasPolicyDeny)
                        {
                            nodeDataWebApp.ImageUrl = "/_layouts/spem/assets/images/PolicyDeny.png";
                            nodeDataWebApp.ToolTip = "Web Application w/Deny Policy";
                        }
                        else
                        {
                            nodeDataWebApp.ImageUrl = "/_layouts/spem/assets/images/PolicyAccess.png";
                            nodeDataWebApp.ToolTip = "Web Application w/Grant Policy";
                        }
                    }

                    LoadManagedPaths(webApp, nodeDataWebApp);
                    // Managed paths are loaded regardless of the policy outcome, and sites then
                    // come from the caller's DataSet.
                    LoadSecurityAccountSitesRecursive(showAllSites, dataSet, securityMember, webApp, nodeDataWebApp);
                }
            }
            return nodeDataCollectionWebApps;
        }

        /// <summary>
        /// Loads the user access websites into the display tree...
        /// </summary>
        private void LoadSecurityAccountSitesRecursive(
            bool showAllSites,
            DataSet dataSet, 
            SecurityMember securityMember,
            SPWebApplication webApp,
            NodeData nodeDataWebApp)
        {
            Guid siteGuid;
            Guid webGuid;
            Guid webSecurityGuid;
            string webTitle;
            int webTemplateID;
            int webConfigID;
            string webAppUrl;
            string webUrl;
            bool userIsSiteAdmin;
            bool userHasAccess;
            bool userHasLimitedAccess;
            bool userHasPathAccess;

            // Both tables come from the caller's DataSet. A missing "ChildSites" table is only
            // noticed when Select is called on it in LoadSecurityAccountWebsRecursive, and that
            // throw is caught per site.
            DataTable dataTableSites = dataSet.Tables["RootSites"];
            DataTable dataTableChildSites = dataSet.Tables["ChildSites"];
            // The rows are filtered in memory with a DataTable.Select expression comparing
            // WebAppGuid to this web application's GUID as text.
            DataRow[] rootSiteDataRows = dataTableSites.Select(string.Format("WebAppGuid = '{0}'", webApp.Id));
            foreach (DataRow dataRow in rootSiteDataRows)
            {
                siteGuid = dataRow.GetGuidValue("SiteGuid");
                webGuid = dataRow.GetGuidValue("WebGuid");
                // These tables use a "SecurityGuid" column, whereas the database-backed loaders
                // read "WebSecurityGuid".
                webSecurityGuid = dataRow.GetGuidValue("SecurityGuid");
                webTitle = dataRow.GetStringValue("WebTitle");
                webTemplateID = dataRow.GetIntValue("WebTemplateID");
                webConfigID = dataRow.GetIntValue("WebConfigID");
                webAppUrl = dataRow.GetStringValue("WebAppUrl");
                webUrl = dataRow.GetStringValue("WebUrl");
                dataRow.GetIntValue("WebChildCount");
                // The site-admin flag affects only the icon. It is not one of the flags that
                // decide whether the site is shown.
                userIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin",false);
                userHasAccess = dataRow.GetBoolValue("UserHasAccess", false);
                userHasLimitedAccess = dataRow.GetBoolValue("UserHasLimitedAccess", false);
                userHasPathAccess = dataRow.GetBoolValue("UserHasPathAccess", false);

                // Unless showAllSites is set, a site appears only if at least one of the access,
                // limited-access or path-access flags is true. A row with only UserIsSiteAdmin
                // true is hidden.
                bool showSite = false;
                if (showAllSites)
                {
                    showSite = true;
                }
                else if (userHasAccess == true || userHasLimitedAccess != false || userHasPathAccess != false)
                {
                    showSite = true;
                }

                if (showSite)
                {
                    string webUrlTitle = webAppUrl + webUrl;
                    try
                    {
                        // The icon is chosen by Common.GetSiteUserAccessImageUrl from the four
                        // flags and the web and security GUIDs, in place of the template-based
                        // icons used elsewhere.
                        NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                        {
                            FarmGuid = this.FarmGuid,
                            WebAppGuid = webApp.Id,
                            SiteGuid = siteGuid,
                            WebGuid = webGuid,
                            SecurityGuid = webSecurityGuid,
                            Title = webTitle,
                            ToolTip = webUrlTitle,
                            ImageUrl = Common.GetSiteUserAccessImageUrl(
                                userIsSiteAdmin, 
                                userHasAccess, 
                                userHasLimitedAccess, 
                                userHasPathAccess, 
                                webGuid, 
                                webSecurityGuid)
                        };

                        NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                        if (nodeDataManagedPath != null)
                        {
                            nodeDataManagedPath.Children.Add(nodeDataSite);
                            // Child webs are loaded from the ChildSites table by parent GUID,
                            // starting from this site node's WebGuid.
                            this.LoadSecurityAccountWebsRecursive(
                                webUrlTitle, 
                                dataTableChildSites, 
                                nodeDataSite);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Loads the user access websites into the display tree...
        /// </summary>
        public void LoadSecurityAccountWebsRecursive(string siteCollectionUrl, DataTable dataTableChildSites, NodeData nodeDataParent)
        {
            Guid siteGuid;
            Guid webGuid;
            Guid webSecurityGuid;
            string webTitle;
            int webTemplateID;
            int webConfigID;
            string webAppUrl;
            string webUrl;
            bool userIsSiteAdmin;
            bool userHasAccess;
            bool userHasLimitedAccess;
            bool userHasPathAccess;

            // The children of a node are the ChildSites rows whose ParentWebGuid equals the node's
            // WebGuid, sorted by WebTitle. Recursion stops when a web has no child rows.
            DataRow[] dataRowChildren = dataTableChildSites.Select(string.Format("ParentWebGuid = '{0}'", nodeDataParent.WebGuid),"WebTitle");
            // No access-flag filter applies at this level. Every child row is added, and the flags
            // only pick its icon.
            foreach (DataRow dataRow in dataRowChildren)
            {
                siteGuid = dataRow.GetGuidValue("SiteGuid");
                webGuid = dataRow.GetGuidValue("WebGuid");
                webSecurityGuid = dataRow.GetGuidValue("SecurityGuid");
                webTitle = dataRow.GetStringValue("WebTitle");
                webTemplateID = dataRow.GetIntValue("WebTemplateID");
                webConfigID = dataRow.GetIntValue("WebConfigID");
                webAppUrl = dataRow.GetStringValue("WebAppUrl");
                webUrl = dataRow.GetStringValue("WebUrl");
                dataRow.GetIntValue("WebChildCount");
                userIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin", false);
                userHasAccess = dataRow.GetBoolValue("UserHasAccess", false);
                userHasLimitedAccess = dataRow.GetBoolValue("UserHasLimitedAccess", false);
                userHasPathAccess = dataRow.GetBoolValue("UserHasPathAccess", false);

                try
                {
                    // The tooltip joins siteCollectionUrl and WebUrl with "/" without
                    // CleanEndingSlash, so a trailing slash on the site URL gives a double slash.
                    NodeData nodeDataWeb = new NodeData(NodeDataType.Web)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = nodeDataParent.WebAppGuid,
                        SiteGuid = siteGuid,
                        WebGuid = webGuid,
                        SecurityGuid = webSecurityGuid,
                        Title = webTitle,
                        ToolTip = string.Format("{0}/{1}", siteCollectionUrl, webUrl),
                        ImageUrl = Common.GetSiteUserAccessImageUrl(
                                userIsSiteAdmin,
                                userHasAccess,
                                userHasLimitedAccess,
                                userHasPathAccess,
                                webGuid,
                                webSecurityGuid)
                    };
                    nodeDataParent.Children.Add(nodeDataWeb);

                    // The node is attached before recursing, and each child has its own try, so a
                    // failure drops only that child's subtree.
                    LoadSecurityAccountWebsRecursive(
                        siteCollectionUrl, 
                        dataTableChildSites, 
                        nodeDataWeb);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region GetFarmHierarchySPGroupSitesRecursive

        /// <summary>
        /// Same structure as the security-account tree but without a security member, so web
        /// application nodes keep the plain icon and no policy lookup is done.
        /// </summary>
        public NodeDataCollection GetFarmHierarchySPGroupSitesRecursive(            
            bool showAllSites,
            DataSet dataSet,
            UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionFarm = new NodeDataCollection(0);

            NodeData nodeDataFarm = new NodeData(NodeDataType.Farm)
            {
                FarmGuid = this.FarmGuid,
                ImageUrl = "/_layouts/spem/assets/images/farm.png",
                Title = "SharePoint Farm",
                ToolTip = "SharePoint Farm"
            };
            nodeDataCollectionFarm.Add(nodeDataFarm);

            nodeDataFarm.Children = GetFarmSPGroupWebAppsRecursive(showAllSites, dataSet, currentUserFeature);
            CleanEmptyDataNodes(nodeDataFarm);

            return nodeDataCollectionFarm;
        }

        /// <summary>
        /// Returns Farm Hierarchy Site Collections
        /// </summary>
        private NodeDataCollection GetFarmSPGroupWebAppsRecursive(
            bool showAllSites,
            DataSet dataSet,
            UserFeature currentUserFeature)
        {
            NodeDataCollection nodeDataCollectionWebApps = new NodeDataCollection(0);
            List<SPWebApplication> listWebApplications = this.GetWebApplications();
            NodeData nodeDataWebApp;
            foreach (SPWebApplication webApp in listWebApplications)
            {
                if (this.ShowWebApplication(webApp) && this.ShowWebApplication(webApp.Id, currentUserFeature))
                {
                    nodeDataWebApp = new NodeData(NodeDataType.WebApplication)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = webApp.Id,
                        ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                        Title = webApp.DisplayName,
                        ToolTip = webApp.DisplayName
                    };
                    nodeDataCollectionWebApps.Add(nodeDataWebApp);
                    LoadManagedPaths(webApp, nodeDataWebApp);
                    // The showAllSites flag and DataSet columns are used exactly as in
                    // LoadSecurityAccountSitesRecursive.
                    LoadSPGroupSitesRecursive(showAllSites, dataSet, webApp, nodeDataWebApp);
                }
            }
            return nodeDataCollectionWebApps;
        }

        /// <summary>
        /// Loads the user access websites into the display tree...
        /// </summary>
        private void LoadSPGroupSitesRecursive(
            bool showAllSites,
            DataSet dataSet,
            SPWebApplication webApp,
            NodeData nodeDataWebApp)
        {
            Guid siteGuid;
            Guid webGuid;
            Guid webSecurityGuid;
            string webTitle;
            int webTemplateID;
            int webConfigID;
            string webAppUrl;
            string webUrl;

            bool userIsSiteAdmin;
            bool userHasAccess;
            bool userHasLimitedAccess;
            bool userHasPathAccess;

            DataTable dataTableSites = dataSet.Tables["RootSites"];
            DataTable dataTableChildSites = dataSet.Tables["ChildSites"];
            DataRow[] rootSiteDataRows = dataTableSites.Select(string.Format("WebAppGuid = '{0}'", webApp.Id));
            foreach (DataRow dataRow in rootSiteDataRows)
            {
                siteGuid = dataRow.GetGuidValue("SiteGuid");
                webGuid = dataRow.GetGuidValue("WebGuid");
                webSecurityGuid = dataRow.GetGuidValue("SecurityGuid");
                webTitle = dataRow.GetStringValue("WebTitle");
                webTemplateID = dataRow.GetIntValue("WebTemplateID");
                webConfigID = dataRow.GetIntValue("WebConfigID");
                webAppUrl = dataRow.GetStringValue("WebAppUrl");
                webUrl = dataRow.GetStringValue("WebUrl");
                dataRow.GetIntValue("WebChildCount");

                userIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin", false);
                userHasAccess = dataRow.GetBoolValue("UserHasAccess", false);
                userHasLimitedAccess = dataRow.GetBoolValue("UserHasLimitedAccess", false);
                userHasPathAccess = dataRow.GetBoolValue("UserHasPathAccess", false);

                // Same visibility rule as the security-account loader: showAllSites, or any of the
                // access, limited-access or path-access flags.
                bool showSite = false;
                if (showAllSites)
                {
                    showSite = true;
                }
                else if (userHasAccess == true || userHasLimitedAccess != false || userHasPathAccess != false)
                {
                    showSite = true;
                }

                if (showSite)
                {
                    string webUrlTitle = webAppUrl + webUrl;
                    try
                    {
                        NodeData nodeDataSite = new NodeData(NodeDataType.Site)
                        {
                            FarmGuid = FarmGuid,
                            WebAppGuid = webApp.Id,
                            SiteGuid = siteGuid,
                            WebGuid = webGuid,
                            SecurityGuid = webSecurityGuid,
                            Title = webTitle,
                            ToolTip = webUrlTitle,
                            ImageUrl = Common.GetSiteUserAccessImageUrl(
                                userIsSiteAdmin,
                                userHasAccess,
                                userHasLimitedAccess,
                                userHasPathAccess,
                                webGuid,
                                webSecurityGuid)
                        };

                        NodeData nodeDataManagedPath = this.GetManagedPathNode(webUrlTitle, nodeDataWebApp);
                        if (nodeDataManagedPath != null)
                        {
                            nodeDataManagedPath.Children.Add(nodeDataSite);
                            // The first level of child webs is built by LoadSPGroupWebsRecursive,
                            // which hands deeper levels to LoadSecurityAccountWebsRecursive.
                            this.LoadSPGroupWebsRecursive(
                                webUrlTitle,
                                dataTableChildSites,
                                nodeDataSite);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Loads the websites into the display tree...
        /// </summary>
        public void LoadSPGroupWebsRecursive(string siteCollectionUrl, DataTable dataTableChildSites, NodeData nodeDataParent)
        {
            Guid siteGuid;
            Guid webGuid;
            Guid webSecurityGuid;
            string webTitle;
            int webTemplateID;
            int webConfigID;
            string webAppUrl;
            string webUrl;
            bool userIsSiteAdmin;
            bool userHasAccess;
            bool userHasLimitedAccess;
            bool userHasPathAccess;

            // Selects child rows by ParentWebGuid sorted by WebTitle, exactly as
            // LoadSecurityAccountWebsRecursive does.
            DataRow[] dataRowChildren = dataTableChildSites.Select(string.Format("ParentWebGuid = '{0}'", nodeDataParent.WebGuid),"WebTitle");
            foreach (DataRow dataRow in dataRowChildren)
            {
                siteGuid = dataRow.GetGuidValue("SiteGuid");
                webGuid = dataRow.GetGuidValue("WebGuid");
                webSecurityGuid = dataRow.GetGuidValue("SecurityGuid");
                webTitle = dataRow.GetStringValue("WebTitle");
                webTemplateID = dataRow.GetIntValue("WebTemplateID");
                webConfigID = dataRow.GetIntValue("WebConfigID");
                webAppUrl = dataRow.GetStringValue("WebAppUrl");
                webUrl = dataRow.GetStringValue("WebUrl");
                dataRow.GetIntValue("WebChildCount");
                userIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin", false);
                userHasAccess = dataRow.GetBoolValue("UserHasAccess", false);
                userHasLimitedAccess = dataRow.GetBoolValue("UserHasLimitedAccess", false);
                userHasPathAccess = dataRow.GetBoolValue("UserHasPathAccess", false);

                try
                {
                    NodeData nodeDataWeb = new NodeData(NodeDataType.Web)
                    {
                        FarmGuid = this.FarmGuid,
                        WebAppGuid = nodeDataParent.WebAppGuid,
                        SiteGuid = siteGuid,
                        WebGuid = webGuid,
                        SecurityGuid = webSecurityGuid,
                        Title = webTitle,
                        ToolTip = string.Format("{0}/{1}", siteCollectionUrl, webUrl),
                        ImageUrl = Common.GetSiteUserAccessImageUrl(
                                userIsSiteAdmin,
                                userHasAccess,
                                userHasLimitedAccess,
                                userHasPathAccess,
                                webGuid,
                                webSecurityGuid)
                    };
                    nodeDataParent.Children.Add(nodeDataWeb);

                    // Recursion continues through LoadSecurityAccountWebsRecursive, which builds
                    // the deeper levels from the same table with the same node shape.
                    LoadSecurityAccountWebsRecursive(
                        siteCollectionUrl,
                        dataTableChildSites,
                        nodeDataWeb);
                }
                catch
                {
                }
            }
        }
        #endregion
        #endregion

        #region General Methods

        /// <summary>
        /// Log Audit Record
        /// </summary>
        public void AddAuditLog(int userID, int featureID, XmlDocument xmlDoc)
        {
            // Stores the whole XML document as its OuterXml string. A null xmlDoc throws before
            // the database is reached.
            this.SPEMDatabaseManager.InsertAuditLog(userID, featureID, xmlDoc.OuterXml);
        }

        /// <summary>
        /// Releases every cached SPWeb and then every cached SPSite. Webs go first because each was
        /// opened from a cached site. The dictionaries are not cleared, so objects returned earlier
        /// by GetCacheWeb or GetCacheSite must not be used after this.
        /// </summary>
        public void Dispose()
        {
            foreach (SPWeb web in this.WebCache.Values)
            {
                this.DisposeWeb(web);
            }
            foreach (SPSite site in this.SiteCache.Values)
            {
                this.DisposeSite(site);
            }
        }

        /// <summary>
        /// Null-tolerant, and any exception from Dispose is swallowed so one bad site does not stop
        /// Dispose from releasing the rest.
        /// </summary>
        private void DisposeSite(SPSite site)
        {
            if (site != null)
            {
                try
                {
                    site.Dispose();
                }
                catch (Exception)
                {

                }
            }
        }

        private void DisposeWeb(SPWeb web)
        {
            if (web != null)
            {
                try
                {
                    web.Dispose();
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Returns the last whole second of the day span that starts at date. An input of 00:00:00
        /// gives 23:59:59 of the same day.
        /// </summary>
        public DateTime GetHighDate(DateTime date)
        {
            try
            {
                // Adding a day to a date within a day of DateTime.MaxValue throws, and the catch
                // then returns the input unchanged.
                DateTime newDate = date.AddDays(1);
                return newDate.AddSeconds(-1);
            }
            catch
            {
                return date;
            }
        }

        /// <summary>
        /// Clamps a date for an upper-bound SQL parameter. Both out-of-range directions map to
        /// SqlDateTime.MaxValue, so an unset DateTime.MinValue becomes the SQL maximum. In-range
        /// dates are returned as they are, with no time zone conversion.
        /// </summary>
        public DateTime GetMaxUTCDate(DateTime date)
        {
            DateTime newDate;
            try
            {
                // The comparisons go through SqlDateTime.MinValue.Value and MaxValue.Value as
                // DateTime, so the boundary values themselves are also replaced.
                if (date <= SqlDateTime.MinValue.Value)
                {
                    date = SqlDateTime.MaxValue.Value;
                }
                else if (date >= SqlDateTime.MaxValue.Value)
                {
                    date = SqlDateTime.MaxValue.Value;
                }
                newDate = date;
            }
            catch
            {
                // Reached only if the comparison or assignment throws. LocalTimeToUTC then returns
                // the date unchanged when HostWeb is null.
                newDate = LocalTimeToUTC(date);
            }
            return newDate;
        }

        /// <summary>
        /// The lower-bound counterpart of GetMaxUTCDate: both out-of-range directions map to
        /// SqlDateTime.MinValue, so a date at or beyond the SQL maximum becomes the SQL minimum.
        /// </summary>
        public DateTime GetMinUTCDate(DateTime date)
        {
            DateTime newDate;
            try
            {
                if (date <= SqlDateTime.MinValue.Value)
                {
                    date = SqlDateTime.MinValue.Value;
                }
                else if (date >= SqlDateTime.MaxValue.Value)
                {
                    date = SqlDateTime.MinValue.Value;
                }
                newDate = date;
            }
            catch
            {
                newDate = LocalTimeToUTC(date);
            }
            return newDate;
        }

        /// <summary>
        /// A web has unique permissions when its security scope GUID is its own GUID. Any other
        /// value, including Guid.Empty, counts as inherited, and the method returns true.
        /// </summary>
        public bool IsSecurityInherited(Guid webGuid, Guid securityGuid)
        {
            if (webGuid == securityGuid)
            {
                return false;
            }
            return true;
        }

        #region AppProperties

        /// <summary>
        /// Load the App Property values
        /// </summary>
        private void LoadAppProperties()
        {
            #region ShowAllMySites

            // Each property is loaded in its own try, so one bad value is logged and the rest
            // still load. Convert.ToBoolean turns a missing row (null) into false.
            try
            {
                ShowAllMySites = Convert.ToBoolean(GetProperty("ShowAllMySites"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ShowAllMySites): {0}", ex.Message));
            }

            #endregion

            #region ShowCentralAdmin

            try
            {
                ShowCentralAdminSite = Convert.ToBoolean(GetProperty("ShowCentralAdminSite"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ShowCentralAdminSite): {0}", ex.Message));
            }
            #endregion

            #region ShowMySiteHostSite

            try
            {
                ShowMySiteHostSite = Convert.ToBoolean(GetProperty("ShowMySiteHostSite"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ShowMySiteHostSite): {0}", ex.Message));
            }
            #endregion

            #region ShowSSPSite

            try
            {
                ShowSSPSite = Convert.ToBoolean(GetProperty("ShowSSPSite"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ShowSSPSite): {0}", ex.Message));
            }
            #endregion

            #region DefaultTreeExpandLevel

            // The local starts at 99 and the finally block always assigns it, so a missing row or
            // a conversion failure both leave DefaultTreeExpandLevel at 99.
            int defaultTreeExpandLevel = 99;
            try
            {
                object objLevel = GetProperty("DefaultTreeExpandLevel");
                if (objLevel != null)
                {
                    // Common.CheckTreeExpandLevel receives the stored level and 99 as its
                    // fallback.
                    defaultTreeExpandLevel = Core.SPEM.Common.CheckTreeExpandLevel(Convert.ToInt32(objLevel), defaultTreeExpandLevel);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property ({0}): {1}", "DefaultTreeExpandLevel", ex.Message));
            }
            finally
            {
                DefaultTreeExpandLevel = defaultTreeExpandLevel;
            }

            #endregion

            #region ShowFeatureMapping

            try
            {
                ShowFeatureMapping = Convert.ToBoolean(GetProperty("ShowFeatureMapping"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ShowFeatureMapping): {0}", ex.Message));
            }
            #endregion

            #region FeatureScheduleTimeoutMinutes

            try
            {
                // A missing row converts to 0, replacing the 180 from Init. Only a conversion
                // exception, such as non-numeric text, keeps the earlier value.
                FeatureScheduleTimeoutMinutes = Convert.ToInt32(GetProperty("FeatureScheduleTimeoutMinutes"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (FeatureScheduleTimeoutMinutes): {0}", ex.Message));
            }
            #endregion

            #region ObjectPermissionManualTimeoutMinutes

            try
            {
                ObjectPermissionManualTimeoutMinutes = Convert.ToInt32(GetProperty("ObjectPermissionManualTimeoutMinutes"));
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Application Property (ObjectPermissionManualTimeoutMinutes): {0}", ex.Message));
            }
            #endregion

            #region SqlCommandTimeout

            try
            {
                // Values below 1, including the 0 produced by a missing row, and conversion errors
                // both fall back to Common.SqlCommandTimeout.
                SqlCommandTimeout = Convert.ToInt32(GetProperty("SqlCommandTimeout"));
                if (SqlCommandTimeout < 1)
                {
                    SqlCommandTimeout = Core.SPEM.Common.SqlCommandTimeout;
                }
            }
            catch (Exception ex)
            {
                SqlCommandTimeout = Core.SPEM.Common.SqlCommandTimeout;
                ErrorManager.LogError(string.Format("Error Loading Application Property (SqlCommandTimeout): {0}", ex.Message));
            }

            #endregion

            #region MaxRecordCount
            try
            {
                // Clamps to the range 1 to Common.MaxRecordCount. A stored 0 or a value above the
                // cap both become the Common value, while a value inside the range is kept as it
                // is.
                MaxRecordCount = Convert.ToInt32(GetProperty("MaxRecordCount"));
                if (MaxRecordCount < 1)
                {
                    MaxRecordCount = Common.MaxRecordCount;
                }
                else if(MaxRecordCount > Common.MaxRecordCount )
                {
                    MaxRecordCount = Common.MaxRecordCount;
                }
            }
            catch (Exception ex)
            {
                MaxRecordCount = Common.MaxRecordCount;
                ErrorManager.LogError(string.Format("Error Loading Application Property (MaxRecordCount): {0}", ex.Message));
            }
            #endregion

            #region LoadSecurityConfigADDocument
            try
            {
                // A fresh empty document is assigned before loading, so XmlADConfigDocument is
                // never null afterwards. A missing row or invalid XML leaves it empty, and the
                // error is swallowed without logging.
                XmlADConfigDocument = new XmlDocument();
                DataRow propDataRow = this.SPEMDatabaseManager.GetPropertyDataRow(Common.PropKeyNameSecurityConfig);
                if (propDataRow != null)
                {
                    string configData = propDataRow.GetStringValue("PropValue");
                    XmlADConfigDocument.LoadXml(configData);
                }
            }
            catch
            {

            }
            #endregion
        }

        #endregion

        #region LoadFarmStats

        /// <summary>
        /// Delegates to DatabaseManager, logging and swallowing any error, including the
        /// NullReferenceException raised when InitDatabaseManager has not run.
        /// </summary>
        public void LoadFarmStats()
        {
            try
            {
                this.DatabaseManager.LoadFarmStats();
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Farm Stats: {0}", ex.Message));
            }
        }

        #endregion

        #region LoadFeatures

        /// <summary>
        /// Load Features
        /// </summary>
        private void LoadFeatures()
        {
            try
            {
                // On failure the previous list is kept, which after construction is the empty list
                // from Init.
                this.Features = this.SPEMDatabaseManager.GetFeatureObjects();
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading Features: {0}", ex.Message));
            }
        }

        #endregion

        #region RefreshLicense

        /// <summary>
        /// Refresh license
        /// </summary>
        public void RefreshLicense()
        {
            // Runs the same load as construction. Fields are overwritten one by one, so a failure
            // part way through leaves a mix of new and old values.
            this.LoadLicense();
        }

        #endregion

        #region LoadLicense

        /// <summary>
        /// Load License
        /// </summary>
        private void LoadLicense()
        {
            try
            {
                string licenseDecrypted;
                // A null return would make the Length check throw, and the catch below logs it.
                string licenseDataEncrypted = this.SPEMDatabaseManager.GetLicenseData();
                // An empty stored license returns early without logging, leaving every license
                // field at its earlier value.
                if (licenseDataEncrypted.Length == 0) { return; }
                // The whole payload is decrypted into XML, and then each of the five node values
                // is decrypted again on its own before use.
                licenseDecrypted = CryptoUtils.Decrypt(licenseDataEncrypted);
                XmlDocument xmlDocLicense = new XmlDocument();
                xmlDocLicense.LoadXml(licenseDecrypted);

                // Node paths are used as they are. GetNodeStringValue is an SPEM extension on
                // XmlDocument.
                string licKey = xmlDocLicense.GetNodeStringValue("LD/FK");
                string licWFEs = xmlDocLicense.GetNodeStringValue("LD/SC");
                string licMaintExpDate = xmlDocLicense.GetNodeStringValue("LD/MD");
                string licProdExpDate = xmlDocLicense.GetNodeStringValue("LD/XD");
                string licEmail = xmlDocLicense.GetNodeStringValue("LD/EM");

                this.LicenseKey = CryptoUtils.Decrypt(licKey);
                // The decrypted count must be an integer string, or Convert throws and the
                // remaining fields are not assigned.
                this.LicenseWFECount = Convert.ToInt32(CryptoUtils.Decrypt(licWFEs));
                // Both expiry dates are stored as tick counts. The decrypted text is parsed as
                // Int64 and passed to the DateTime(long ticks) constructor.
                this.LicenseMaintExpDate = new DateTime(Convert.ToInt64(CryptoUtils.Decrypt(licMaintExpDate)));
                this.LicenseProdExpDate = new DateTime(Convert.ToInt64(CryptoUtils.Decrypt(licProdExpDate)));
                this.LicenseEmail = CryptoUtils.Decrypt(licEmail);
            }
            catch (Exception ex)
            {
                ErrorManager.LogError(string.Format("Error Loading License: {0}", ex.Message));
            }
        }

        #endregion

        #region LoadServers

        /// <summary>
        /// Load Server Information
        /// </summary>
        private void LoadServers()
        {
            // Counts servers that run an online web service instance other than the one whose
            // display name is "WSS_Administration". Exceptions are not caught here, so a failure
            // propagates out of the context constructor.
            SPServerCollection serverCollection = this.LocalFarm.Servers;
            SPServiceInstanceCollection serviceInstances;
            string serviceInstanceTypeName;
            foreach (SPServer server in serverCollection)
            {
                serviceInstances = server.ServiceInstances;
                foreach (SPServiceInstance serviceInstance in serviceInstances)
                {
                    serviceInstanceTypeName = serviceInstance.GetType().Name;
                    // The match is on the exact runtime type name, so an instance of a differently
                    // named type is not counted, even one derived from SPWebServiceInstance.
                    if (serviceInstanceTypeName.Equals("SPWebServiceInstance") &&
                        (!serviceInstance.DisplayName.Equals("WSS_Administration")) &&
                        serviceInstance.Status == SPObjectStatus.Online)
                    {
                        WFEServerCount++;
                        // The break counts each server at most once, however many qualifying
                        // instances it has.
                        break;
                    }
                }
            }
            return;
        }

        #endregion

        #region LocalTimeToUTC

        /// <summary>
        /// Uses the host web's regional time zone. When HostWeb is null, as after the
        /// application-context constructor, the exception is caught and the date comes back
        /// unconverted.
        /// </summary>
        public DateTime LocalTimeToUTC(DateTime date)
        {
            try
            {
                return this.HostWeb.RegionalSettings.TimeZone.LocalTimeToUTC(date);
            }
            catch
            {
                return date;
            }
        }

        /// <summary>
        /// Returns whatever InsertError returns, with no exception handling here.
        /// </summary>
        public int LogError(int userID, string source, string message, string stackTrace)
        {
            return this.SPEMDatabaseManager.InsertError(userID, source, message, stackTrace);
        }

        #endregion

        #region SPSite GetCacheSite(site guid)
        /// <summary>
        /// Retreives Site from Cache
        /// </summary>
        public SPSite GetCacheSite(Guid siteGuid)
        {
            // Guid.Empty returns null without touching the cache.
            if (siteGuid == Guid.Empty)
            {
                return null;
            }

            try
            {
                // Sites are cached without limit and stay open until Dispose. Callers get the
                // shared instance and must not dispose it themselves.
                if (this.SiteCache.ContainsKey(siteGuid))
                {
                    return this.SiteCache[siteGuid];
                }
                else
                {
                    // If opening the site throws, nothing is cached and null is returned, so a
                    // later call retries the open.
                    SPSite site = new SPSite(siteGuid);

                    this.SiteCache.Add(siteGuid, site);
                    
                    return site;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region SPWeb GetCacheWeb(site guid, web guid)
        /// <summary>
        /// Retreives Web from Site or Cache
        /// </summary>
        public SPWeb GetCacheWeb(Guid siteGuid, Guid webGuid)
        {
            // A null result can mean an empty site GUID, a site that failed to open, or a web that
            // failed to open. All three look the same to the caller.
            if (siteGuid == Guid.Empty)
            {
                return null;
            }

            try
            {
                // The cache is keyed by web GUID alone, so the site GUID is not checked on a cache
                // hit.
                if (this.WebCache.ContainsKey(webGuid))
                {
                    return this.WebCache[webGuid];
                }
                else
                {
                    SPSite site = this.GetCacheSite(siteGuid);
                    if (site == null)
                    {
                        return null;
                    }
                    else if (webGuid == Guid.Empty)
                    {
                        // The root web is returned through site.RootWeb and is not added to
                        // WebCache or WebList, so Dispose does not release it here.
                        return site.RootWeb;
                    }
                    else
                    {
                        SPWeb web = site.OpenWeb(webGuid);

                        // The cache works as a first-in, first-out queue capped at
                        // MAX_WEB_CACHE_SIZE (10). On the eleventh distinct web the oldest is
                        // removed from both collections and disposed, so a caller still holding
                        // that SPWeb now has a disposed object.
                        if (this.WebList.Count >= MAX_WEB_CACHE_SIZE)
                        {
                            SPWeb webTemp = this.WebList[0];
                            this.WebList.RemoveAt(0);
                            this.WebCache.Remove(webTemp.ID);
                            webTemp.Dispose();
                            webTemp = null;
                        }

                        // WebList keeps insertion order for eviction, and WebCache gives lookup by
                        // GUID. Both must be updated together. If Add throws on a duplicate key,
                        // the outer catch returns null after the web is already in WebList.
                        this.WebList.Add(web);
                        this.WebCache.Add(webGuid, web);

                        return web;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region SPWebTemplateCollection GetFarmWebTemplates
        /// <summary>
        /// Get All Web Templates
        /// </summary>
        public SPWebTemplateCollection GetFarmWebTemplates()
        {
            // Needs HostWeb, so it returns null after the application-context constructor. The
            // templates returned are those of the host site collection in the LCID language.
            try
            {
                return this.HostWeb.Site.GetWebTemplates(this.LCID);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region FindSiteIcon

        /// <summary>
        /// Maps a template and configuration to the icon for a web that inherits permissions. The
        /// template IDs in the first list use the document icon when configID is 2 and the plain
        /// site icon otherwise. Template 2, the second list and the pair 20/47 have their own
        /// icons, and any other ID gets the custom-site icon. For example, template 1 with config 2
        /// gives sitedocinherited.png, and template 999 gives sitecustominherited.png.
        /// </summary>
        public string GetIconInheritedUrl(int templateID, int configID)
        {
            string imageUrl = "/_layouts/spem/assets/images/sitecustominherited.png";
            if (templateID == 0 ||
               templateID == 1 ||
               templateID == 3 ||
               templateID == 4 ||
               templateID == 9 ||
               templateID == 15 ||
               templateID == 16 ||
               templateID == 2764 ||
               templateID == 40 ||
               templateID == 3100 ||
               templateID == 21 ||
               templateID == 22 ||
               templateID == 34 ||
               templateID == 54 ||
               templateID == 61)
            {
                if (configID == 2)
                {
                    imageUrl = "/_layouts/spem/assets/images/sitedocinherited.png";
                }
                else
                {
                    imageUrl = "/_layouts/spem/assets/images/siteinherited.png";
                }
            }
            else if (templateID == 2)
            {
                imageUrl = "/_layouts/spem/assets/images/sitemeetinginherited.png";
            }
            else if (templateID == 7 ||
                    templateID == 14483 ||
                    templateID == 3200 ||
                    templateID == 30 ||
                    templateID == 31 ||
                    templateID == 32 ||
                    templateID == 39 ||
                    templateID == 53 ||
                    templateID == 33 ||
                    templateID == 36 ||
                    templateID == 38 ||
                    templateID == 50 ||
                    templateID == 51 ||
                    templateID == 52 ||
                    templateID == 56 ||
                    templateID == 90 ||
                    templateID == 2000)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalinherited.png";
            }
            else if (templateID == 20 || templateID == 47)
            {
                // Templates 20 and 47 use the same home icon here and in GetIconUniqueUrl, so
                // inheritance does not change their icon.
                imageUrl = "/_layouts/spem/assets/images/siteportalhome.png";
            }
            return imageUrl;
        }

        /// <summary>
        /// Same mapping as the integer overload, reading WebTemplateId and Configuration from the
        /// SPWeb. A null web throws.
        /// </summary>
        public string GetIconInheritedUrl(SPWeb web)
        {
            string imageUrl = "/_layouts/spem/assets/images/sitecustominherited.png";
            int templateID = web.WebTemplateId;
            int configID = Convert.ToInt32(web.Configuration);
            if (templateID == 0 ||
               templateID == 1 ||
               templateID == 3 ||
               templateID == 4 ||
               templateID == 9 ||
               templateID == 15 ||
               templateID == 16 ||
               templateID == 2764 ||
               templateID == 40 ||
               templateID == 3100 ||
               templateID == 21 ||
               templateID == 22 ||
               templateID == 34 ||
               templateID == 54 ||
               templateID == 61)
            {
                if (configID == 2)
                {
                    imageUrl = "/_layouts/spem/assets/images/sitedocinherited.png";
                }
                else
                {
                    imageUrl = "/_layouts/spem/assets/images/siteinherited.png";
                }
            }
            else if (templateID == 2)
            {
                imageUrl = "/_layouts/spem/assets/images/sitemeetinginherited.png";
            }
            else if (templateID == 7 ||
                    templateID == 14483 ||
                    templateID == 3200 ||
                    templateID == 30 ||
                    templateID == 31 ||
                    templateID == 32 ||
                    templateID == 39 ||
                    templateID == 53 ||
                    templateID == 33 ||
                    templateID == 36 ||
                    templateID == 38 ||
                    templateID == 50 ||
                    templateID == 51 ||
                    templateID == 52 ||
                    templateID == 56 ||
                    templateID == 90 ||
                    templateID == 2000)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalinherited.png";
            }
            else if (templateID == 20 || templateID == 47)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalhome.png";
            }
            return imageUrl;
        }

        /// <summary>
        /// The unique-permission counterpart of GetIconInheritedUrl, using the same template lists
        /// with "unique" images and sitecustomunique.png as the fallback. These lists must stay in
        /// step with those in the inherited methods.
        /// </summary>
        public string GetIconUniqueUrl(int templateID, int configID)
        {
            string imageUrl = "/_layouts/spem/assets/images/sitecustomunique.png";
            if (templateID == 0 ||
                templateID == 1 ||
                templateID == 3 ||
                templateID == 4 ||
                templateID == 9 ||
                templateID == 15 ||
                templateID == 16 ||
                templateID == 2764 ||
                templateID == 40 ||
                templateID == 3100 ||
                templateID == 21 ||
                templateID == 22 ||
                templateID == 34 ||
                templateID == 54 ||
                templateID == 61)
            {
                if (configID == 2)
                {
                    imageUrl = "/_layouts/spem/assets/images/sitedocunique.png";
                }
                else
                {
                    imageUrl = "/_layouts/spem/assets/images/siteunique.png";
                }
            }
            else if (templateID == 2)
            {
                imageUrl = "/_layouts/spem/assets/images/sitemeetingunique.png";
            }
            else if (templateID == 7 ||
                    templateID == 14483 ||
                    templateID == 3200 ||
                    templateID == 30 ||
                    templateID == 31 ||
                    templateID == 32 ||
                    templateID == 39 ||
                    templateID == 53 ||
                    templateID == 33 ||
                    templateID == 36 ||
                    templateID == 38 ||
                    templateID == 50 ||
                    templateID == 51 ||
                    templateID == 52 ||
                    templateID == 56 ||
                    templateID == 90 ||
                    templateID == 2000)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalunique.png";
            }
            else if (templateID == 20 || templateID == 47)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalhome.png";
            }
            return imageUrl;
        }

        /// <summary>
        /// Same mapping as the integer overload, reading the values from the SPWeb. A null web
        /// throws.
        /// </summary>
        public string GetIconUniqueUrl(SPWeb web)
        {
            string imageUrl = "/_layouts/spem/assets/images/sitecustomunique.png";
            int templateID = web.WebTemplateId;
            int configID = Convert.ToInt32(web.Configuration);
            if (templateID == 0 ||
                templateID == 1 ||
                templateID == 3 ||
                templateID == 4 ||
                templateID == 9 ||
                templateID == 15 ||
                templateID == 16 ||
                templateID == 2764 ||
                templateID == 40 ||
                templateID == 3100 ||
                templateID == 21 ||
                templateID == 22 ||
                templateID == 34 ||
                templateID == 54 ||
                templateID == 61)
            {
                if (configID == 2)
                {
                    imageUrl = "/_layouts/spem/assets/images/sitedocunique.png";
                }
                else
                {
                    imageUrl = "/_layouts/spem/assets/images/siteunique.png";
                }
            }
            else if (templateID == 2)
            {
                imageUrl = "/_layouts/spem/assets/images/sitemeetingunique.png";
            }
            else if (templateID == 7 ||
                templateID == 14483 ||
                templateID == 3200 ||
                templateID == 30 ||
                templateID == 31 ||
                templateID == 32 ||
                templateID == 39 ||
                templateID == 53 ||
                templateID == 33 ||
                templateID == 36 ||
                templateID == 38 ||
                templateID == 50 ||
                templateID == 51 ||
                templateID == 52 ||
                templateID == 56 ||
                templateID == 90 ||
                templateID == 2000)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalunique.png";
            }
            else if (templateID == 20 || templateID == 47)
            {
                imageUrl = "/_layouts/spem/assets/images/siteportalhome.png";
            }
            return imageUrl;
        }
        #endregion

        #region GetProperty

        /// <summary>
        /// Get Farm Properties
        /// </summary>
        public object GetProperty(string propKey)
        {
            // Returns the raw PropValue column as an object, or null when the row is missing or
            // the lookup throws. A DBNull value is passed through, and callers that convert it get
            // an InvalidCastException.
            try
            {
                DataRow propDataRow = this.SPEMDatabaseManager.GetPropertyDataRow(propKey);
                if (propDataRow != null)
                {
                    return propDataRow["PropValue"];
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region GetSiteIcon

        /// <summary>
        /// Picks the icon from the live SPWeb's HasUniqueRoleAssignments. A null web gets
        /// blank.png.
        /// </summary>
        public string GetSiteIcon(SPWeb web)
        {
            if (web == null)
            {
                return "/_layouts/spem/assets/images/blank.png";
            }
            else if (web.HasUniqueRoleAssignments)
            {
                return GetIconUniqueUrl(web);
            }
            return GetIconInheritedUrl(web);
        }

        /// <summary>
        /// The data-row equivalent: equal web and security GUIDs mean unique permissions, the same
        /// rule as IsSecurityInherited.
        /// </summary>
        public string GetSiteIcon(int templateID, int configID, Guid webGuid, Guid securityGuid)
        {
            if (webGuid == securityGuid)
            {
                return GetIconUniqueUrl(templateID, configID);
            }
            return GetIconInheritedUrl(templateID, configID);
        }
        #endregion

        #region GetListSPWebServices

        /// <summary>
        /// Return List of SPWebServices
        /// </summary>
        public List<SPWebService> GetListSPWebServices()
        {
            // Matches on exact type equality, so services of a type derived from SPWebService are
            // excluded. GetWebApplication and GetWebApplications use "is" and do include them.
            return this.LocalFarm.Services
                    .Where(T => T.GetType().Equals(typeof(SPWebService)))
                    .Cast<SPWebService>()
                    .ToList();
        }

        #endregion

        #region GetWebApplication

        /// <summary>
        /// Linear search over every web service's web applications. It returns null when no web
        /// application has the given GUID.
        /// </summary>
        public SPWebApplication GetWebApplication(Guid webAppGuid)
        {
            foreach (SPService service in this.LocalFarm.Services)
            {
                if (service is SPWebService)
                {
                    SPWebService webService = (SPWebService)service;
                    foreach (SPWebApplication webApp in webService.WebApplications)
                    {
                        if (webApp.Id == webAppGuid)
                        {
                            return webApp;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search built on GetListSPWebServices, so it finds only web applications whose
        /// service is exactly SPWebService.
        /// </summary>
        public SPWebApplication GetWebApplicationByLinq(Guid webAppGuid)
        {
            List<SPWebService> listWebServices = this.GetListSPWebServices();
            SPWebApplicationCollection spWebAppCollection;
            SPWebApplication spWebAppFound;
            foreach (SPWebService webService in listWebServices)
            {
                spWebAppCollection = webService.WebApplications;
                spWebAppFound = spWebAppCollection.Where(T => T.Id.Equals(webAppGuid)).FirstOrDefault();
                if (spWebAppFound != null)
                {
                    return spWebAppFound;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects web applications from every service that is an SPWebService or derives from it.
        /// Each tree builder calls this once and then filters the list with ShowWebApplication.
        /// </summary>
        public List<SPWebApplication> GetWebApplications()
        {
            List<SPWebApplication> listWebsiteApplications = new List<SPWebApplication>(0);
            foreach (SPService service in this.LocalFarm.Services)
            {
                if (service is SPWebService)
                {
                    SPWebService webService = (SPWebService)service;
                    SPWebApplicationCollection webApps = webService.WebApplications;
                    foreach (SPWebApplication webApp in webApps)
                    {
                        listWebsiteApplications.Add(webApp);
                    }
                }
            }
            return listWebsiteApplications;
        }

        #endregion

        #region SetExpandedLevelState

        /// <summary>
        /// Set Node Expanded State
        /// </summary>
        public bool SetExpandedLevelState(int defaultExpandLevel, int nodeLevel)
        {
            // A node is expanded when its level is at or below the limit. With the default limit
            // of 99, level 3 is expanded and level 100 is not.
            bool expanded = false;

            if (nodeLevel <= defaultExpandLevel)
            {
                expanded = true;
            }
            else
            {
                expanded = false;
            }

            return expanded;
        }

        #endregion

        #region ShowWebApplication
        /// <summary>
        /// Show Web Application if Template Type is not CentralAdmin
        /// and CentralAdmin Config Option is enabled
        /// </summary>
        public bool ShowWebApplication(SPWebApplication webApp)
        {
            // Only the administration web application is checked against NonVerifiedWebApps here,
            // and its visibility otherwise follows ShowCentralAdminSite. Every other web
            // application returns true, so the user-based overload must also be applied to hide
            // non-verified ones.
            if (webApp.IsAdministrationWebApplication)
            {
                if (this.NonVerifiedWebApps.Contains(webApp.Id)) { return false; }
                return this.ShowCentralAdminSite;
            }
            return true;
        }

        /// <summary>
        /// Show Web Application if Template Type is not CentralAdmin
        /// and CentralAdmin Config Option is enabled
        /// </summary>
        public bool ShowWebApplication(UserFeature currentUserFeature,SPWebApplication webApp)
        {
            // The non-verified check comes first, so such a web application is hidden even for a
            // user with FullExecute. The administration web application ignores the user's rights
            // and follows ShowCentralAdminSite alone.
            if (this.NonVerifiedWebApps.Contains(webApp.Id)) { return false; }
            
            if (webApp.IsAdministrationWebApplication)
            {
                return this.ShowCentralAdminSite;
            }
            else if (currentUserFeature.FullExecute)
            {
                return true;
            }
            else if (currentUserFeature.CanExecuteWebApplication(webApp.Id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rights-only check used beside ShowWebApplication(webApp). Non-verified web applications
        /// are hidden, then FullExecute grants everything, then per-web-application rights decide.
        /// </summary>
        public bool ShowWebApplication(Guid webAppGuid, UserFeature currentUserFeature)
        {
            if (this.NonVerifiedWebApps.Contains(webAppGuid)) { return false; }
            
            if (currentUserFeature.FullExecute)
            {
                return true;
            }
            else if (currentUserFeature.CanExecuteWebApplication(webAppGuid))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region ShowSiteCollection

        /// <summary>
        /// Show Site if Template Type is not MySite HostSite or MySite Personal Portal
        /// or based on the MySite Config Option is enables
        /// </summary>
        public bool ShowSiteCollection(int webTemplateID, int configID)
        {
            // Only two template and configuration pairs are gated: 54 with config 0 by
            // ShowMySiteHostSite, and 21 with config 0 by ShowAllMySites. Every other pair is
            // shown. Template 40 is gated only in the rights overload below, through ShowSSPSite.
            if (webTemplateID == 54 &&
                configID == 0)
            {
                return this.ShowMySiteHostSite;
            }
            else if (webTemplateID == 21 &&
                configID == 0)
            {
                return this.ShowAllMySites;
            }
            return true;
        }

        public bool ShowSiteCollection(Guid webAppGuid, string prefixName, int webTemplateID, int configID, Guid siteGuid, UserFeature currentUserFeature)
        {
            // Rights are tried from broadest to narrowest: FullExecute, then full rights on the
            // managed path prefixName within the web application, then rights on this single site
            // collection.
            bool show = false;

            if (currentUserFeature.FullExecute)
            {
                show = true;
            }
            else if (currentUserFeature.CanExecutePrefixFull(webAppGuid, prefixName))
            {
                show = true;
            }
            else if (currentUserFeature.CanExecuteSiteCollection(webAppGuid, siteGuid))
            {
                show = true;
            }
            else
            {
                show = false;
            }


            // The template checks run after the rights checks and narrow their result, so a
            // matching template needs both the user's rights and the Show option.
            if (webTemplateID == 54 && configID == 0)
            {
                show = show && this.ShowMySiteHostSite;
            }
            else if (webTemplateID == 21 && configID == 0)
            {
                show = show && this.ShowAllMySites;
            }
            else if (webTemplateID == 40 && configID == 0)
            {
                show = show && this.ShowSSPSite;
            }

            return show;
        }

        #endregion

        #region UTCToLocalTime

        /// <summary>
        /// Converts with the host web's regional time zone. Without a host web the exception is
        /// caught and the input is returned unchanged.
        /// </summary>
        public DateTime UTCToLocalTime(DateTime date)
        {
            try
            {
                return this.HostWeb.RegionalSettings.TimeZone.UTCToLocalTime(date);
            }
            catch
            {
                return date;
            }
        }

        #endregion

        #endregion
    }
}
