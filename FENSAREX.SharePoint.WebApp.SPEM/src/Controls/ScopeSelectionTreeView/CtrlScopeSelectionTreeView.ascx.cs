/*
 * Fills a DevExpress tree view on demand in virtual mode. As each node is expanded it builds the
 * children for farms, web applications, managed path prefixes, site collections, webs, lists,
 * libraries and folders. The virtual-mode handler decodes the expanded node's name with
 * SPEMTreeViewNode.CreateNode and picks a builder by node type. Site and web levels read rows from
 * the application database, filter site collections by the user's feature rights, and cut the rows
 * into pages with Previous and Next nodes. Page numbers per parent node survive round trips in two
 * hidden fields, and a view-state flag decides whether the root is rebuilt. A callback panel
 * carries "Paging" requests, which change a page and force a rebuild, and "NodeClick_Server"
 * requests, which raise the server-side click event; ApplicationManager, User and UserFeature are
 * dereferenced without null checks, so they must be set before the tree builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxHiddenField;
using DevExpress.Web.ASPxTreeView;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView
{
    public class CtrlScopeSelectionTreeView : UserControl
    {
        #region Controls
        protected ASPxCallbackPanel DxCallbackPanel;
        protected ASPxHiddenField PageNumberHiddenField;
        protected ASPxHiddenField PagedNodesHiddenField;
        protected ASPxTreeView DxScopeSelectionTreeView;
        #endregion Controls

        #region Private Fields
        /// <summary>
        /// Zero means the page size has not been read yet; MaxNumberOfNodesPerLevel fills it on
        /// first use.
        /// </summary>
        private int _maxNumberOfNodesPerLevel;
        /// <summary>
        /// -999 marks the expand level as not yet resolved; TreeExpandLevel replaces it on first
        /// read and caches the result.
        /// </summary>
        private int _treeExpandLevel = -999;
        /// <summary>
        /// Page index chosen per parent node name; it is replaced by the hidden-field copy while
        /// empty, so it lasts across callbacks.
        /// </summary>
        private Dictionary<string, int> _pageNumbers = new Dictionary<string, int>();
        /// <summary>
        /// Names of parent nodes that have been paged at least once; it is loaded from and saved to
        /// its own hidden field.
        /// </summary>
        private List<string> _pagedNodes = new List<string>();
        /// <summary>
        /// Defaults to true, so a request with no view state entry builds the root level.
        /// </summary>
        private bool _rebuildTreeView = true;
        #endregion Private Fields

        #region Public Properties
        /// <summary>
        /// Gets or sets the external application manager
        /// </summary>
        public ApplicationManager ApplicationManager { get; set; }

        /// <summary>
        /// Gets or sets the external current user
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Gets or sets the external current user feature
        /// </summary>
        public UserFeature UserFeature { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display check boxes for Farms, WebApplications and ManagedPaths nodes in the treeview
        /// </summary>
        public bool ShowCheckBoxesForFarmsWebAppsAndManagedPaths { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display check boxes for Sites and Webs nodes in the treeview
        /// </summary>
        /// <value> True: Display checkboxes for Sites and Webs nodes within the tree </value>
        public bool ShowCheckBoxesForSitesAndWebs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display child Webs under parent Webs
        /// </summary>
        public bool ShowChildWebs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display Lists and Document Libraries under parent Webs
        /// </summary>
        public bool ShowListsAndLibraries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display Folders and Items under parent Lists and Document Libraries
        /// </summary>
        public bool ShowFoldersAndItems { get; set; }

        /// <summary>
        /// Gets the default value of the max number of treeview nodes to show per level - Paged if exceeds value
        /// </summary>
        public int MaxNumberOfNodesPerLevel
        {
            get
            {
                // The "DefaultTreeViewPageSize" application property is read once per control
                // instance. It falls back to 500 when the property is missing or not an integer:
                // for "abc", TryParse fails and writes 0, which is then replaced by 500. A value
                // that parses to 0 leaves the field at 0, so the property is read again on the
                // next access.
                if (_maxNumberOfNodesPerLevel == 0)
                {
                    if (this.ApplicationManager.GetProperty("DefaultTreeViewPageSize") == null)
                    {
                        _maxNumberOfNodesPerLevel = 500;
                    }
                    else if (!Int32.TryParse(this.ApplicationManager.GetProperty("DefaultTreeViewPageSize").ToString(), out _maxNumberOfNodesPerLevel))
                    {
                        _maxNumberOfNodesPerLevel = 500;
                    }
                }

                return _maxNumberOfNodesPerLevel;
            }
        }

        /// <summary>
        /// Gets the default tree expand level based off of user/group and system configurations
        /// </summary>
        public int TreeExpandLevel
        {
            get
            {
                if (_treeExpandLevel == -999)
                {
                    // An application-wide level other than 99 wins, and 99 defers to the current
                    // user's own level. For example, an application level of 2 gives 2, while an
                    // application level of 99 with a user level of 4 gives 4.
                    if (this.ApplicationManager.DefaultTreeExpandLevel != 99)
                    {
                        _treeExpandLevel = this.ApplicationManager.DefaultTreeExpandLevel;
                    }
                    else
                    {
                        _treeExpandLevel = this.User.DefaultTreeExpandLevel;
                    }
                }

                return _treeExpandLevel;
            }
        }

        /// <summary>
        /// Gets or sets the selected node for the control - needed this wrapper or control teardown will only allow get
        /// </summary>
        public TreeViewNode SelectedNode
        {
            get { return this.DxScopeSelectionTreeView.SelectedNode; }
            set { this.DxScopeSelectionTreeView.SelectedNode = value; }
        }

        /// <summary> Gets the client instance name </summary>
        public string ClientInstanceName { get { return this.DxScopeSelectionTreeView.ClientInstanceName; } }
        #endregion Public Properties

        #region Private Properties
        private Dictionary<string, int> PageNumbers
        {
            get
            {
                // The hidden-field value is loaded only while the local dictionary is empty. After
                // that, edits made through this property act on the object taken from the hidden
                // field, and SavePageNumbers writes it back.
                if ((_pageNumbers.Count == 0) && (this.PageNumberHiddenField.Contains("ScopeSelectionTreeViewPageNumbers")))
                {
                    _pageNumbers = (Dictionary<string, int>)this.PageNumberHiddenField["ScopeSelectionTreeViewPageNumbers"];
                }

                return _pageNumbers;
            }
        }

        private void SavePageNumbers()
        {
            // Nothing is written while the dictionary is empty, so the hidden-field key only
            // appears after the first Paging callback. An existing key is overwritten and a
            // missing one is added.
            if (this.PageNumbers.Count != 0)
            {
                if (this.PageNumberHiddenField.Contains("ScopeSelectionTreeViewPageNumbers"))
                {
                    this.PageNumberHiddenField["ScopeSelectionTreeViewPageNumbers"] = PageNumbers;
                }
                else
                {
                    this.PageNumberHiddenField.Add("ScopeSelectionTreeViewPageNumbers", PageNumbers);
                }
            }
        }

        private List<string> PagedNodes
        {
            get
            {
              // Same load-when-empty rule as PageNumbers, using the paged-nodes hidden field.
              if ((_pagedNodes.Count == 0) && (this.PagedNodesHiddenField.Contains("ScopeSelectionTreeViewPagedNodes")))
              {
                  _pagedNodes = (List<string>)this.PagedNodesHiddenField["ScopeSelectionTreeViewPagedNodes"];
              }

                return _pagedNodes;
            }
        }

        private void SavePagedNodes()
        {
            // Writes only a non-empty list, choosing between overwriting the existing key and
            // adding a new one.
            if (this.PagedNodes.Count != 0)
            {
                if (this.PagedNodesHiddenField.Contains("ScopeSelectionTreeViewPagedNodes"))
                {
                    this.PagedNodesHiddenField["ScopeSelectionTreeViewPagedNodes"] = PagedNodes;
                }
                else
                {
                    this.PagedNodesHiddenField.Add("ScopeSelectionTreeViewPagedNodes", PagedNodes);
                }
            }
        }

        private bool RebuildTreeView
        {
            get
            {
                // A value in view state always overrides the field, so a false stored on an
                // earlier request beats the default of true.
                if (ViewState["RebuildScopeSelectionTreeView"] != null)
                {
                    _rebuildTreeView = (bool)ViewState["RebuildScopeSelectionTreeView"];
                }

                return _rebuildTreeView;
            }
            set
            {
                // The field and view state are written together so the flag carries into later
                // requests.
                _rebuildTreeView = value;
                ViewState["RebuildScopeSelectionTreeView"] = _rebuildTreeView;
            }
        }

        /// <summary>
        /// Parent node of the Paging callback handled in this request. It is not persisted, so on
        /// any other request it is null and the Site/Web collapse check in the virtual-mode handler
        /// does nothing.
        /// </summary>
        private SPEMTreeViewNode CurrentlyPagedNode { get; set; }
        #endregion Private Properties

        #region Page Events
        #region DevExpress.Web.ASPxTreeView
        /// <summary>
        /// Called by the tree view for each node whose children it needs; a null NodeName means the
        /// root. Named nodes are always built. The root is built only while RebuildTreeView is
        /// true, and the flag is cleared at once, so later root requests get an empty list until a
        /// Paging callback sets it again.
        /// </summary>
        protected void DxScopeSelectionTreeView_OnVirtualModeCreateChildren(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            if ((e.NodeName != null) || (this.RebuildTreeView))
            {
                if (e.NodeName == null)
                {
                    this.RebuildTreeView = false;
                }

                // CreateNode decodes the node name into its type, GUIDs, prefix and page number.
                // The root maps to TreeViewNodeType.None.
                var treeViewNode = SPEMTreeViewNode.CreateNode(e.NodeName);

                switch (treeViewNode.Type)
                {
                    case TreeViewNodeType.None: // Root Node
                        // Farm nodes are built by an extension on the tree view, which gets the
                        // check-box setting and the expand level directly rather than through
                        // CreateTreeViewVirtualNode.
                        e.Children = this.DxScopeSelectionTreeView.GetFarmNodes(this.ShowCheckBoxesForFarmsWebAppsAndManagedPaths, this.TreeExpandLevel);
                        break;
                    case TreeViewNodeType.Farm:
                        // Web application nodes receive the user feature and application manager
                        // along with the check-box setting and expand level.
                        e.Children = this.DxScopeSelectionTreeView.GetWebAppNodes(this.ShowCheckBoxesForFarmsWebAppsAndManagedPaths, this.UserFeature, this.ApplicationManager, this.TreeExpandLevel);
                        break;
                    case TreeViewNodeType.WebApplication:
                        // Prefix nodes are never paged, while site collections under a prefix are.
                        e.Children = this.GetPrefixNodes(treeViewNode);
                        break;
                    case TreeViewNodeType.Prefix:
                        e.Children = this.GetSiteNodes(treeViewNode);
                        break;
                    case TreeViewNodeType.Site:
                    case TreeViewNodeType.Web:
                        // During the request that handles a Paging callback, Site and Web nodes
                        // whose parent is the paged node are collapsed and get no children. This
                        // lookup assumes the expanded node already exists in the tree's Nodes
                        // collection.
                        if ((this.CurrentlyPagedNode != null) && ((this.DxScopeSelectionTreeView.Nodes.FindByName(e.NodeName).Parent.Name == this.CurrentlyPagedNode.Name)))
                        {
                            this.DxScopeSelectionTreeView.Nodes.FindByName(treeViewNode.Name).Expanded = false;
                        }
                        else if (this.ShowListsAndLibraries)
                        {
                            // With lists shown, a site or web lists its child webs followed by its
                            // lists and libraries without paging. Otherwise it lists only paged
                            // child webs.
                            e.Children = this.GetWebAndListNodes(treeViewNode);
                        }
                        else
                        {
                            e.Children = this.GetWebNodes(treeViewNode);
                        }
                        break;
                    case TreeViewNodeType.List:
                    case TreeViewNodeType.DocumentLibrary:
                    case TreeViewNodeType.Folder:
                        if (this.ShowFoldersAndItems)
                        {
                            // Without ShowFoldersAndItems, e.Children stays unset for lists,
                            // libraries and folders. Folder and item nodes use the Sites-and-Webs
                            // check-box setting.
                            e.Children = this.DxScopeSelectionTreeView.GetFolderAndItemNodes(this.ShowCheckBoxesForSitesAndWebs, new NodeData(e.NodeName), this.ApplicationManager, this.TreeExpandLevel);
                        }
                        break;
                }
            }
            else
            {
                // Root requests made after the rebuild flag has been cleared receive an empty list
                // rather than a rebuilt tree.
                e.Children = new List<TreeViewVirtualNode>();
            }
        }
        #endregion DevExpress.Web.ASPxTreeView

        #region DevExpress.Web.ASPxCallbackPanel
        protected void DxCallbackPanel_OnCallback(object sender, CallbackEventArgsBase e)
        {
            // The parameter is split on '$': the command comes first, then for Paging the name of
            // the clicked paging node and the name of its parent. The paging node's name carries
            // the target page number, which CreateNode exposes as PageNumber. Unknown commands are
            // ignored.
            var callBackParameter = e.Parameter.Split('$');
            switch (callBackParameter[0])
            {
                case "Paging":
                    var sourceNode     = SPEMTreeViewNode.CreateNode(callBackParameter[1]);
                    var parentNode     = SPEMTreeViewNode.CreateNode(callBackParameter[2]);
                    // The new page replaces any earlier page for the same parent. It is persisted
                    // immediately so GetCurrentPageOfNodes sees it on later requests.
                    if (this.PageNumbers.ContainsKey(parentNode.Name))
                    {
                        this.PageNumbers[parentNode.Name] = sourceNode.PageNumber;
                    }
                    else
                    {
                        this.PageNumbers.Add(parentNode.Name, sourceNode.PageNumber);
                    }
                    this.SavePageNumbers();
                    // A parent is recorded only once, however many times it is paged.
                    if (!this.PagedNodes.Contains(parentNode.Name))
                    {
                        this.PagedNodes.Add(parentNode.Name);
                    }
                    this.SavePagedNodes();

                    // Setting the flag makes the next root request rebuild the tree with the new
                    // page. CurrentlyPagedNode keeps that parent's Site/Web children collapsed
                    // during the rebuild, and the tree's selection is cleared.
                    this.RebuildTreeView = true;
                    this.CurrentlyPagedNode = parentNode;
                    this.DxScopeSelectionTreeView.SelectedNode = null;
                    break;
                case "NodeClick_Server":
                    // Raises the public server-side event with the tree view as sender and its
                    // currently selected node.
                    this.NodeClick_Server(this.DxScopeSelectionTreeView, new TreeViewNodeEventArgs(this.DxScopeSelectionTreeView.SelectedNode));
                    break;
                default:
                    break;
            }
        }
        #endregion DevExpress.Web.ASPxCallbackPanel
        #endregion Page Events

        #region Public Event Handler Methods
        /// <summary>
        /// Register a an event handler to this event to "respond" to a click event and launch some code server-side
        /// </summary>
        public event Action<object, TreeViewNodeEventArgs> NodeClick_Server;

        /// <summary>
        /// Gets a value indicating whether the server-side NodeClick event registration has an event handler
        /// </summary>
        public bool NodeClick_Server_Set { get { return (this.NodeClick_Server != null); } }

        /// <summary>
        /// Gets or sets the client-side JavaScript function to call in OnNodeClick event (e.g. DealWithNodeClick(s, e))
        /// </summary>
        public string OnNodeClick_Client { get; set; }
        #endregion Public Event Handler Methods

        #region Private Methods
        #region Node Building Methods
        /// <summary>
        /// Builds one node per managed path of the parent web application that the user may
        /// execute. A prefix qualifies when the feature has full execute, when the user's entry for
        /// this web application has full execute, or when the prefix is allowed by name. With no
        /// web application entry and no feature-wide full execute, the list is empty.
        /// </summary>
        public List<TreeViewVirtualNode> GetPrefixNodes(SPEMTreeViewNode treeViewNodeParent)
        {
            var nodeList = new List<TreeViewVirtualNode>(0);
            var webAppUser = this.UserFeature.GetExecuteWebApp(treeViewNodeParent.WebApplicationGuid);

            var spWebApplication = SPFarm.Local.GetWebApplication(treeViewNodeParent.WebApplicationGuid);
            var prefixes = spWebApplication.GetPrefixes();

            foreach (SPPrefix spPrefix in prefixes)
            {
                if (this.UserFeature.FullExecute ||
                    ((webAppUser != null) 
                        && (webAppUser.FullExecute || this.UserFeature.CanExecutePrefix(treeViewNodeParent.WebApplicationGuid, spPrefix.Name))))
                {
                    var treeViewNode = this.CreatePrefixTreeViewNode(treeViewNodeParent, spPrefix);
                    nodeList.Add(treeViewNode);
                }
            }

            return nodeList;
        }

        /// <summary>
        /// Loads site collection rows for the parent prefix, passing the excluded prefixes the web
        /// application reports for it. It keeps only rows that ShowSiteCollection accepts for this
        /// user, then returns one page of nodes between the Previous and Next paging nodes.
        /// </summary>
        private List<TreeViewVirtualNode> GetSiteNodes(SPEMTreeViewNode treeViewNodeParent)
        {
            var nodeList = new List<TreeViewVirtualNode>(0);

            var spWebApplication = SPFarm.Local.GetWebApplication(treeViewNodeParent.WebApplicationGuid);
            var exlcudedPrefixes = spWebApplication.GetExcludedPrefixes(treeViewNodeParent.PrefixName);
            var sitesDataTable = this.ApplicationManager.DatabaseManager.GetWebApplicationSiteCollections(treeViewNodeParent.PrefixName, exlcudedPrefixes, treeViewNodeParent.WebApplicationGuid);
            // Clone copies the column layout only, so the filtered table starts empty and gets
            // rows through ImportRow.
            var userValidatedSitesDataTable = sitesDataTable.Clone();

            foreach (DataRow siteDataRow in sitesDataTable.Rows)
            {
                var webTemplateId       = siteDataRow.GetIntValue("WebTemplateID");
                var webConfigurationId  = siteDataRow.GetIntValue("WebConfigurationID");
                var siteGuid            = siteDataRow.GetGuidValue("SiteGuid");

                if (this.ApplicationManager.ShowSiteCollection(treeViewNodeParent.WebApplicationGuid, treeViewNodeParent.PrefixName, webTemplateId, webConfigurationId, siteGuid, this.UserFeature))
                {
                    userValidatedSitesDataTable.ImportRow(siteDataRow);
                }
            }

            bool pagingEnabled;
            int currentPage;
            int pageCount;

            var currentPageSitesDataTable = this.GetCurrentPageOfNodes(treeViewNodeParent.Name, userValidatedSitesDataTable, out pagingEnabled, out currentPage, out pageCount);

            // The Previous node goes before the rows and the Next node after them, so paging nodes
            // frame the page.
            this.ProcessPagingNode(treeViewNodeParent, TreeViewNodeType.PagingPrevious, pagingEnabled, currentPage, pageCount, ref nodeList);

            foreach (DataRow siteDataRow in currentPageSitesDataTable.Rows)
            {
                var treeViewNode = this.CreateSiteTreeViewNode(treeViewNodeParent, siteDataRow);

                // Leaf rules: with neither child webs nor lists shown, every site is a leaf. With
                // child webs but no lists, a site is a leaf only when WebChildCount is 0. With
                // lists shown, a site is always expandable.
                if ((this.ShowChildWebs) || (this.ShowListsAndLibraries))
                {
                    if ((siteDataRow.GetIntValue("WebChildCount") == 0) && !this.ShowListsAndLibraries)
                    {
                        treeViewNode.IsLeaf = true;
                    }
                }
                else
                {
                    treeViewNode.IsLeaf = true;
                }

                nodeList.Add(treeViewNode);
            }

            this.ProcessPagingNode(treeViewNodeParent, TreeViewNodeType.PagingNext, pagingEnabled, currentPage, pageCount, ref nodeList);

            return nodeList;
        }

        /// <summary>
        /// Child webs of the parent web come from the database and are paged by the parent's name.
        /// A web is a leaf when its WebChildCount is 0, and no user rights filtering is applied at
        /// this level.
        /// </summary>
        private List<TreeViewVirtualNode> GetWebNodes(SPEMTreeViewNode treeViewNodeParent)
        {
            var nodeList = new List<TreeViewVirtualNode>(0);
            var webDataTable = this.ApplicationManager.DatabaseManager.GetChildSites(treeViewNodeParent.WebApplicationGuid, treeViewNodeParent.SiteGuid, treeViewNodeParent.WebGuid);

            bool pagingEnabled;
            int currentPage;
            int pageCount;

            var currentPageWebDataTable = this.GetCurrentPageOfNodes(treeViewNodeParent.Name, webDataTable, out pagingEnabled, out currentPage, out pageCount);

            this.ProcessPagingNode(treeViewNodeParent, TreeViewNodeType.PagingPrevious, pagingEnabled, currentPage, pageCount, ref nodeList);

            foreach (DataRow webDataRow in currentPageWebDataTable.Rows)
            {
                var listNode = this.CreateWebTreeViewNode(treeViewNodeParent, webDataRow);

                if (webDataRow.GetIntValue("WebChildCount") == 0)
                {
                    listNode.IsLeaf = true;
                }

                nodeList.Add(listNode);
            }

            this.ProcessPagingNode(treeViewNodeParent, TreeViewNodeType.PagingNext, pagingEnabled, currentPage, pageCount, ref nodeList);

            return nodeList;
        }

        /// <summary>
        /// All child webs are added first, unpaged and left expandable, followed by every list of
        /// the parent web. Because nothing here is paged, PageNumbers has no effect on this level.
        /// </summary>
        private List<TreeViewVirtualNode> GetWebAndListNodes(SPEMTreeViewNode treeViewNodeParent)
        {
            var webAndListNodes = new List<TreeViewVirtualNode>(0);
            var webDataTable    = this.ApplicationManager.DatabaseManager.GetChildSites(treeViewNodeParent.WebApplicationGuid, treeViewNodeParent.SiteGuid, treeViewNodeParent.WebGuid);

            webAndListNodes.AddRange(
                from DataRow dataRow in webDataTable.Rows 
                select this.CreateWebTreeViewNode(treeViewNodeParent, dataRow)
            );

            // The lists are read under elevated privileges, so they do not depend on the current
            // user's own rights. The SPSite and SPWeb opened here are disposed by the using
            // blocks.
            SPSecurity.RunWithElevatedPrivileges(delegate
            {
                using (var site = new SPSite(treeViewNodeParent.SiteGuid))
                {
                    using (var web = site.OpenWeb(treeViewNodeParent.WebGuid))
                    {
                        TreeViewVirtualNode virtualNode;
                        foreach (SPList spList in web.Lists)
                        {
                            if (spList.BaseType == SPBaseType.DocumentLibrary)
                            {
                                virtualNode = this.CreateDocumentLibraryTreeViewNode(treeViewNodeParent, spList);
                            }
                            else
                            {
                                virtualNode = this.CreateListTreeViewNode(treeViewNodeParent, spList);
                            }

                            // A list or library is a leaf when it holds no items or when folders
                            // and items are hidden.
                            if ((spList.ItemCount == 0) || !this.ShowFoldersAndItems)
                            {
                                virtualNode.IsLeaf = true;
                            }

                            webAndListNodes.Add(virtualNode);
                        }
                    }
                }
            });

            return webAndListNodes;
        }

        /// <summary>
        /// A table no larger than the page size is returned whole with paging off. A larger table
        /// takes the parent's stored page (0 when none) and copies rows START through END, clipped
        /// to the last row. For example, with 1200 rows, a page size of 500 and page 2, START is
        /// 1000 and END is 1499, clipped to 1199, giving 200 rows. The page count is 1200/500 = 2,
        /// plus 1 for the remainder, so 3.
        /// </summary>
        private DataTable GetCurrentPageOfNodes(string parentNodeName, DataTable nodeDataTable, out bool pagingEnabled, out int currentPage, out int pageCount)
        {
            var pageNumber = 0;
            var pagingIsEnabled = false;
            DataTable nodeDataTableCurrentPage;
            if (nodeDataTable.Rows.Count <= this.MaxNumberOfNodesPerLevel)
            {
                nodeDataTableCurrentPage = nodeDataTable;
            }
            else
            {
                pagingIsEnabled = true;

                if (this.PageNumbers.ContainsKey(parentNodeName))
                {
                    pageNumber = this.PageNumbers[parentNodeName];
                }

                // If a stored page is past the end, such as page 3 after the rows shrank to 1200,
                // START exceeds END and the loop imports no rows.
                var START_POSITION = pageNumber * this.MaxNumberOfNodesPerLevel;
                var END_POSITION = START_POSITION + this.MaxNumberOfNodesPerLevel - 1;

                if (END_POSITION >= nodeDataTable.Rows.Count)
                {
                    END_POSITION = nodeDataTable.Rows.Count - 1;
                }

                nodeDataTableCurrentPage = nodeDataTable.Clone();

                for (var i = START_POSITION; i <= END_POSITION; i++)
                {
                    nodeDataTableCurrentPage.ImportRow(nodeDataTable.Rows[i]);
                }
            }

            pagingEnabled = pagingIsEnabled;
            currentPage = pageNumber;
            // The page count is computed even when paging is off. 300 rows give 0 + 1 = 1 page,
            // and an empty table gives 0.
            pageCount = nodeDataTable.Rows.Count / this.MaxNumberOfNodesPerLevel;

            if ((nodeDataTable.Rows.Count % this.MaxNumberOfNodesPerLevel) != 0)
            {
                pageCount++;
            }

            return nodeDataTableCurrentPage;
        }

        /// <summary>
        /// Adds at most one paging node. Previous is added only when paging is on and the current
        /// page is above 0, and it targets currentPage - 1. Next is added only below the last page
        /// and targets currentPage + 1. With 3 pages, page 0 gets only Next to 1, page 2 gets only
        /// Previous to 1, and page 1 gets both.
        /// </summary>
        private void ProcessPagingNode(SPEMTreeViewNode parentTreeViewNode, TreeViewNodeType treeViewNodeType, bool pagingEnabled, int currentPage, int pageCount, ref List<TreeViewVirtualNode> webNodesList)
        {
            SPEMTreeViewNode pagingTreeViewNode = null;

            switch (treeViewNodeType)
            {
                case TreeViewNodeType.PagingPrevious:
                    if (pagingEnabled && (currentPage > 0))
                    {
                        pagingTreeViewNode = SPEMTreeViewNode.CreatePreviousPagingNode(
                            global::FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.CtrlScopeSelectionTreeView.PagingPreviousNodeTitle,
                            parentTreeViewNode,
                            currentPage - 1);
                    }
                    break;
                case TreeViewNodeType.PagingNext:
                    if (pagingEnabled && (currentPage < pageCount - 1))
                    {
                        pagingTreeViewNode = SPEMTreeViewNode.CreateNextPagingNode(
                            global::FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.CtrlScopeSelectionTreeView.PagingNextNodeTitle, 
                            parentTreeViewNode,
                            currentPage + 1);
                    }
                    break;
            }

            if (pagingTreeViewNode != null)
            {
                // Paging nodes are leaves. Since their type is not Prefix, their check box follows
                // the Sites-and-Webs setting.
                var treeViewVirtualnode = CreateTreeViewVirtualNode(pagingTreeViewNode);
                treeViewVirtualnode.IsLeaf = true;
                webNodesList.Add(treeViewVirtualnode);
            }
        }


        private TreeViewVirtualNode CreateListTreeViewNode(SPEMTreeViewNode parentTreeViewNode, SPList list)
        {
            // The list node is identified by the parent node and the list's ID, with its title as
            // the text.
            var newNodeData = SPEMTreeViewNode.CreateListNode(list.Title, parentTreeViewNode, list.ID);
            return CreateTreeViewVirtualNode(newNodeData);
        }

        private TreeViewVirtualNode CreateDocumentLibraryTreeViewNode(SPEMTreeViewNode parentTreeViewNode, SPList list)
        {
            var newNodeData = SPEMTreeViewNode.CreateDocumentLibraryNode(list.Title, parentTreeViewNode, list.ID);
            return CreateTreeViewVirtualNode(newNodeData);
        }

        private TreeViewVirtualNode CreateSiteTreeViewNode(SPEMTreeViewNode parentTreeViewNode, DataRow nodeDataRow)
        {
            // Farm, web application and prefix come from the parent node. The site and web GUIDs,
            // title, template ID and configuration ID come from the database row.
            var newNodeData = SPEMTreeViewNode.CreateSiteNode(nodeDataRow.GetStringValue("WebTitle"), parentTreeViewNode.FarmGuid, parentTreeViewNode.WebApplicationGuid, parentTreeViewNode.PrefixName, nodeDataRow.GetGuidValue("SiteGuid"), nodeDataRow.GetGuidValue("WebGuid"), nodeDataRow.GetIntValue("WebTemplateID"), nodeDataRow.GetIntValue("WebConfigurationID"));
            return CreateTreeViewVirtualNode(newNodeData);
        }

        private TreeViewVirtualNode CreateWebTreeViewNode(SPEMTreeViewNode parentTreeViewNode, DataRow nodeDataRow)
        {
            // Built the same way as a site node but typed as a web, so the virtual-mode handler
            // routes its expansion through the Web case.
            var newNodeData = SPEMTreeViewNode.CreateWebNode(nodeDataRow.GetStringValue("WebTitle"), parentTreeViewNode.FarmGuid, parentTreeViewNode.WebApplicationGuid, parentTreeViewNode.PrefixName, nodeDataRow.GetGuidValue("SiteGuid"), nodeDataRow.GetGuidValue("WebGuid"), nodeDataRow.GetIntValue("WebTemplateID"), nodeDataRow.GetIntValue("WebConfigurationID"));
            return CreateTreeViewVirtualNode(newNodeData);
        }

        private TreeViewVirtualNode CreatePrefixTreeViewNode(SPEMTreeViewNode parentTreeViewNode, SPPrefix prefix)
        {
            // The prefix title comes from prefix.GetTitle(), while prefix.Name is kept in the node
            // for permission checks and site queries.
            var newNodeData = SPEMTreeViewNode.CreatePrefixNode(prefix.GetTitle(), parentTreeViewNode.FarmGuid, parentTreeViewNode.WebApplicationGuid, prefix.Name);
            return CreateTreeViewVirtualNode(newNodeData);
        }

        /// <summary>
        /// The node's name, text and image URL are taken from the SPEMTreeViewNode. Prefix nodes
        /// use the Farms/WebApps/ManagedPaths check-box setting and all others use Sites-and-Webs.
        /// Nodes start expanded only when TreeExpandLevel is 3 or more, so a level of 2 leaves
        /// every node built here collapsed.
        /// </summary>
        private TreeViewVirtualNode CreateTreeViewVirtualNode(SPEMTreeViewNode treeViewNode)
        {
            var virtualNode = new TreeViewVirtualNode(treeViewNode.Name, treeViewNode.Text, treeViewNode.Image.Url)
            {
                AllowCheck = (treeViewNode.Type == TreeViewNodeType.Prefix) ? this.ShowCheckBoxesForFarmsWebAppsAndManagedPaths : this.ShowCheckBoxesForSitesAndWebs,
                Expanded = this.TreeExpandLevel >= 3
            };

            return virtualNode;
        }
        #endregion Node Building Methods
        #endregion Private Methods
    }
}
