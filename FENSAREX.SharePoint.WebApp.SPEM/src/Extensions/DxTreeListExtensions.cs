/*
 * Reads the selected nodes of a DevExpress tree list whose data items are NodeData objects and
 * filters them by node type. Both methods walk the same selection. One returns the site and web
 * nodes themselves, the other only the SiteGuid of site nodes.
 */
using System;
using System.Collections.Generic;

using FENSAREX.SharePoint.Core.SPEM.Data;

using DevExpress.Web.ASPxTreeList;


namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxTreeListExtensions
    {
        public static List<NodeData> GetSelectedSitesAndWebs(this ASPxTreeList treeList) 
        {
            List<NodeData> nodeData = new List<NodeData>(0);
            List<TreeListNode> rawSelectedNodes = treeList.GetSelectedNodes();

            foreach (TreeListNode rawNode in rawSelectedNodes) 
            {
                // Every selected node's DataItem must be a NodeData, or this cast throws
                // InvalidCastException to the caller. A null item throws on the Type check.
                NodeData processNode = (NodeData)rawNode.DataItem;
                if (processNode.Type == NodeDataType.Site || processNode.Type == NodeDataType.Web) 
                {
                    nodeData.Add(processNode);
                }
            }

            return nodeData;
        }

        public static List<Guid> GetSelectedSitesGuid(this ASPxTreeList treeList) 
        {
            List<Guid> siteGuids = new List<Guid>(0);
            List<TreeListNode> rawSelectedNodes = treeList.GetSelectedNodes();

            foreach (TreeListNode rawNode in rawSelectedNodes) 
            {
                NodeData processNode = (NodeData)rawNode.DataItem;
                if (processNode.Type == NodeDataType.Site) 
                {
                    siteGuids.Add(processNode.SiteGuid);
                }
            }

            return siteGuids;
        }
    }
}
