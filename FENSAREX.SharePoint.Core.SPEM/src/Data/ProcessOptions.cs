using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Holds the nodes a user picked in the site tree and resolves them into web application and
    /// site collection Guids that a process runs against.
    /// </summary>
    [Serializable]
    public class ProcessOptions
    {

        private Dictionary<string, string> _treeNodeDisplayNames = new Dictionary<string, string>();
        private List<NodeData> _prefixNodes;
        private List<NodeData> _siteNodes;
        private List<NodeData> _webApplicationNodes;

        /// <summary>
        /// List of TreeNode ValuePath display names (the value name was too long)
        /// </summary>
        public Dictionary<string, string> TreeNodeDisplayNames
        {
            get
            {
                return _treeNodeDisplayNames;
            }
        }

        private List<Guid> propSites = new List<Guid>(0);

        /// <summary>
        /// List of Guids identifying the sites for the selected options
        /// </summary>
        public List<Guid> Sites
        {
            get
            {
                return propSites;
            }
            set
            {
                propSites = value;
            }
        }

        private List<Guid> propWebApplications = new List<Guid>(0);

        /// <summary>
        /// List of Guids identifying the Web Applications for the selected options
        /// </summary>
        public List<Guid> WebApplications
        {
            get
            {
                return propWebApplications;
            }
            set
            {
                propWebApplications = value;
            }
        }

        public List<NodeData> SelectedSites { get; set; }

        /// <summary>
        /// Gets if any options have been selected
        /// </summary>
        public bool HasItems
        {
            get
            {
                // Reads the node lists through the count properties below, which treat a null
                // list as empty.
                if ((WebApplicationNodesCount > 0 || PrefixNodesCount > 0 || SiteNodesCount > 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the number of selected Prefix nodes
        /// </summary>
        public int PrefixNodesCount
        {
            get
            {
                if (_prefixNodes != null)
                {
                    return _prefixNodes.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the number of selected Site nodes
        /// </summary>
        public int SiteNodesCount
        {
            get
            {
                if (_siteNodes != null)
                {
                    return _siteNodes.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the number of selected WebApplication nodes
        /// </summary>
        public int WebApplicationNodesCount
        {
            get
            {
                if (_webApplicationNodes != null)
                {
                    return _webApplicationNodes.Count;
                }

                return 0;
            }
        }

        public ProcessOptions()
        {
            _prefixNodes = new List<NodeData>(0);
            _siteNodes = new List<NodeData>(0);
            _webApplicationNodes = new List<NodeData>(0);
            WebApplications = new List<Guid>(0);
            Sites = new List<Guid>(0);
        }

        /// <summary>
        /// Adds a Prefix NodeData
        /// </summary>
        public void AddPrefixNode(NodeData nodeData)
        {
            if (_prefixNodes == null)
            {
                _prefixNodes = new List<NodeData>(0);
            }
            _prefixNodes.Add(nodeData);
        }

        /// <summary>
        /// Adds a Site NodeData
        /// </summary>
        public void AddSiteNode(NodeData nodeData)
        {
            if (_siteNodes == null)
            {
                _siteNodes = new List<NodeData>(0);
            }
            _siteNodes.Add(nodeData);
        }

        /// <summary>
        /// Adds a WebApplication NodeData
        /// </summary>
        public void AddWebApplicationNode(NodeData nodeData)
        {
            if (_webApplicationNodes == null)
            {
                _webApplicationNodes = new List<NodeData>(0);
            }
            _webApplicationNodes.Add(nodeData);
        }

        #region Create Guid Lists

        /// <summary>
        /// Populates WebApplications and Sites List
        /// </summary>
        /// <param name="userFeature">User Feature</param>
        /// <param name="appManager">Application Manager</param>
        public void CreateGuidLists(UserFeature userFeature, ApplicationManager appManager)
        {
            WebApplications = new List<Guid>(0);
            Sites = new List<Guid>(0);

            // Records every web application that was selected as a whole. Prefix nodes under these
            // are skipped later because the whole application was already resolved.
            List<Guid> webAppsVisited = new List<Guid>(0);

            //Special processing is being done with regard to WebApplication nodes and the user's 
            //execution permissions. For a given WebApp node we check first if that WebApp
            //is available to the user, and if so we add that WebApp node to the Sites list (so that 
            //the subsequent processing runs against all the Sites in that WebApp.
            //If the WebApp is not available to the user, we look for the set of SiteCollections 
            //available to the user for that WebApp and run the process against only those 
            //SiteCollections.

            //Example : Suppose a user has execution rights on the Marketing Web App, and execution rights 
            //on a subset of the SiteCollections in the Accounting Web App. When the user selects 
            //the two Web Apps, the execution should run against all the Marketing SiteCollections and 
            //only the permitted subset of the Accounting SiteCollections.


            #region WebApplicationNodes
            if (_webApplicationNodes != null)
            {
                UserExecuteWebApp webAppPermissions = null;

                foreach (NodeData webAppNodeData in _webApplicationNodes)
                {
                    webAppsVisited.Add(webAppNodeData.WebAppGuid);
                    webAppPermissions = userFeature.GetExecuteWebApp(webAppNodeData.WebAppGuid);
                    // No per-application entry for the user, or full execute on the feature, both
                    // grant the whole web application.
                    if (webAppPermissions == null || (userFeature.FullExecute == true))
                    {
                        WebApplications.Add(webAppNodeData.WebAppGuid);
                    }
                    else if (webAppPermissions.FullExecute == true)
                    {
                        WebApplications.Add(webAppNodeData.WebAppGuid);
                    }
                    else
                    {
                        // With only partial rights, the selection narrows to the prefixes and site
                        // collections the user is allowed in that application. Their Guids go to
                        // Sites, not WebApplications.
                        foreach (UserExecutePrefix userExecutePrefix in webAppPermissions.ExecutePrefixes)
                        {
                            LoadPrefixSites(userExecutePrefix, userFeature, appManager);
                        }

                        foreach (Guid siteCollGuid in webAppPermissions.ExecuteSites.Keys)
                        {
                            if (!Sites.Contains(siteCollGuid)) 
                                Sites.Add(siteCollGuid);
                        }
                    }
                }
            }
            #endregion

            #region PrefixNodes
            if (_prefixNodes != null)
            {
                foreach (NodeData prefixNodeData in _prefixNodes)
                {
                    if (!webAppsVisited.Contains(prefixNodeData.WebAppGuid))
                    {
                        LoadPrefixSites(prefixNodeData, userFeature, appManager);
                    }
                }
            }
            #endregion

            #region SiteNodes
            if (_siteNodes != null)
            {
                foreach (NodeData siteNodeData in _siteNodes)
                {
                    // A site is skipped when its web application is already fully included or the
                    // site is already listed, so the same Guid is never added twice.
                    if (WebApplications.Contains(siteNodeData.WebAppGuid) == false 
                        && !Sites.Contains(siteNodeData.SiteGuid)
                        && !Sites.Contains(siteNodeData.SiteGuid))
                    {
                        Sites.Add(siteNodeData.SiteGuid);
                    }
                }
            }
            #endregion

            // Setting these to null marks the nodes as consumed; the Add methods and count
            // properties tolerate null.
            _webApplicationNodes = null;
            _prefixNodes = null;
            _siteNodes = null;
        }

        /// <summary>
        /// Adds the site collections under a selected prefix node, keeping only those the user may
        /// execute on and skipping Guids already present.
        /// </summary>
        private void LoadPrefixSites(NodeData nodeDataParent, UserFeature userFeature, ApplicationManager appManager)
        {
            SPWebApplication spWebApp = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);
            string sqlPrefixname = nodeDataParent.PrefixName;
            List<string> sqlExcludedPrefixes = spWebApp.GetExcludedPrefixes(nodeDataParent.PrefixName);
            using (DataTable webAppSites = appManager.DatabaseManager.GetWebApplicationSiteCollections(sqlPrefixname, sqlExcludedPrefixes, nodeDataParent.WebAppGuid))
            {
                Guid siteGuid;
                foreach (DataRow dr in webAppSites.Rows)
                {
                    siteGuid = dr.GetGuidValue("SiteGuid");

                    if (userFeature.CanExecuteSiteCollection(spWebApp.Id, siteGuid))
                    {
                        if (!Sites.Contains(siteGuid))
                        {
                            Sites.Add(siteGuid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but for a prefix taken from the user's permissions. When the
        /// prefix grants full execute, sites are added with no duplicate check, so a site already
        /// in the list can appear twice.
        /// </summary>
        private void LoadPrefixSites(UserExecutePrefix userExecutePrefix, UserFeature userFeature, ApplicationManager appManager)
        {
            SPWebApplication spWebApp = SPFarm.Local.GetWebApplication(userExecutePrefix.WebAppGuid);
            string sqlPrefixName = userExecutePrefix.Name;
            List<string> sqlExcludedPrefixes = spWebApp.GetExcludedPrefixes(userExecutePrefix.Name);
            using (DataTable webAppSites = appManager.DatabaseManager.GetWebApplicationSiteCollections(sqlPrefixName, sqlExcludedPrefixes, userExecutePrefix.WebAppGuid))
            {
                Guid siteGuid;
                foreach (DataRow dr in webAppSites.Rows)
                {
                    siteGuid = dr.GetGuidValue("SiteGuid");

                    if (userExecutePrefix.FullExecute == true)
                    {
                        Sites.Add(siteGuid);
                    }
                    else
                    {
                        if (userFeature.CanExecuteSiteCollection(spWebApp.Id, siteGuid))
                        {
                            if (!Sites.Contains(siteGuid))
                            {
                                Sites.Add(siteGuid);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Returns a short label for the selected scope: the web application name, "prefix on
        /// webapp", or the node's display name when exactly one node is selected; a shared text for
        /// several; and an empty string for none.
        /// </summary>
        public string GetSiteScopeTextElement()
        {
            string siteScopeTextString = string.Empty;

            if (TreeNodeDisplayNames != null)
            {
                if (TreeNodeDisplayNames.Count == 1)
                {
                    KeyValuePair<string, string> treeNodeDisplayNameKVP = TreeNodeDisplayNames.First();
                    NodeData nodeData = new NodeData(treeNodeDisplayNameKVP.Key);

                    if (nodeData.Type == NodeDataType.WebApplication)
                    {
                        siteScopeTextString = SPFarm.Local.GetWebApplication(nodeData.WebAppGuid).DisplayName;
                    }
                    else if (nodeData.Type == NodeDataType.Prefix)
                    {
                        siteScopeTextString = nodeData.PrefixTitle + " on " + SPFarm.Local.GetWebApplication(nodeData.WebAppGuid).DisplayName;
                    }
                    else if ((nodeData.Type == NodeDataType.Site) || (nodeData.Type == NodeDataType.Web))
                    {
                        siteScopeTextString = TreeNodeDisplayNames.First().Value;
                    }
                }
                else if (TreeNodeDisplayNames.Count > 1)
                {
                    siteScopeTextString = Resources.Global.MultipleSiteScopeElementText;
                }
            }

            return siteScopeTextString;
        }

        /// <summary>
        /// Cleares the list containing all the selected node (they may be webapps, sites or 
        /// prefixes so it restores the list to the point before we resolve the prefix, nodes and 
        /// build TreeNodes
        /// </summary>
        public void RestoreToPreProcessingState()
        {
            if (TreeNodeDisplayNames != null)
            {
                _prefixNodes = new List<NodeData>(0);
                _siteNodes = new List<NodeData>(0);
                _webApplicationNodes = new List<NodeData>(0);
                WebApplications = new List<Guid>(0);
                Sites = new List<Guid>(0);
                foreach (KeyValuePair<string, string> kvp in TreeNodeDisplayNames)
                {
                    if (kvp.Key.StartsWith("WebApplication"))
                    {
                        AddWebApplicationNode(new NodeData(kvp.Key));
                    }
                    else if (kvp.Key.StartsWith("Site"))
                    {
                        AddSiteNode(new NodeData(kvp.Key));
                    }
                    // This is a separate if, not an else-if, so a key beginning with "Prefix" is
                    // tested even after the checks above.
                    if (kvp.Key.StartsWith("Prefix"))
                    {
                        AddPrefixNode(new NodeData(kvp.Key));
                    }
                }
            }
        }
    }
}
