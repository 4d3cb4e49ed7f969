/*
 * Extension methods that build and read a DevExpress ASPxTreeView showing a SharePoint hierarchy
 * of farm, web applications, prefix nodes, site collections, subsites, lists, folders and items.
 * Each Get...Nodes builder returns the child TreeViewVirtualNode list for one level. Each node is
 * named with NodeData.Value so its data can later be rebuilt from its Name, and visibility is
 * decided by ApplicationManager, UserFeature or the access flags in a sites DataTable. The reader
 * methods take the first root node as the farm and walk fixed depths below it, turning Checked or
 * CheckState values into GUID lists, NodeData lists, dictionaries, ProcessOptions or an execute
 * XML document. Readers walk only the nodes present in each Nodes collection at the time of the
 * call.
 */
#region Using Declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;

using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxClasses;
using FENSAREX.SharePoint.Core.SPEM;
#endregion

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    /// <summary>
    /// Holds no state of its own; each method works only on the treeView and arguments passed in,
    /// and the private helpers LoadSelectedWebs and EscapeLikeValue serve the public methods.
    /// </summary>
    public static class DxTreeViewExtensions
    {
        /// <summary>
        /// Returns the SiteGuid of every checked SiteCollection node found exactly three levels
        /// below the farm node: web application, then prefix, then site collection. Subsites
        /// further down are not visited. A farm with no children or nothing checked gives an empty
        /// list, and the order follows the tree's node order.
        /// </summary>
        public static List<Guid> GetSelectedSites(this ASPxTreeView treeView)
        {
            var siteGuids = new List<Guid>(0);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                // Second level below the farm: the prefix nodes that GetPrefixNodes builds under
                // each web application.
                foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                {
                    // Sites
                    // Site Collections
                    foreach (TreeViewNode treeViewNode in treeViewNodeSite.Nodes)
                    {
                        // GetTreeNodeData reads the node's NodeData; a null result is skipped, so
                        // a node without data never adds a GUID.
                        var nodeData = treeViewNode.GetTreeNodeData();

                        // Both the type test and Checked must pass, so a checked node of any other
                        // type at this depth is ignored.
                        if (nodeData != null && nodeData.Type == NodeDataType.SiteCollection)
                        {
                            if (treeViewNode.Checked)
                            {
                                siteGuids.Add(nodeData.SiteGuid);
                            }
                        }
                    }
                }
            }

            return siteGuids;
        }

        /// <summary>
        /// Like GetSelectedSites, but returns whole NodeData objects and, through LoadSelectedWebs,
        /// also gathers every checked SiteCollection or SubSite node at any depth under each
        /// third-level node. Results come in depth-first pre-order, so a checked site collection
        /// comes before its checked subsites. GetProcessOptions stores this list as SelectedSites.
        /// </summary>
        public static List<NodeData> GetSelectedSites2(this ASPxTreeView treeView)
        {
            var listNodeData = new List<NodeData>(0);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                {
                    // Sites
                    // Site Collections
                    foreach (TreeViewNode treeViewNode in treeViewNodeSite.Nodes)
                    {
                        // The LoadSelectedWebs call after this block runs for every third-level
                        // node, whether its own data is null, checked or not, so a checked subsite
                        // under an unchecked site collection is still collected. That walk starts
                        // at the node's children, so the node itself is added at most once.
                        var nodeData = treeViewNode.GetTreeNodeData();

                        if (nodeData != null
                            && nodeData.Type == NodeDataType.SiteCollection)
                        {
                            if (treeViewNode.Checked)
                            {
                                listNodeData.Add(nodeData);
                            }
                        }

                        // Webs
                        treeView.LoadSelectedWebs(treeViewNode, listNodeData);
                    }
                }
            }

            return listNodeData;
        }

        /// <summary>
        /// Maps SiteGuid to the third-level node for every node there that has NodeData, whatever
        /// its type or check state, so a caller can find a site collection's node by GUID.
        /// Dictionary.Add throws on a repeated key, so each SiteGuid must occur only once at that
        /// depth across all web applications and prefixes.
        /// </summary>
        public static Dictionary<Guid, TreeViewNode> GetSiteTreeNodes(this ASPxTreeView treeView)
        {
            Dictionary<Guid, TreeViewNode> dicTreeNodes = new Dictionary<Guid, TreeViewNode>(0);

            // Farm
            TreeViewNode farmNode = treeView.Nodes[0];

            foreach (TreeViewNode treeViewNodeWebApp in farmNode.Nodes)
            {
                foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                {
                    foreach (TreeViewNode node in treeViewNodeSite.Nodes)
                    {
                        var treeNodeData = node.GetTreeNodeData();

                        if (treeNodeData != null)
                        {
                            dicTreeNodes.Add(treeNodeData.SiteGuid, node);
                        }
                    }
                }
            }

            return dicTreeNodes;
        }

        /// <summary>
        /// Maps WebAppGuid to each first-level node under the farm that has NodeData; deeper levels
        /// are not read. A repeated WebAppGuid makes Add throw.
        /// </summary>
        public static Dictionary<Guid, TreeViewNode> GetWebApplicationTreeNodes(this ASPxTreeView treeView)
        {
            var dicTreeNodes = new Dictionary<Guid, TreeViewNode>(0);

            // Farm
            TreeViewNode farmNode = treeView.Nodes[0];

            foreach (TreeViewNode treeViewNodeWebApp in farmNode.Nodes)
            {
                // WebApp
                var nodeData = treeViewNodeWebApp.GetTreeNodeData();

                if (nodeData != null)
                {
                    dicTreeNodes.Add(nodeData.WebAppGuid, treeViewNodeWebApp);
                }
            }

            return dicTreeNodes;
        }

        /// <summary>
        /// Returns the NodeData of each checked first-level node whose type is WebApplication, in
        /// tree order. It reads the Checked flag only and does not look at children or at
        /// CheckState.
        /// </summary>
        public static List<NodeData> GetSelectedWebApps(this ASPxTreeView treeView)
        {
            List<NodeData> listNodeData = new List<NodeData>(0);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                // WebApp
                var nodeData = treeViewNodeWebApp.GetTreeNodeData();

                if (nodeData.Type == NodeDataType.WebApplication)
                {
                    if (treeViewNodeWebApp.Checked)
                    {
                        listNodeData.Add(nodeData);
                    }
                }
            }

            return listNodeData;
        }

        /// <summary>
        /// Collects checked SiteCollection and SubSite NodeData, first from the third level itself
        /// and then from every descendant through LoadSelectedWebs. It differs from
        /// GetSelectedSites2 only in also accepting SubSite at the third level.
        /// </summary>
        public static List<NodeData> GetSelectedWebs(this ASPxTreeView treeView)
        {
            List<NodeData> listNodeData = new List<NodeData>(0);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                {
                    // Sites
                    // Site Collections
                    foreach (TreeViewNode treeViewNode in treeViewNodeSite.Nodes)
                    {
                        var nodeData = treeViewNode.GetTreeNodeData();

                        if (nodeData != null)
                        {
                            if (nodeData.Type == NodeDataType.SiteCollection
                                || nodeData.Type == NodeDataType.SubSite)
                            {
                                if (treeViewNode.Checked)
                                {
                                    listNodeData.Add(nodeData);
                                }
                            }
                        }

                        // Webs
                        treeView.LoadSelectedWebs(treeViewNode, listNodeData);
                    }
                }
            }

            return listNodeData;
        }

        /// <summary>
        /// Sets Checked on every root node, not only the first one, then passes the same flag to
        /// the node-level SetCheckedState overload called on that root node.
        /// </summary>
        public static void SetCheckedState(this ASPxTreeView treeView, bool isChecked)
        {
            // Farm
            TreeViewNodeCollection nodesFarm = treeView.Nodes;

            foreach (TreeViewNode treeViewNodeFarm in nodesFarm)
            {
                // Farm
                treeViewNodeFarm.Checked = isChecked;

                // WebApplications
                treeViewNodeFarm.SetCheckedState(isChecked);
            }
        }

        /// <summary>
        /// Checks each third-level SiteCollection node whose SiteGuid is in listSites. Nothing is
        /// ever unchecked, so nodes already checked stay checked, and GUIDs with no matching node
        /// are ignored. Each lookup is a linear List.Contains, so the cost grows with the node
        /// count times the list length.
        /// </summary>
        public static void SetSelectedSites(this ASPxTreeView treeView, List<Guid> listSites)
        {
            // Returns with no change for a null list or tree; an empty list passes this guard and
            // checks nothing.
            if (listSites == null || treeView == null)
            {
                return;
            }

            List<NodeData> listNodeData = new List<NodeData>(0);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                {
                    // Sites
                    // Site Collections
                    foreach (TreeViewNode treeViewNodeSiteCollectionRootWeb in treeViewNodeSite.Nodes)
                    {
                        var nodeData = treeViewNodeSiteCollectionRootWeb.GetTreeNodeData();

                        if (nodeData != null
                            && nodeData.Type == NodeDataType.SiteCollection
                            && listSites.Contains(nodeData.SiteGuid))
                        {
                            treeViewNodeSiteCollectionRootWeb.Checked = true;
                        }

                        // Webs
                        treeView.LoadSelectedWebs(treeViewNodeSiteCollectionRootWeb, listNodeData);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive depth-first walk over all descendants of nodeParent, not nodeParent itself. It
        /// appends the NodeData of each checked SiteCollection or SubSite node to the caller's list
        /// in pre-order. Nodes of other types, such as lists or folders, are not added but are
        /// still descended into. Recursion depth equals the depth of the branch.
        /// </summary>
        private static void LoadSelectedWebs(this ASPxTreeView treeView, TreeViewNode nodeParent, List<NodeData> list)
        {
            TreeViewNodeCollection childNodes = nodeParent.Nodes;

            foreach (TreeViewNode node in childNodes)
            {
                var nodeData = node.GetTreeNodeData();

                if (nodeData != null)
                {
                    if (nodeData.Type == NodeDataType.SiteCollection
                        || nodeData.Type == NodeDataType.SubSite)
                    {
                        if (node.Checked)
                        {
                            list.Add(nodeData);
                        }
                    }
                }

                // Recurses into every child whatever its type, data or check state, so a checked
                // subsite below an unchecked or data-less node is still found.
                LoadSelectedWebs(treeView, node, list);
            }
        }

        /// <summary>
        /// Builds web application nodes for an access view of one securityMember. A web application
        /// appears only when dataTableSites holds at least one row for it and both
        /// ApplicationManager.ShowWebApplication overloads accept it. When accountType equals
        /// Common.ADMember, the icon and tooltip reflect the member's web application policy.
        /// Otherwise they keep the default image and the display name. Every node is expanded when
        /// treeExpandLevel is zero or more.
        /// </summary>
        public static List<TreeViewVirtualNode> GetAccessWebAppNodes(this ASPxTreeView treeView, bool showCheckBox, string accountType, 
            NodeData nodeDataParent, SecurityMember securityMember, DataTable dataTableSites, 
            UserFeature userFeature, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> siteNodes = new List<TreeViewVirtualNode>(0);

            List<SPWebApplication> listWebApps = SPFarm.Local.GetWebApplications();

            foreach (SPWebApplication webApp in listWebApps)
            {
                // DataTable.Select with a WebAppGuid filter counts this web application's site
                // rows, and a web application with zero rows is left out even when otherwise
                // visible.
                int count = dataTableSites.Select(String.Format("WebAppGuid = '{0}'", webApp.Id)).Length;

                // The row count is tested first. Both ShowWebApplication overloads must then
                // return true for the node to be built.
                if (count > 0 && appManager.ShowWebApplication(webApp))
                {
                    if (appManager.ShowWebApplication(webApp.Id, userFeature))
                    {
                        NodeData nodeData = new NodeData(NodeDataType.WebApplication)
                        {
                            FarmGuid = nodeDataParent.FarmGuid,
                            WebAppGuid = webApp.Id,
                            ImageUrl = "/_layouts/spem/assets/images/webapp.png",
                            Title = webApp.DisplayName,
                            ToolTip = webApp.DisplayName
                        };

                        // Policy icons are worked out only for AD members. Other account types
                        // keep webapp.png and the display-name tooltip set above.
                        if (accountType.Equals(Common.ADMember))
                        {
                            var isGrant = false;
                            var isDeny = false;

                            // A null policy leaves the default icon and tooltip in place.
                            var wap = webApp.GetUserWebAppPolicy(securityMember);

                            if (wap != null)
                            {
                                // Any binding with a non-zero deny mask sets isDeny, and any with
                                // a non-zero grant mask sets isGrant. The flags are never reset,
                                // so one binding of each kind is enough. Example: bindings (grant
                                // non-zero, deny 0) and (grant 0, deny non-zero) make both flags
                                // true and select the mixed icon.
                                foreach (SPPolicyRole spPolicyRole in wap.PolicyRoleBindings)
                                {
                                    if (spPolicyRole.DenyRightsMask != 0) isDeny = true;
                                    if (spPolicyRole.GrantRightsMask != 0) isGrant = true;
                                }

                                // Both flags true gives the mixed icon; deny alone gives the deny
                                // icon.
                                if (isDeny && isGrant == true)
                                {
                                    nodeData.ImageUrl = "/_layouts/spem/assets/images/PolicyMix.png";
                                    nodeData.ToolTip = "Web Application w/Grant & Deny Policy";
                                }
                                else if (isDeny)
                                {
                                    nodeData.ImageUrl = "/_layouts/spem/assets/images/PolicyDeny.png";
                                    nodeData.ToolTip = "Web Application w/Deny Policy";
                                }
                                else
                                {
                                    // This branch also covers a policy whose bindings all have
                                    // zero masks or that has no bindings, which still gets the
                                    // grant icon and tooltip.
                                    nodeData.ImageUrl = "/_layouts/spem/assets/images/PolicyAccess.png";
                                    nodeData.ToolTip = "Web Application w/Grant Policy";
                                }
                            }
                        }

                        // The node Name is NodeData.Value, which GetProcessOptions and
                        // GetExecuteXml later turn back into NodeData through new NodeData(Name).
                        var treeViewNodeFarm = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                        {
                            AllowCheck = showCheckBox,
                            Expanded = treeExpandLevel >= 0
                        };

                        siteNodes.Add(treeViewNodeFarm);
                    }
                }
            }

            return siteNodes;
        }

        /// <summary>
        /// Builds site collection nodes for an access view under one prefix node. Rows of
        /// dataTableSites are first narrowed by WebAppGuid and by a WebUrl filter: the URL must
        /// contain the prefix name and none of the prefixes GetExcludedPrefixes returns. A row then
        /// shows if showAllSites is set or the user has full, limited or path access, and only if
        /// ShowSiteCollection accepts its template and configuration IDs. The result is sorted by
        /// node text.
        /// </summary>
        public static List<TreeViewVirtualNode> GetAccessSiteNodes(this ASPxTreeView treeView, bool showCheckBox,
            bool showAllSites, NodeData nodeDataParent, DataTable dataTableSites,
            ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listSiteCollections = new List<TreeViewVirtualNode>(0);

            SPWebApplication webApp = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);

            var siteUrl = nodeDataParent.PrefixName;
            // The filter starts as a contains-match on the prefix name. EscapeLikeValue stops
            // brackets, wildcards and quotes in the name from changing the expression. Example:
            // prefix sites gives WebUrl LIKE '%sites%'.
            var excludedSiteUrl = String.Format("WebUrl LIKE '%{0}%'", EscapeLikeValue(siteUrl));

            // Exclude included site URL with one or more forward slashes
            List<string> excludedUrlsFromWebApp = webApp.GetExcludedPrefixes(nodeDataParent.PrefixName);

            foreach (var excludedPrefixesFromSite in excludedUrlsFromWebApp)
            {
                // Each excluded prefix adds one NOT LIKE clause. Example: prefix sites with
                // excluded sites/x gives WebUrl LIKE '%sites%' AND WebUrl NOT LIKE '%sites/x%',
                // which drops rows under sites/x.
                excludedSiteUrl = String.Format("{0} AND WebUrl NOT LIKE '%{1}%'", excludedSiteUrl, EscapeLikeValue(excludedPrefixesFromSite));
            }

            // The URL clauses are wrapped in parentheses and joined by AND to the WebAppGuid
            // match, so only rows of this web application are considered.
            DataRow[] rows = dataTableSites.Select(String.Format("WebAppGuid = '{0}' AND ({1})", nodeDataParent.WebAppGuid, excludedSiteUrl));

            foreach (var row in rows)
            {
                // These column names must match the schema of dataTableSites; values are read
                // through the typed row getter extensions.
                var siteGuid = row.GetGuidValue("SiteGuid");
                var webGuid = row.GetGuidValue("WebGuid");
                var securityGuid = row.GetGuidValue("SecurityGuid");
                var webName = row.GetStringValue("WebTitle");
                var siteTemplateId = row.GetIntValue("WebTemplateID");
                var siteConfigId = row.GetIntValue("WebConfigID");
                var webAppUrl = row.GetStringValue("WebAppUrl");
                var webUrl = row.GetStringValue("WebUrl");
                var childCount = row.GetIntValue("WebChildCount");

                var isSiteAdmin = row.GetBoolValue("UserIsSiteAdmin", false);
                var accessAll = row.GetBoolValue("UserHasAccess", false);
                var accessLimited = row.GetBoolValue("UserHasLimitedAccess", false);
                var accessIndirectly = row.GetBoolValue("UserHasPathAccess", false);

                // isSiteAdmin alone does not make a row visible; it only feeds the icon choice
                // below.
                var showSite = false;

                if (showAllSites) showSite = true;
                else if (accessAll || accessLimited || accessIndirectly)
                {
                    showSite = true;
                }

                if (showSite)
                {
                    // ShowSiteCollection is asked only for rows that passed the access test, using
                    // that row's template and configuration IDs.
                    if (appManager.ShowSiteCollection(siteTemplateId, siteConfigId))
                    {
                        // Plain concatenation with no separator added; the result is used only as
                        // the tooltip.
                        string url = webAppUrl + webUrl;

                        NodeData nodeData = new NodeData(NodeDataType.SiteCollection)
                        {
                            FarmGuid = nodeDataParent.FarmGuid,
                            WebAppGuid = nodeDataParent.WebAppGuid,
                            SiteGuid = siteGuid,
                            WebGuid = webGuid,
                            SecurityGuid = securityGuid,
                            Title = webName,
                            ToolTip = url,
                            ImageUrl = Common.GetSiteUserAccessImageUrl(isSiteAdmin, accessAll, accessLimited, accessIndirectly, webGuid, securityGuid)
                        };

                        TreeViewVirtualNode treeViewNodeSite = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                        {
                            AllowCheck = showCheckBox,
                            Expanded = treeExpandLevel >= 0
                        };

                        listSiteCollections.Add(treeViewNodeSite);

                        // A site with WebChildCount 0 is marked as a leaf, so it shows no expand
                        // button.
                        if (childCount == 0)
                        {
                            treeViewNodeSite.IsLeaf = true;
                        }
                    }
                }
            }

            // Sorted by Text, which is the web title, with the default string comparer. OrderBy
            // keeps the row order for equal titles.
            return listSiteCollections.OrderBy(o => o.Text).ToList();
        }

        /// <summary>
        /// Escapes a value for a DataTable LIKE pattern. Each of [, ], * and % is wrapped in
        /// brackets so it matches literally, and each single quote is doubled so it cannot end the
        /// string literal. Example: a%b'c becomes a[%]b''c. Null or empty input is returned as it
        /// is.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        builder.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(c);
                        break;
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Builds subsite nodes for an access view from rows whose ParentWebGuid equals the parent
        /// node's WebGuid, ordered by WebTitle through the sort argument of Select. The visibility
        /// rule matches GetAccessSiteNodes, but no ShowSiteCollection check is made and no tooltip
        /// is set. Nodes with WebChildCount 0 are leaves.
        /// </summary>
        public static List<TreeViewVirtualNode> GetAccessWebNodes(this ASPxTreeView treeView, bool showCheckBox, bool showAllSites,
            NodeData nodeDataParent, DataTable dataTableSites, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listSiteCollections = new List<TreeViewVirtualNode>(0);
            DataRow[] rows = dataTableSites.Select(String.Format("ParentWebGuid = '{0}'", nodeDataParent.WebGuid), "WebTitle");

            foreach (var row in rows)
            {
                var siteGuid = row.GetGuidValue("SiteGuid");
                var webGuid = row.GetGuidValue("WebGuid");
                var securityGuid = row.GetGuidValue("SecurityGuid");
                var webName = row.GetStringValue("WebTitle");
                var childCount = row.GetIntValue("WebChildCount");

                var isAdmin = row.GetBoolValue("UserIsSiteAdmin", false);
                var accessAll = row.GetBoolValue("UserHasAccess", false);
                var accessLimited = row.GetBoolValue("UserHasLimitedAccess", false);
                var accessIndirectly = row.GetBoolValue("UserHasPathAccess", false);

                var showSite = false;

                if (showAllSites) showSite = true;
                else if (accessAll || accessLimited || accessIndirectly)
                {
                    showSite = true;
                }

                if (showSite)
                {
                    NodeData nodeData = new NodeData(NodeDataType.SubSite)
                    {
                        FarmGuid = nodeDataParent.FarmGuid,
                        WebAppGuid = nodeDataParent.WebAppGuid,
                        SiteGuid = siteGuid,
                        WebGuid = webGuid,
                        SecurityGuid = securityGuid,
                        Title = webName,
                        ImageUrl = Common.GetSiteUserAccessImageUrl(isAdmin, accessAll, accessLimited, accessIndirectly, webGuid, securityGuid)
                    };

                    TreeViewVirtualNode treeViewNodeWeb = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        AllowCheck = showCheckBox,
                        Expanded = treeExpandLevel >= 0
                    };

                    listSiteCollections.Add(treeViewNodeWeb);

                    if (childCount == 0)
                    {
                        treeViewNodeWeb.IsLeaf = true;
                    }
                }
            }

            return listSiteCollections;
        }

        /// <summary>
        /// Returns a list holding exactly one node built from SPFarm.Local, the root that the
        /// readers take as Nodes[0]. The Expanded thresholds rise with depth: farm at
        /// treeExpandLevel 0, web applications at 1, prefixes at 2, and the site, web, list and
        /// folder levels at 3. So a level of 2 opens only the farm, web application and prefix
        /// nodes.
        /// </summary>
        public static List<TreeViewVirtualNode> GetFarmNodes(this ASPxTreeView treeView, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> siteNodes = new List<TreeViewVirtualNode>(0);

            NodeData nodeData = new NodeData(SPFarm.Local);

            var treeViewNodeFarm = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
            {
                AllowCheck = showCheckBox,
                Expanded = treeExpandLevel >= 0
            };

            siteNodes.Add(treeViewNodeFarm);

            return siteNodes;
        }

        /// <summary>
        /// Adds one node per farm web application that ShowWebApplication accepts for userFeature.
        /// The farm GUID is read once and stored in each NodeData.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebAppNodes(this ASPxTreeView treeView, bool showCheckBox, UserFeature userFeature, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> siteNodes = new List<TreeViewVirtualNode>(0);

            List<SPWebApplication> listWebApps = SPFarm.Local.GetWebApplications();

            Guid farmGuid = SPFarm.Local.Id;

            foreach (SPWebApplication webApp in listWebApps)
            {
                if (appManager.ShowWebApplication(userFeature, webApp))
                {
                    NodeData nodeData = new NodeData(farmGuid, webApp);

                    var treeViewNodeFarm = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        AllowCheck = showCheckBox,
                        Expanded = treeExpandLevel >= 1
                    };

                    siteNodes.Add(treeViewNodeFarm);
                }
            }

            return siteNodes;
        }

        /// <summary>
        /// Builds prefix nodes under a web application node, keeping only the prefixes the user may
        /// execute.
        /// </summary>
        public static List<TreeViewVirtualNode> GetPrefixNodes(this ASPxTreeView treeView, bool showCheckBox,
            NodeData nodeDataParent, UserFeature userFeature, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listPrefixNodes = new List<TreeViewVirtualNode>(0);

            // Can be null when the user has no execute entry for this web application; the
            // condition below allows for that.
            var userExecuteWebApp = userFeature.GetExecuteWebApp(nodeDataParent.WebAppGuid);

            SPWebApplication webApp = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);
            List<SPPrefix> listWebPrefixes = webApp.GetPrefixes();

            foreach (SPPrefix spPrefix in listWebPrefixes)
            {
                // A prefix shows when the user has farm-wide FullExecute, or has an entry for this
                // web application that is itself FullExecute or allows this prefix by name.
                // Example: no farm-wide right and a null entry gives no prefix nodes at all.
                if (userFeature.FullExecute || (userExecuteWebApp != null && (userExecuteWebApp.FullExecute || userFeature.CanExecutePrefix(nodeDataParent.WebAppGuid, spPrefix.Name))))
                {
                    NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, spPrefix);

                    var treeViewNodeFarm = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        AllowCheck = showCheckBox,
                        Expanded = treeExpandLevel >= 2
                    };

                    listPrefixNodes.Add(treeViewNodeFarm);
                }
            }

            return listPrefixNodes;
        }

        /// <summary>
        /// Builds site collection nodes under a prefix node. Rows come from
        /// GetWebApplicationSiteCollections, called with the prefix name, the excluded prefixes and
        /// the web application GUID, and only rows that ShowSiteCollection accepts for the user are
        /// kept. The two show-expand flags decide which nodes become leaves.
        /// </summary>
        public static List<TreeViewVirtualNode> GetSiteNodes(this ASPxTreeView treeView, bool showExpandForChildSites,
            bool showExpandForListsAndLibraries, bool showCheckBox,
            NodeData nodeDataParent, UserFeature userFeature, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listSiteCollections = new List<TreeViewVirtualNode>(0);

            SPWebApplication webApp = SPFarm.Local.GetWebApplication(nodeDataParent.WebAppGuid);

            string siteUrl = nodeDataParent.PrefixName;

            // Exclude included site URL with one or more forward slashes
            List<string> excludedUrlsFromWebApp = webApp.GetExcludedPrefixes(nodeDataParent.PrefixName);

            // Results
            DataTable siteResults = appManager.DatabaseManager.GetWebApplicationSiteCollections(siteUrl, excludedUrlsFromWebApp, nodeDataParent.WebAppGuid);

            foreach (DataRow row in siteResults.Rows)
            {
                var siteGuid = row.GetGuidValue("SiteGuid");
                var siteTemplateId = row.GetIntValue("WebTemplateID");
                var siteConfigId = row.GetIntValue("WebConfigurationID");

                // The remaining columns are read only for rows that pass this check.
                if (appManager.ShowSiteCollection(nodeDataParent.WebAppGuid, nodeDataParent.PrefixName, siteTemplateId, siteConfigId, siteGuid, userFeature))
                {
                    var webGuid = row.GetGuidValue("WebGuid");
                    var securityGuid = row.GetGuidValue("SecurityGuid");
                    var webName = row.GetStringValue("WebTitle");
                    var webUrl = row.GetStringValue("WebFullUrl");
                    var childCount = row.GetIntValue("WebChildCount");

                    NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteGuid, webGuid, securityGuid,
                        siteTemplateId, siteConfigId, webName, webUrl, NodeDataType.SiteCollection);

                    TreeViewVirtualNode treeViewNodeSite = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                    {
                        AllowCheck = showCheckBox,
                        Expanded = treeExpandLevel >= 3
                    };

                    listSiteCollections.Add(treeViewNodeSite);

                    // Leaf rules: with neither flag set, every site is a leaf. With only
                    // showExpandForChildSites, a site is a leaf when WebChildCount is 0. With
                    // showExpandForListsAndLibraries set, no site is a leaf, since lists can
                    // appear under it. Example: child sites only and WebChildCount 2 leaves the
                    // node expandable.
                    if (showExpandForChildSites || showExpandForListsAndLibraries)
                    {
                        if (childCount == 0 && !showExpandForListsAndLibraries)
                            treeViewNodeSite.IsLeaf = true;
                    }
                    else
                    {
                        treeViewNodeSite.IsLeaf = true;
                    }
                }
            }

            return listSiteCollections;
        }

        /// <summary>
        /// Builds subsite nodes from the GetChildSites rows for the parent's web application, site
        /// and web, with no visibility filter. Nodes with WebChildCount 0 are leaves.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebNodes(this ASPxTreeView treeView, bool showCheckBox,
            NodeData nodeDataParent, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listWebNodes = new List<TreeViewVirtualNode>(0);

            DataTable siteResults = appManager.DatabaseManager.GetChildSites(nodeDataParent.WebAppGuid, nodeDataParent.SiteGuid, nodeDataParent.WebGuid);

            foreach (DataRow row in siteResults.Rows)
            {
                var siteGuid = row.GetGuidValue("SiteGuid");
                var webGuid = row.GetGuidValue("WebGuid");
                var securityGuid = row.GetGuidValue("SecurityGuid");
                var webName = row.GetStringValue("WebTitle");
                var webUrl = row.GetStringValue("WebFullUrl");
                var siteTemplateId = row.GetIntValue("WebTemplateID");
                var siteConfigId = row.GetIntValue("WebConfigurationID");
                var childCount = row.GetIntValue("WebChildCount");

                NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteGuid, webGuid, securityGuid,
                    siteTemplateId, siteConfigId, webName, webUrl, NodeDataType.SubSite);

                TreeViewVirtualNode treeViewNodeWeb = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                {
                    AllowCheck = showCheckBox,
                    Expanded = treeExpandLevel >= 3
                };

                listWebNodes.Add(treeViewNodeWeb);

                if (childCount == 0)
                {
                    treeViewNodeWeb.IsLeaf = true;
                }
            }

            return listWebNodes;
        }

        /// <summary>
        /// Returns the parent web's child subsites followed by its lists. Child webs come from
        /// GetChildSites, and this method does not mark them as leaves. Lists are read straight
        /// from SharePoint under elevated privileges, so the current user's rights do not filter
        /// them. A list with ItemCount 0 becomes a leaf.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebAndListNodes(this ASPxTreeView treeView, bool showCheckBox,
            NodeData nodeDataParent, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listNodes = new List<TreeViewVirtualNode>(0);

            // Child Webs
            DataTable siteResults = appManager.DatabaseManager.GetChildSites(nodeDataParent.WebAppGuid, nodeDataParent.SiteGuid, nodeDataParent.WebGuid);

            foreach (DataRow row in siteResults.Rows)
            {
                var siteGuid = row.GetGuidValue("SiteGuid");
                var webGuid = row.GetGuidValue("WebGuid");
                var securityGuid = row.GetGuidValue("SecurityGuid");
                var webName = row.GetStringValue("WebTitle");
                var webUrl = row.GetStringValue("WebFullUrl");
                var siteTemplateId = row.GetIntValue("WebTemplateID");
                var siteConfigId = row.GetIntValue("WebConfigurationID");

                NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteGuid, webGuid, securityGuid,
                    siteTemplateId, siteConfigId, webName, webUrl, NodeDataType.SubSite);

                TreeViewVirtualNode node = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                {
                    AllowCheck = showCheckBox,
                    Expanded = treeExpandLevel >= 3
                };

                listNodes.Add(node);
            }

            // Add Lists & Libraries
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // The SPSite and SPWeb are opened inside the delegate so they carry the elevated
                // identity. The using blocks dispose them before the delegate returns.
                using (SPSite site = new SPSite(nodeDataParent.SiteGuid))
                {
                    using (SPWeb web = site.OpenWeb(nodeDataParent.WebGuid))
                    {
                        // Every list in the web's Lists collection gets a node; no filtering is
                        // done here.
                        foreach (SPList list in web.Lists)
                        {
                            var listItemCount = list.ItemCount;
                            var listGuid = list.ID;
                            var listTitle = list.Title;
                            var listUrl = list.GetListUrl();

                            // Both GUIDs come from the parent node, so each list node keeps the
                            // site and web of the branch it sits under.
                            var siteCollectionGuid = nodeDataParent.SiteGuid;
                            var siteCollectionWebGuid = nodeDataParent.WebGuid;
                            var listId = list.ID;
                            var path = web.Url;

                            NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteCollectionGuid, siteCollectionWebGuid,
                                listGuid, listId, path, listTitle, listUrl, NodeDataType.List);

                            TreeViewVirtualNode node = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                            {
                                AllowCheck = showCheckBox,
                                Expanded = treeExpandLevel >= 3
                            };

                            listNodes.Add(node);

                            // A list with no items becomes a leaf, since GetFolderAndItemNodes
                            // would have nothing to show under it.
                            if (listItemCount == 0)
                            {
                                node.IsLeaf = true;
                            }
                        }
                    }
                }
            });

            return listNodes;
        }

        /// <summary>
        /// Returns the direct contents of one folder. For a List or LibraryRootFolder parent that
        /// is the list's root folder; for a LibraryFolder parent it is the folder item found by
        /// FolderGuid. The method runs under elevated privileges, builds folder nodes and leaf item
        /// nodes separately, and returns all folders before all items, each group in query order.
        /// </summary>
        public static List<TreeViewVirtualNode> GetFolderAndItemNodes(this ASPxTreeView treeView, bool showCheckBox,
            NodeData nodeDataParent, ApplicationManager appManager, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> listNodes = new List<TreeViewVirtualNode>(0);

            List<TreeViewVirtualNode> listFolderNodes = new List<TreeViewVirtualNode>(0);
            List<TreeViewVirtualNode> listItemNodes = new List<TreeViewVirtualNode>(0);

            // Add Folders & Items
            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                using (SPSite site = new SPSite(nodeDataParent.SiteGuid))
                {
                    using (SPWeb web = site.OpenWeb(nodeDataParent.WebGuid))
                    {
                        // The list is looked up by the ListGuid carried in the parent's NodeData.
                        SPList spList = web.Lists[nodeDataParent.ListGuid];
                        SPFolder spFolder = null;

                        if (nodeDataParent.Type == NodeDataType.List
                            || nodeDataParent.Type == NodeDataType.LibraryRootFolder)
                        {
                            spFolder = spList.RootFolder;
                        }
                        else if (nodeDataParent.Type == NodeDataType.LibraryFolder)
                        {
                            var listItem = spList.GetItemByUniqueId(nodeDataParent.FolderGuid);
                            spFolder = listItem.Folder;
                        }

                        // Setting SPQuery.Folder limits the query to that folder's own entries, so
                        // the contents of subfolders are not returned here.
                        SPQuery spQuery = new SPQuery();
                        spQuery.Folder = spFolder;

                        SPListItemCollection spCollection = spList.GetItems(spQuery);

                        foreach (SPListItem listItem in spCollection)
                        {
                            var listGuid = spList.ID;
                            var title = string.Empty;
                            title = listItem.DisplayName;

                            // When DisplayName is the literal text (no title) and the item has a
                            // non-empty Name, Name is used as the title instead.
                            if (listItem.DisplayName == "(no title)" && !string.IsNullOrEmpty(listItem.Name))
                            {
                                title = listItem.Name;
                            }

                            var listUrl = spList.GetListUrl();

                            var siteCollectionGuid = nodeDataParent.SiteGuid;
                            var siteCollectionWebGuid = nodeDataParent.WebGuid;
                            var listId = spList.ID;
                            var path = web.Url;

                            // A non-null Folder marks the entry as a folder. Other entries go to
                            // the else branch and become leaf item nodes.
                            if (listItem.Folder != null)
                            {
                                // Compares upper-cased server-relative URLs, so an entry that is
                                // the queried folder itself, in any casing, is not added as its
                                // own child.
                                if (spFolder.ServerRelativeUrl.ToUpper().CompareTo(listItem.Folder.ServerRelativeUrl.ToUpper()) != 0)
                                {
                                    NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteCollectionGuid, siteCollectionWebGuid,
                                        listId, listItem.UniqueId, listGuid, path, title, listUrl, NodeDataType.LibraryFolder);

                                    TreeViewVirtualNode node = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                                    {
                                        AllowCheck = showCheckBox,
                                        Expanded = treeExpandLevel >= 3
                                    };

                                    listFolderNodes.Add(node);
                                }
                            }
                            else
                            {
                                NodeData nodeData = new NodeData(nodeDataParent.FarmGuid, nodeDataParent.WebAppGuid, siteCollectionGuid, siteCollectionWebGuid,
                                    listId, listItem.UniqueId, listGuid, path, title, listUrl, NodeDataType.LibraryItem);

                                TreeViewVirtualNode node = new TreeViewVirtualNode(nodeData.Value, nodeData.Title, nodeData.ImageUrl)
                                {
                                    AllowCheck = showCheckBox,
                                    Expanded = treeExpandLevel >= 3
                                };

                                // Items have no children in this tree, so they are always leaves.
                                node.IsLeaf = true;

                                listItemNodes.Add(node);
                            }
                        }

                        // Folders are added before items, so the tree lists folders first.
                        listNodes.AddRange(listFolderNodes);
                        listNodes.AddRange(listItemNodes);
                    }
                }
            });

            return listNodes;
        }

        /// <summary>
        /// Only forwards to RefreshVirtualTree, which has the control rebuild its virtual nodes.
        /// </summary>
        public static void ResetTreeView(this ASPxTreeView treeView)
        {
            treeView.RefreshVirtualTree();
        }

        /// <summary>
        /// Turns check states into ProcessOptions by recording the highest fully checked level of
        /// each branch. A Checked web application is added whole and its children are not read. An
        /// Indeterminate one is opened: a Checked prefix under it is added whole, and an
        /// Indeterminate prefix is opened in turn so its Checked site collections can be added.
        /// Unchecked branches add nothing. Each added node's Name and Text also go into
        /// TreeNodeDisplayNames.
        /// </summary>
        public static ProcessOptions GetProcessOptions(this ASPxTreeView treeView)
        {
            var processOptions = new ProcessOptions();

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                // WebApp
                // Check if Checkbox is checked
                if (treeViewNodeWebApp.CheckState == CheckState.Checked)
                {
                    // NodeData is rebuilt from the node Name, which the builders set to
                    // NodeData.Value.
                    var nodeData = new NodeData(treeViewNodeWebApp.Name);
                    processOptions.AddWebApplicationNode(nodeData);

                    processOptions.TreeNodeDisplayNames.Add(treeViewNodeWebApp.Name, treeViewNodeWebApp.Text);
                }
                // Check if Checkbox is half check
                else if (treeViewNodeWebApp.CheckState == CheckState.Indeterminate)
                {
                    foreach (TreeViewNode treeViewNodeSite in treeViewNodeWebApp.Nodes)
                    {
                        // Sites
                        // Site Collections
                        // Check if Checkbox is checked
                        if (treeViewNodeSite.CheckState == CheckState.Checked)
                        {
                            var nodeData = new NodeData(treeViewNodeSite.Name);
                            processOptions.AddPrefixNode(nodeData);

                            processOptions.TreeNodeDisplayNames.Add(treeViewNodeSite.Name, treeViewNodeSite.Text);
                        }
                        // Check if Checkbox is half check
                        else if (treeViewNodeSite.CheckState == CheckState.Indeterminate)
                        {
                            foreach (TreeViewNode treeViewNodeSiteCollectionRootWeb in treeViewNodeSite.Nodes)
                            {
                                // Check if Checkbox is checked
                                if (treeViewNodeSiteCollectionRootWeb.CheckState == CheckState.Checked)
                                {
                                    // At this level the NodeData comes from GetTreeNodeData
                                    // instead of being rebuilt from Name.
                                    NodeData nodeData = treeViewNodeSiteCollectionRootWeb.GetTreeNodeData();

                                    processOptions.AddSiteNode(nodeData);

                                    processOptions.TreeNodeDisplayNames.Add(treeViewNodeSiteCollectionRootWeb.Name, treeViewNodeSiteCollectionRootWeb.Text);
                                }
                            }
                        }
                    }
                }
            }

            // SelectedSites is filled from Checked flags at any depth, so it also holds checked
            // nodes the CheckState walk above does not reach. Example: a checked subsite under an
            // Indeterminate site collection appears only in SelectedSites.
            processOptions.SelectedSites = treeView.GetSelectedSites2();

            return processOptions;
        }

        /// <summary>
        /// Builds an XML document whose FeatureExecute root holds one WebApp element per web
        /// application with anything checked. A Checked web application becomes a WebApp with
        /// FullExecute true and no children. Otherwise its prefix nodes are scanned: a Checked
        /// prefix becomes a Prefix with FullExecute true, and any other prefix becomes a Prefix
        /// with FullExecute false that holds a Site element for each Checked site collection.
        /// Deeper levels are not read.
        /// </summary>
        public static XmlDocument GetExecuteXml(this ASPxTreeView treeView)
        {
            XmlDocument xmlDocument = new XmlDocument();

            // FeatureExecute
            var elementFeatureExecute = xmlDocument.CreateElement("FeatureExecute");

            // Append to Doc
            xmlDocument.AppendChild(elementFeatureExecute);

            // Farm
            TreeViewNode treeViewNodeFarm = treeView.Nodes[0];

            // WebApplications
            foreach (TreeViewNode treeViewNodeWebApp in treeViewNodeFarm.Nodes)
            {
                // WebApp
                // Check if Checkbox is checked
                NodeData nodeDataWebApp = new NodeData(treeViewNodeWebApp.Name);

                // Only Checked counts as full. Unchecked and Indeterminate web applications both
                // take the else branch, and an unchecked one is dropped later if nothing under it
                // is checked.
                if (treeViewNodeWebApp.CheckState == CheckState.Checked)
                {
                    // WebApp
                    var elementWebApp = xmlDocument.CreateElement("WebApp");

                    // Attributes
                    elementFeatureExecute.AppendChild(elementWebApp);
                    elementWebApp.AppendAttribute("Title", treeViewNodeWebApp.Text);
                    elementWebApp.AppendAttribute("WebAppGuid", nodeDataWebApp.WebAppGuid);
                    // FullExecute true covers the whole web application, so no Prefix children are
                    // written for it.
                    elementWebApp.AppendAttribute("FullExecute", true);
                }
                // Check if Checkbox is half check
                else
                {
                    var elementWebApp = xmlDocument.CreateElement("WebApp");
                    // Set to true by any Checked prefix or site collection below; it decides at
                    // the end whether this WebApp element is kept.
                    var webAppExecuteValue = false;

                    elementWebApp.AppendAttribute("Title", treeViewNodeWebApp.Text);
                    elementWebApp.AppendAttribute("WebAppGuid", nodeDataWebApp.WebAppGuid);
                    elementWebApp.AppendAttribute("FullExecute", false);

                    foreach (TreeViewNode treeViewNodeChild in treeViewNodeWebApp.Nodes)
                    {
                        // The prefix Name and Title are read from NodeData rebuilt from the child
                        // node's Name.
                        NodeData nodeDataServer = new NodeData(treeViewNodeChild.Name);

                        if (treeViewNodeChild.CheckState == CheckState.Checked)
                        {
                            // Prefix
                            var elementPrefix = xmlDocument.CreateElement("Prefix");

                            // Append To Doc
                            elementWebApp.AppendChild(elementPrefix);

                            // Attributes
                            elementPrefix.AppendAttribute("Name", nodeDataServer.PrefixName);
                            elementPrefix.AppendAttribute("Title", nodeDataServer.PrefixTitle);
                            elementPrefix.AppendAttribute("WebAppGuid", nodeDataWebApp.WebAppGuid);
                            elementPrefix.AppendAttribute("FullExecute", true);

                            webAppExecuteValue = true;
                        }
                        // Check if Checkbox is half check
                        else
                        {
                            // Prefix
                            var elementPrefix = xmlDocument.CreateElement("Prefix");

                            // Append To Doc
                            elementWebApp.AppendChild(elementPrefix);

                            // Attributes
                            elementPrefix.AppendAttribute("Name", nodeDataServer.PrefixName);
                            elementPrefix.AppendAttribute("Title", nodeDataServer.PrefixTitle);
                            elementPrefix.AppendAttribute("WebAppGuid", nodeDataWebApp.WebAppGuid);
                            // This Prefix is written even when none of its site collections is
                            // checked, and it reaches the output if the web application is kept
                            // through another branch.
                            elementPrefix.AppendAttribute("FullExecute", false);

                            foreach (TreeViewNode treeViewNodeSiteCollection in treeViewNodeChild.Nodes)
                            {
                                // Sites
                                // Site Collections
                                // Check if Checkbox is checked
                                if (treeViewNodeSiteCollection.CheckState == CheckState.Checked)
                                {
                                    // NodeData
                                    NodeData nodeData = new NodeData(treeViewNodeSiteCollection.Name);

                                    // SiteCollection
                                    var elementSite = xmlDocument.CreateElement("Site");

                                    // Append To Doc
                                    elementPrefix.AppendChild(elementSite);

                                    // Attributes
                                    elementSite.AppendAttribute("Title", treeViewNodeSiteCollection.Text);
                                    elementSite.AppendAttribute("WebAppGuid", nodeDataWebApp.WebAppGuid);
                                    // SiteGuid and WebGuid come from NodeData rebuilt from the
                                    // site collection node's Name, while WebAppGuid is taken from
                                    // the web application node.
                                    elementSite.AppendAttribute("SiteGuid", nodeData.SiteGuid);
                                    elementSite.AppendAttribute("WebGuid", nodeData.WebGuid);
                                    elementSite.AppendAttribute("FullExecute", true);

                                    webAppExecuteValue = true;
                                }
                            }
                        }
                    }

                    // CreateElement makes an unattached element, so a WebApp that is never
                    // appended, with all its Prefix children, stays out of the document. Example:
                    // a web application whose prefixes and site collections are all unchecked adds
                    // nothing.
                    if (webAppExecuteValue)
                    {
                        elementFeatureExecute.AppendChild(elementWebApp);
                    }
                    else
                    {
                        elementWebApp = null;
                    }
                }
            }

            // When nothing is checked, the document holds only an empty FeatureExecute root.
            return xmlDocument;
        }
    }
}
