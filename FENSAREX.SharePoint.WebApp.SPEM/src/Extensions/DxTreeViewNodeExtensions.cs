/*
 * Extension methods on DevExpress tree-view nodes. Two recursive walks collect the checked nodes
 * of a subtree or set the check state of every node below one. Other helpers find a child whose
 * text occurs in a URL, mark a node as the source, and turn a node into NodeData. GetTreeNodeData
 * parses the node's Name as a ';'-separated type followed by GUIDs, while GetVirtualNodeData
 * passes the whole Name to NodeData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Web.ASPxTreeView;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxTreeViewNodeExtensions
    {
        /// <summary>
        /// Walks depth-first in pre-order, so a checked node is added before its descendants. It
        /// keeps going below unchecked nodes too, so checked nodes at any depth are collected. The
        /// starting node itself is never tested, and results are appended to the caller's list
        /// without clearing it.
        /// </summary>
        public static void AppendVirtualCheckedNodes(this TreeViewNode nodeParent, List<NodeData> listNodes)
        {
            foreach (TreeViewNode nodeChild in nodeParent.Nodes)
            {
                if (nodeChild.CheckState == DevExpress.Web.ASPxClasses.CheckState.Checked)
                {
                    NodeData nodeData = nodeChild.GetVirtualNodeData();
                    listNodes.Add(nodeData);
                }

                AppendVirtualCheckedNodes(nodeChild, listNodes);
            }
        }

        /// <summary>
        /// Sets every descendant to the same state at any depth, but leaves the node it is called
        /// on unchanged.
        /// </summary>
        public static void SetCheckedState(this TreeViewNode nodeParent, bool isChecked)
        {
            TreeViewNodeCollection nodeList = nodeParent.Nodes;
            foreach (TreeViewNode node in nodeList)
            {
                node.Checked = isChecked;
                SetCheckedState(node, isChecked);
            }
        }

        /// <summary>
        /// Scans the children from last to first and returns the first one whose Text occurs in
        /// siteUrl, using a case-sensitive match. With children "/" and "/sites/" and a URL
        /// containing "/sites/a", "/sites/" is returned because it is checked first. If nothing
        /// matches it falls back to the first child, and with no children Nodes[0] throws.
        /// </summary>
        public static TreeViewNode GetPrefixNode(this TreeViewNode nodeWebApp, string siteUrl)
        {
            TreeViewNode nodePrefix = null;

            int countPrefixNodes = nodeWebApp.Nodes.Count;
            for (int i = countPrefixNodes - 1; i > -1; i--)
            {
                nodePrefix = nodeWebApp.Nodes[i];
                if (siteUrl.Contains(nodePrefix.Text))
                {
                    break;
                }

                nodePrefix = null;
            }

            if (nodePrefix == null)
            {
                nodePrefix = nodeWebApp.Nodes[0];
            }
            return nodePrefix;
        }

        public static void SetSourceTreeNode(this TreeViewNode nodeTree)
        {
            // Each call appends another " (Source)" to the text, so it should be applied once per
            // node.
            nodeTree.Text = string.Format("{0} (Source)", nodeTree.Text);
            nodeTree.TextStyle.Font.Italic = true;
            nodeTree.TextStyle.ForeColor = Color.Green;
        }

        public static NodeData GetTreeNodeData(this TreeViewNode treeNode)
        {
            NodeData treeNodeData = new NodeData(NodeDataType.Root);
            // Name holds the type and then GUIDs, for example "WebApp;<farm guid>;<web app guid>".
            // Site reads three parts, while SiteCollection and Web read five. An unrecognised type
            // returns the Root NodeData made above. Too few parts, or a part that is not a GUID,
            // throws.
            string[] splitName = treeNode.Name.Split(';');

            if (splitName[0].Equals(NodeDataType.Farm.ToString()))
            {
                treeNodeData = new NodeData(NodeDataType.Farm);
                treeNodeData.FarmGuid = new Guid(splitName[1]);
                treeNodeData.ImageUrl = treeNode.Image.Url;
                treeNodeData.Title = treeNode.Text;
                treeNodeData.WebUrl = treeNode.ToolTip;
            }
            else if (splitName[0].Equals(NodeDataType.WebApp.ToString()))
            {
                treeNodeData = new NodeData(NodeDataType.WebApp);
                treeNodeData.FarmGuid = new Guid(splitName[1]);
                treeNodeData.WebAppGuid = new Guid(splitName[2]);
                treeNodeData.ImageUrl = treeNode.Image.Url;
                treeNodeData.Title = treeNode.Text;
                treeNodeData.WebUrl = treeNode.ToolTip;
            }
            else if (splitName[0].Equals(NodeDataType.Site.ToString()))
            {
                treeNodeData = new NodeData(NodeDataType.Site);
                treeNodeData.FarmGuid = new Guid(splitName[1]);
                treeNodeData.WebAppGuid = new Guid(splitName[2]);
                treeNodeData.ImageUrl = treeNode.Image.Url;
                treeNodeData.Title = treeNode.Text;
                treeNodeData.WebUrl = treeNode.ToolTip;
            }
            else if (splitName[0].Equals(NodeDataType.SiteCollection.ToString()))
            {
                treeNodeData = new NodeData(NodeDataType.SiteCollection);
                treeNodeData.FarmGuid = new Guid(splitName[1]);
                treeNodeData.WebAppGuid = new Guid(splitName[2]);
                treeNodeData.SiteGuid = new Guid(splitName[3]);
                treeNodeData.WebGuid = new Guid(splitName[4]);
                treeNodeData.ImageUrl = treeNode.Image.Url;
                treeNodeData.Title = treeNode.Text;
                treeNodeData.WebUrl = treeNode.ToolTip;
            }
            else if (splitName[0].Equals(NodeDataType.Web.ToString()))
            {
                treeNodeData = new NodeData(NodeDataType.Web);
                treeNodeData.FarmGuid = new Guid(splitName[1]);
                treeNodeData.WebAppGuid = new Guid(splitName[2]);
                treeNodeData.SiteGuid = new Guid(splitName[3]);
                treeNodeData.WebGuid = new Guid(splitName[4]);
                treeNodeData.ImageUrl = treeNode.Image.Url;
                treeNodeData.Title = treeNode.Text;
                treeNodeData.WebUrl = treeNode.ToolTip;
            }
            return treeNodeData;
        }

        public static NodeData GetVirtualNodeData(this TreeViewNode treeNode)
        {
            // Unlike GetTreeNodeData, the Name is not split here; the whole string goes to the
            // NodeData constructor, and only the title is copied from the node.
            NodeData treeNodeData = new NodeData(treeNode.Name);
            treeNodeData.Title = treeNode.Text;

            return treeNodeData;
        }
    }
}
