/*
 * A list of NodeData that ASP.NET hierarchical data controls can walk as one level of the tree;
 * each NodeData's Children is one of these.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    [Serializable]
    public class NodeDataCollection : List<NodeData>, IHierarchicalEnumerable, IEnumerable
    {
        public NodeDataCollection()
        {
        }

        public NodeDataCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Returns null for any item that does not implement IHierarchyData, not an exception.
        /// </summary>
        public IHierarchyData GetHierarchyData(object enumeratedItem)
        {
            return enumeratedItem as IHierarchyData;
        }
    }
}
