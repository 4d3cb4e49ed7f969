using System;
using System.Collections.Generic;

/// <summary>
/// Description: Enum types for determining the nodes of TreeView content.
/// </summary>

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView
{
    /// <summary>
    /// Kinds of node shown in the scope selection tree.
    /// </summary>
    public enum TreeViewNodeType
    {
        /// <summary>
        /// None is the default value of an unset node type.
        /// </summary>
        None,   // Default value
        Farm,
        WebApplication,
        Prefix,
        Site,
        Web,
        List,
        DocumentLibrary,
        Folder,
        Item,
        /// <summary>
        /// PagingPrevious and PagingNext mark paging entries rather than scope objects.
        /// </summary>
        PagingPrevious,
        PagingNext
    }
}
