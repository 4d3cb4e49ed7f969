/*
 * Counts the items under a SharePoint folder, including those in its subfolders, by running a
 * recursive CAML query scoped to that folder against the folder's parent list; returns 0 when the
 * folder has no parent web or parent list.
 */
using System;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class SPFolderExtensions
    {
        /// <summary>
        /// Returns the item count in a folder.
        /// </summary>
        /// <param name="folder">The SPFolder object</param>
        /// <returns></returns>
        public static int ItemCountSP2007(this SPFolder folder)
        {
            int i = 0;

            // With no parent web or a Guid.Empty parent list id, no query runs and i stays 0.
            if (folder.ParentWeb != null)
            {
                if (folder.ParentListId != Guid.Empty)
                {                       
                    SPQuery query = new SPQuery();
                    query.Folder = folder;
                    // Recursive scope makes the query include items in nested subfolders, not just
                    // direct children.
                    query.ViewAttributes = "Scope='Recursive'";
                    // Every list item has a counter ID of at least 1, so this condition matches
                    // all items the scope returns.
                    query.Query = @"<Where>
                                         <Neq>
                                            <FieldRef Name='ID' />
                                            <Value Type='Counter'>0</Value>
                                         </Neq>
                                   </Where>";
                    
                    SPListItemCollection items = null;
                    items = folder.ParentWeb.Lists[folder.ParentListId].GetItems(query);

                    if (items != null)
                    {
                        i = items.Count;
                    }
                }
                else
                {
                    i = 0;
                }
            }                

            return i;
        }
    }
}
