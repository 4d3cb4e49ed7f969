/*
 * Captures the permission settings of a SharePoint farm, or of one object inside it, as an XML
 * snapshot, and reads snapshots back for tree display and for compare or revert runs.
 * CreateSnapshot writes a metadata header and then calls WriteFarmInfo, which descends through web
 * applications, managed paths, site collections, webs, lists, folders and items. At each level an
 * element is written either in full, with all children when includeChildren is set, or in path
 * mode, where only the ancestors leading to the target are written. Each *Info method opens SPSite
 * and SPWeb from GUIDs and hands them to its *Direct partner, which writes the element. Path-mode
 * levels pass down a shared list of ids that is consumed from the front. On the reading side,
 * LoadSnapshot checks the doctype, the Get* methods run XPath queries over the loaded document,
 * and RevertCompareSnapshot hands the matched node to SnapshotObject and uploads a CSV report.
 */
using Microsoft.SharePoint;

using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Data;
using System.Data.Linq;

using DE = System.DirectoryServices;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using System.Xml.XPath;
using System.Xml.Xsl;
using System.Security.Cryptography;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Holds no fields, so all state passes through parameters. That state is the XmlTextWriter
    /// being filled, the NodeData target that decides full or path mode at each level, and the
    /// hierarchy lists that recursive calls shorten in place.
    /// </summary>
    public static class PermissionsSnapshotData
    {
        /// <summary>
        /// Returns the ids of the folders that contain the item, outermost first, excluding the
        /// list's root folder. For an item in /Lib/A/B, GetParentFolder gives B, and B is added.
        /// B's parent A is not the root, so A is added next; A's parent is the root, so the loop
        /// breaks, and the reversal yields [A, B]. An item directly in the root gives an empty
        /// list.
        /// </summary>
        private static List<Guid> GetFolderHeirarchy(SPListItem item)
        {
            List<Guid> idList = new List<Guid>();
            for (SPFolder folder = GetParentFolder(item); folder != null; folder = folder.ParentFolder)
            {
                idList.Add(folder.UniqueId);
                // Stops once the folder just added sits directly under the list root, so the root
                // folder and anything above it never enter the list.
                if (folder.ParentFolder.UniqueId == item.ParentList.RootFolder.UniqueId)
                    break;
            }
            // The list is built innermost first; after reversing it, callers can take index 0 as
            // the next folder to descend into.
            idList.Reverse();
            return idList;
        }

        /// <summary>
        /// Resolves the item's file from its URL and returns that file's parent folder. It returns
        /// null when the parent is the list's root folder, which is how GetFolderHeirarchy
        /// recognises an item that sits at the top level.
        /// </summary>
        private static SPFolder GetParentFolder(SPListItem item)
        {
            SPFolder result = null;

            SPWeb web = item.Web;
            {
                SPFile file = null;
                file = web.GetFile(item.Url);
                if (file != null && file.ParentFolder.UniqueId != item.ParentList.RootFolder.UniqueId)
                    result = file.ParentFolder;
            }
            return result;
        }

        /// <summary>
        /// Maps a securable object to the id used in this file's id attributes: WebId for a web,
        /// ListId for a list, and UniqueId for an item, which matches ItemUniqueId and FolderId.
        /// The three casts are checked independently, and any other type leaves Guid.Empty from new
        /// Guid().
        /// </summary>
        private static Guid GetSecurableObjectID(SPSecurableObject o)
        {
            Guid g = new Guid();
            SPWeb web = o as SPWeb;
            SPList list = o as SPList;
            SPListItem item = o as SPListItem;

            if (web != null)
                g = web.ID;
            if (list != null)
                g = list.ID;
            if (item != null)
                g = item.UniqueId;

            return g;
        }

        /// <summary>
        /// Builds a standalone RoleAssignments fragment. It has one RoleAssignment per principal,
        /// carrying the principal's name, whether it is an SPGroup and its principal ID. Under each
        /// RoleAssignment is one Binding per role definition bound to it. The method is public and
        /// is also embedded by WriteUniquePermissions.
        /// </summary>
        public static string GenerateRoleAssignmentsXML(SPSecurableObject o)
        {
            string result = string.Empty;

            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
                writer.WriteStartElement("RoleAssignments");
                foreach (SPRoleAssignment role in o.RoleAssignments)
                {
                    writer.WriteStartElement("RoleAssignment");
                    writer.WriteAttributeString("Name", role.Member.Name);
                    // IsGroup is written as a bool via ToString, so readers see the text True or
                    // False.
                    writer.WriteAttributeString("IsGroup", (role.Member is SPGroup).ToString());
                    writer.WriteAttributeString("ID", role.Member.ID.ToString());

                    foreach (SPRoleDefinition roledef in role.RoleDefinitionBindings)
                    {
                        writer.WriteStartElement("Binding");
                        writer.WriteAttributeString("Name", roledef.Name);
                        writer.WriteAttributeString("Id", roledef.Id.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                result = sw.ToString();
            }

            return result;
        }

        /// <summary>
        /// WriteRaw inserts the fragment text as is, without escaping or indentation. This works
        /// because the fragment comes from its own XmlTextWriter and is already well-formed XML.
        /// </summary>
        private static void WriteUniquePermissions(XmlTextWriter writer, SPSecurableObject o)
        {
            writer.WriteRaw(GenerateRoleAssignmentsXML(o));
        }

        /// <summary>
        /// Writes one Item element. Role assignments are only written when the item breaks
        /// inheritance, so a reader that wants the effective permissions has to follow
        /// FirstUniqueAncestor to the List, Folder or Web element carrying that id.
        /// </summary>
        private static void WriteItemInfoDirect(XmlTextWriter writer, SPSite site, SPWeb web, SPList list, SPListItem item)
        {
            writer.WriteStartElement("Item");
            writer.WriteAttributeString("ItemUniqueId", item.UniqueId.ToString());
            writer.WriteAttributeString("Url", item.GetListViewItemUrl());
            writer.WriteAttributeString("DisplayName", item.DisplayName);
            writer.WriteAttributeString("HasUniqueRoleAssignments", item.HasUniqueRoleAssignments.ToString());
            // FirstUniqueAncestorSecurableObject may be a web, list or item, and
            // GetSecurableObjectID turns it into the matching id attribute value.
            writer.WriteAttributeString("FirstUniqueAncestor", GetSecurableObjectID(item.FirstUniqueAncestorSecurableObject).ToString());

            if (item.HasUniqueRoleAssignments)
                WriteUniquePermissions(writer, item);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Used when only the target item is written below a list or folder. It reopens the site,
        /// web and list from the GUIDs and disposes of the site and web once the element is
        /// written.
        /// </summary>
        private static void WriteItemInfo(XmlTextWriter writer, NodeData target, Guid SiteGuid, Guid WebGuid, Guid ListGuid, Guid ItemId, bool includeChildren)
        {

            using (SPSite site = new SPSite(SiteGuid))
                using (SPWeb web = site.OpenWeb(WebGuid))
                {
                    SPList list = web.Lists[ListGuid];
                    SPListItem item = list.GetItemByUniqueId(ItemId);
                    WriteItemInfoDirect(writer, site, web, list, item);
                }

        }

        /// <summary>
        /// Writes one Folder element in one of two modes. In path mode, when writePathToFolder is
        /// set and folderHeirarchy still holds ids, only this folder's attributes are written,
        /// followed by a Folders element containing the next folder on the path. In full mode, the
        /// folder's unique permissions are written, followed by either all its contents or just the
        /// target item.
        /// </summary>
        private static void WriteFolderInfoDirect(XmlTextWriter writer, NodeData target, SPSite site, SPWeb web, SPList list, SPListItem item, bool includeChildren, bool writePathToFolder, List<Guid> folderHeirarchy)
        {
            writer.WriteStartElement("Folder");
            writer.WriteAttributeString("FolderId", item.UniqueId.ToString());
            writer.WriteAttributeString("Url", item.GetListViewItemUrl());
            writer.WriteAttributeString("DisplayName", item.DisplayName);
            writer.WriteAttributeString("HasUniqueRoleAssignments", item.HasUniqueRoleAssignments.ToString());
            writer.WriteAttributeString("FirstUniqueAncestor", GetSecurableObjectID(item.FirstUniqueAncestorSecurableObject).ToString());
            // ItemCount comes from the SPFolder, so it counts the folder's direct contents as
            // SharePoint reports them, not the Item elements written below.
            writer.WriteAttributeString("ItemCount", item.Folder.ItemCount.ToString());

            // An empty hierarchy means this folder is the end of the path, so the method switches
            // to full mode. Callers that pass a null list always pass false with it, so null never
            // reaches the indexing below.
            if ((writePathToFolder) && folderHeirarchy != null && folderHeirarchy.Count == 0)
                writePathToFolder = false;

            if (!writePathToFolder)
            {
                // Permissions are written only in full mode; folders on the way to a deeper target
                // carry just their attributes.
                if (item.HasUniqueRoleAssignments)
                    WriteUniquePermissions(writer, item);

                // Lists everything below the folder when the target is anything but an item and
                // children are wanted. When includeChildren is false and the target is not an
                // item, neither branch runs, and the folder ends after its attributes and
                // permissions.
                if (target.Type != NodeDataType.Item && includeChildren != false)
                {
                    //write items
                    writer.WriteStartElement("Items");
                    // The query is scoped to this folder's direct contents. RowLimit pages the
                    // results in blocks of 1000, and the do-while keeps fetching until SharePoint
                    // returns no next position. For example, 2500 entries take three calls
                    // returning 1000, 1000 and 500.
                    SPQuery query = new SPQuery();
                    query.Folder = item.Folder;
                    query.RowLimit = 1000;
                    do
                    {
                        SPListItemCollection items = list.GetItems(query);
                        foreach (SPListItem itemx in items)
                        {
                            // Folders are skipped in this pass and written by the second pass.
                            // This keeps every Items element before its sibling Folders element,
                            // which is the layout that GetItemNodes and GetFolderNodes query.
                            if (itemx.Folder == null)
                            {
                                WriteItemInfoDirect(writer, site, web, list, itemx);
                            }
                        }
                        query.ListItemCollectionPosition = items.ListItemCollectionPosition;
                    } while (query.ListItemCollectionPosition != null);
                    writer.WriteEndElement();

                    //write folders
                    writer.WriteStartElement("Folders");
                    // A fresh query restarts paging from the first page for the folder pass.
                    query = new SPQuery();
                    query.Folder = item.Folder;
                    query.RowLimit = 1000;
                    do
                    {
                        SPListItemCollection items = list.GetItems(query);
                        foreach (SPListItem itemx in items)
                        {
                            if (itemx.Folder != null)
                            {
                                // Recursing with path mode off and a null hierarchy writes the
                                // whole subtree in full mode.
                                WriteFolderInfoDirect(writer, target, site, web, list, itemx, includeChildren, false, null);
                            }
                        }
                        query.ListItemCollectionPosition = items.ListItemCollectionPosition;
                    } while (query.ListItemCollectionPosition != null);

                    writer.WriteEndElement();
                }
                else if (target.Type == NodeDataType.Item)
                {
                    // Reached when the path ended at the folder that holds the target item. Only
                    // that item is written, reopened from the target's own GUIDs.
                    writer.WriteStartElement("Items");
                    WriteItemInfo(writer, target, target.SiteGuid, target.WebGuid, target.ListGuid, target.ItemGuid, includeChildren);
                    writer.WriteEndElement();
                }
            }
            else
            {
                // Takes the next folder off the front of the shared list. Each recursion level
                // consumes exactly one id, so the caller's list shrinks as the path is written.
                Guid folderId = folderHeirarchy[0];
                folderHeirarchy.RemoveAt(0);

                writer.WriteStartElement("Folders");

                WriteFolderInfo(writer, target, site.ID, web.ID, list.ID, folderId, includeChildren, writePathToFolder, folderHeirarchy);

                writer.WriteEndElement();
            }

            writer.WriteEndElement(); //end folder
        }

        /// <summary>
        /// Folder ids are list item unique ids, the same value written as FolderId, so the folder
        /// is resolved with GetItemByUniqueId after the site and web are reopened.
        /// </summary>
        private static void WriteFolderInfo(XmlTextWriter writer, NodeData target, Guid SiteGuid, Guid WebGuid, Guid ListGuid, Guid FolderId, bool includeChildren, bool writePathToFolder, List<Guid> folderHeirarchy)
        {

            using (SPSite site = new SPSite(SiteGuid))
                using (SPWeb web = site.OpenWeb(WebGuid))
                {
                    SPList list = web.Lists[ListGuid];
                    SPListItem item = list.GetItemByUniqueId(FolderId);
                    WriteFolderInfoDirect(writer, target, site, web, list, item, includeChildren, writePathToFolder, folderHeirarchy);
                }

        }

        /// <summary>
        /// Writes one List element with its attributes and unique permissions. For a Folder or Item
        /// target it then writes only the path down to that target. For other targets with
        /// includeChildren false it writes nothing more. Otherwise it lists the root folder's items
        /// and folders in full.
        /// </summary>
        private static void WriteListInfoDirect(XmlTextWriter writer, NodeData target, SPSite site, SPWeb web, SPList list, bool includeChildren)
        {
            writer.WriteStartElement("List");
            writer.WriteAttributeString("ListId", list.ID.ToString());
            writer.WriteAttributeString("Url", list.GetListUrl());
            writer.WriteAttributeString("Title", list.Title);
            writer.WriteAttributeString("HasUniqueRoleAssignments", list.HasUniqueRoleAssignments.ToString());
            writer.WriteAttributeString("FirstUniqueAncestor", GetSecurableObjectID(list.FirstUniqueAncestorSecurableObject).ToString());
            writer.WriteAttributeString("ItemCount", list.ItemCount.ToString());

            if (list.HasUniqueRoleAssignments)
                WriteUniquePermissions(writer, list);

            // A List or DocLib target with includeChildren false also enters this block, but the
            // inner test fails for it, so only the attributes and permissions are written.
            if (target.Type == NodeDataType.Folder || target.Type == NodeDataType.Item || !includeChildren)
            {
                //write path to folder or item
                if (target.Type == NodeDataType.Folder || target.Type == NodeDataType.Item)
                {
                    // For a Folder target this relies on ItemGuid identifying the folder's own
                    // list item. That item's ancestor folders are collected, and FolderGuid is
                    // then appended as the last step. For example, folder C in /A/B/C gives [A, B]
                    // + C = [A, B, C].
                    SPListItem item = list.GetItemByUniqueId(target.ItemGuid);
                    List<Guid> folderHeirarchy = GetFolderHeirarchy(item);
                    if (target.Type == NodeDataType.Folder)
                        folderHeirarchy.Add(target.FolderGuid);

                    // A Folder target always reaches this branch because of the append. An Item
                    // target reaches it only when the item is inside a folder.
                    if (folderHeirarchy.Count > 0)
                    {
                        Guid folderId = folderHeirarchy[0];
                        folderHeirarchy.RemoveAt(0);
                        writer.WriteStartElement("Folders");
                        //write first folder and child folders
                        WriteFolderInfo(writer, target, site.ID, web.ID, list.ID, folderId, includeChildren, true, folderHeirarchy);
                        writer.WriteEndElement();
                    }
                    else if (target.Type == NodeDataType.Item)
                    {
                        writer.WriteStartElement("Items");
                        WriteItemInfo(writer, target, target.SiteGuid, target.WebGuid, target.ListGuid, target.ItemGuid, includeChildren);
                        writer.WriteEndElement();
                    }
                }
            }
            else
            {
                //write items
                writer.WriteStartElement("Items");
                // Full mode uses the same two-pass paging as WriteFolderInfoDirect, starting at
                // the list's root folder, so top-level items and top-level folders are written
                // here and deeper levels are written by the recursion.
                SPQuery query = new SPQuery();
                query.Folder = list.RootFolder;
                query.RowLimit = 1000;
                do
                {
                    SPListItemCollection items = list.GetItems(query);
                    foreach (SPListItem item in items)
                    {
                        if (item.Folder == null)
                        {
                            WriteItemInfoDirect(writer, site, web, list, item);
                        }
                    }
                    query.ListItemCollectionPosition = items.ListItemCollectionPosition;
                } while (query.ListItemCollectionPosition != null);
                writer.WriteEndElement();

                //write folders
                writer.WriteStartElement("Folders");
                query = new SPQuery();
                query.Folder = list.RootFolder;
                query.RowLimit = 1000;
                do
                {
                    SPListItemCollection items = list.GetItems(query);
                    foreach (SPListItem itemx in items)
                    {
                        if (itemx.Folder != null)
                        {
                            WriteFolderInfoDirect(writer, target, site, web, list, itemx, includeChildren, false, null);
                        }
                    }
                    query.ListItemCollectionPosition = items.ListItemCollectionPosition;
                } while (query.ListItemCollectionPosition != null);
                writer.WriteEndElement();
            }
            writer.WriteEndElement(); //end list
        }

        /// <summary>
        /// Reopens the site and web from the GUIDs and finds the list by id before writing it.
        /// </summary>
        private static void WriteListInfo(XmlTextWriter writer, NodeData target, Guid SiteGuid, Guid WebGuid, Guid ListGuid, bool includeChildren)
        {

            using (SPSite site = new SPSite(SiteGuid))
                using (SPWeb web = site.OpenWeb(WebGuid))
                {
                    SPList list = web.Lists[ListGuid];
                    WriteListInfoDirect(writer, target, site, web, list, includeChildren);
                }

        }

        /// <summary>
        /// Writes one Web element. It contains role definitions when the web defines its own, the
        /// site collection's users and groups, and unique role assignments. After those come either
        /// the web's lists and subwebs, the single list on the way to a deeper target, or the next
        /// web on the path when writePathToWeb is set.
        /// </summary>
        private static void WriteWebInfoDirect(XmlTextWriter writer, NodeData target, SPSite site, SPWeb web, Guid rootWebID, bool includeChildren, bool writePathToWeb, List<Guid> webHeirarchy)
        {
            writer.WriteStartElement("Web");
            writer.WriteAttributeString("WebId", web.ID.ToString());
            writer.WriteAttributeString("Url", web.Url);
            writer.WriteAttributeString("Title", web.Title);
            writer.WriteAttributeString("HasUniqueRoleAssignments", web.HasUniqueRoleAssignments.ToString());
            writer.WriteAttributeString("HasUniqueRoleDefinitions", web.HasUniqueRoleDefinitions.ToString());
            writer.WriteAttributeString("WebTemplateId", web.WebTemplateId.ToString());
            writer.WriteAttributeString("WebConfiguraitonId", web.Configuration.ToString());
            // Unlike lists and items, the ancestor id here is taken straight from
            // FirstUniqueAncestorWeb, so it is always a web id.
            writer.WriteAttributeString("FirstUniqueAncestor", web.FirstUniqueAncestorWeb.ID.ToString());

            if (web.HasUniqueRoleDefinitions)
            {
                writer.WriteStartElement("RoleDefinitions");
                foreach (SPRoleDefinition roledef in web.RoleDefinitions)
                {
                    writer.WriteStartElement("RoleDefinition");
                    writer.WriteAttributeString("Name", roledef.Name);
                    writer.WriteAttributeString("Id", roledef.Id.ToString());
                    writer.WriteAttributeString("Type", roledef.Type.ToString());
                    writer.WriteAttributeString("Description", roledef.Description);
                    writer.WriteAttributeString("BasePermissions", roledef.BasePermissions.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            // SiteUsers and SiteGroups are collection-wide, so every Web element in one site
            // collection repeats the same Users and Groups lists.
            writer.WriteStartElement("Users");
            foreach (SPUser user in web.SiteUsers)
            {
                writer.WriteStartElement("User");
                writer.WriteAttributeString("ID", user.ID.ToString());
                writer.WriteAttributeString("Name", user.Name);
                writer.WriteAttributeString("LoginName", user.LoginName);
                writer.WriteAttributeString("Email", user.Email);
                writer.WriteAttributeString("IsDomainGroup", user.IsDomainGroup.ToString());
                writer.WriteAttributeString("IsSiteAdmin", user.IsSiteAdmin.ToString());
                writer.WriteAttributeString("IsSiteAuditor", user.IsSiteAuditor.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Groups");
            foreach (SPGroup group in web.SiteGroups)
            {
                writer.WriteStartElement("Group");
                writer.WriteAttributeString("Name", group.Name);
                writer.WriteAttributeString("ID", group.ID.ToString());
                writer.WriteAttributeString("Description", group.Description);
                // Owner may be a user or a group; only its principal ID is stored.
                writer.WriteAttributeString("Owner", group.Owner.ID.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            if (web.HasUniqueRoleAssignments)
                WriteUniquePermissions(writer, web);

            // An empty hierarchy means this web is the target web, so the method switches from
            // path mode to full mode for what follows.
            if (writePathToWeb && webHeirarchy != null && webHeirarchy.Count == 0)
                writePathToWeb = false;

            if (!writePathToWeb)
            {
                // Lists and subwebs are written in full only for a target at web level or above
                // and with includeChildren set. With includeChildren false and such a target, the
                // web ends after its own data.
                if (target.Type != NodeDataType.List && target.Type != NodeDataType.DocLib && target.Type != NodeDataType.Folder && target.Type != NodeDataType.Item && includeChildren != false)
                {
                    //write lists
                    writer.WriteStartElement("Lists");
                    foreach (SPList list in web.Lists)
                    {
                        WriteListInfoDirect(writer, target, site, web, list, includeChildren);
                    }
                    writer.WriteEndElement();

                    //write webs
                    writer.WriteStartElement("SubWebs");
                    // Each child SPWeb from web.Webs is disposed right after its subtree is
                    // written. The recursion gets a null hierarchy and path mode off, so the whole
                    // subtree is written in full.
                    foreach (SPWeb child in web.Webs)
                    {
                        WriteWebInfoDirect(writer, target, site, child, rootWebID, includeChildren, false, null);
                        child.Dispose();
                    }
                    writer.WriteEndElement();
                }
                else if (target.Type == NodeDataType.List || target.Type == NodeDataType.DocLib || target.Type == NodeDataType.Folder || target.Type == NodeDataType.Item)
                {
                    //write path to list or folder or item
                    writer.WriteStartElement("Lists");
                    WriteListInfo(writer, target, target.SiteGuid, target.WebGuid, target.ListGuid, includeChildren);
                    writer.WriteEndElement();
                }
            }

            // This block and the one above are exclusive, because writePathToWeb is not changed
            // between them.
            if (writePathToWeb)
            {
                // Pops the next web on the path. WriteWebInfo then reopens it by id in the same
                // site collection and writes it under SubWebs in path mode.
                Guid webId = webHeirarchy[0];
                webHeirarchy.RemoveAt(0);
                writer.WriteStartElement("SubWebs");
                WriteWebInfo(writer, target, site.ID, webId, includeChildren, writePathToWeb, webHeirarchy);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();//end web
        }

        /// <summary>
        /// Opens the site collection, reads the root web's id to pass down, then opens the
        /// requested web and writes it. The web is disposed before the forced garbage collection,
        /// and the site is disposed after it.
        /// </summary>
        private static void WriteWebInfo(XmlTextWriter writer, NodeData target, Guid SiteGuid, Guid WebGuid, bool includeChildren, bool writePathToWeb, List<Guid> webHeirarchy)
        {
            using (SPSite site = new SPSite(SiteGuid))
            {
                SPWeb rootWeb = site.RootWeb;
                Guid rootWebID = rootWeb.ID;

                using (SPWeb web = site.OpenWeb(WebGuid))
                {
                    WriteWebInfoDirect(writer, target, site, web, rootWebID, includeChildren, writePathToWeb, webHeirarchy);
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Builds a SiteCollectionAdministrators fragment with one User element, holding ID, Name
        /// and LoginName, for each entry in the root web's SiteAdministrators.
        /// </summary>
        public static string GenerateSiteCollectionAdministratorsXML(SPWeb rootWeb)
        {
            string result = string.Empty;

            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
                writer.WriteStartElement("SiteCollectionAdministrators");
                foreach (SPUser user in rootWeb.SiteAdministrators)
                {
                    writer.WriteStartElement("User");
                    writer.WriteAttributeString("ID", user.ID.ToString());
                    writer.WriteAttributeString("Name", user.Name);
                    writer.WriteAttributeString("LoginName", user.LoginName);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                result = sw.ToString();
            }

            return result;
        }

        /// <summary>
        /// Writes one SiteCollection element with its administrators and the root web's tree. When
        /// the target lies below site-collection level, it first computes the chain of webs from
        /// just under the root down to the target web, so that only that chain is written.
        /// </summary>
        private static void WriteSiteCollectionInfo(XmlTextWriter writer, NodeData target, Guid SiteGuid, bool includeChildren)
        {
            writer.WriteStartElement("SiteCollection");

            using (SPSite site = new SPSite(SiteGuid))
            {
                writer.WriteAttributeString("SiteCollectionId", site.ID.ToString());
                writer.WriteAttributeString("Url", site.Url);

                using (SPWeb rootWeb = site.RootWeb)
                {
                    writer.WriteRaw(GenerateSiteCollectionAdministratorsXML(rootWeb));

                    List<Guid> webHeirarchy = null;
                    bool writePathToWeb = false;
                    // Site, WebApplication and Farm targets need no web path; every other type
                    // carries a WebGuid inside this site collection.
                    if (target.Type != NodeDataType.Site && target.Type != NodeDataType.WebApplication &&
                        target.Type != NodeDataType.Farm)
                    {
                        using (SPWeb getWebs = site.OpenWeb(target.WebGuid))
                        {
                            // When the target web is the root web, the path stays empty and
                            // writePathToWeb stays false. The root web is then written in full
                            // mode, and its own list, folder or item handling reaches the target.
                            if (getWebs.ID != rootWeb.ID)
                            {
                                writePathToWeb = true;
                                webHeirarchy = new List<Guid>();
                                webHeirarchy.Add(getWebs.ID);
                                // Builds the chain from the target upward, skipping the root web,
                                // then reverses it. For webs root R, A, then B (the target), the
                                // list grows from [B] to [B, A]. R is skipped, and R has no
                                // parent, so the loop ends. The reversal gives [A, B].
                                SPWeb parentWeb = getWebs.ParentWeb;
                                do
                                {
                                    SPWeb parent = parentWeb;
                                    if (parent != null)
                                    {
                                        if (parent.ID != rootWeb.ID)
                                            webHeirarchy.Add(parent.ID);

                                        parentWeb = parent.ParentWeb;
                                        // Each parent web obtained through ParentWeb is disposed
                                        // once its own ParentWeb has been read.
                                        parent.Dispose();
                                    }
                                } while (parentWeb != null);
                                webHeirarchy.Reverse();
                            }
                        }
                    }

                    // Writing always starts at the root web; the computed path, if any, is
                    // consumed through the SubWebs recursion.
                    WriteWebInfo(writer, target, SiteGuid, rootWeb.ID, includeChildren, writePathToWeb, webHeirarchy);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Finds the web application prefix (managed path) that a site collection lives under, by
        /// comparing its server-relative URL, and returns the first prefix that matches. An
        /// explicit inclusion must equal the whole path: "/sites/hr" matches explicit "sites/hr". A
        /// wildcard must equal the path minus its last segment: "/sites/team" matches wildcard
        /// "sites". The root site "/" matches an explicit prefix with an empty name. It throws when
        /// the path is empty or when no prefix matches.
        /// </summary>
        private static Microsoft.SharePoint.Administration.SPPrefix GetManagedPath(SPSite site)
        {
            if (site == null)
                throw new ArgumentNullException("site");

            string path = site.ServerRelativeUrl;
            if (path.Length == 0)
                throw new Exception("Invalid ServerRelativeUrl for this SPSite.");

            foreach (Microsoft.SharePoint.Administration.SPPrefix managedPath in site.WebApplication.Prefixes)
            {
                if (managedPath.PrefixType == Microsoft.SharePoint.Administration.SPPrefixType.ExplicitInclusion && path == "/" + managedPath.Name)
                {
                    return managedPath;
                }
                // For the root path "/", LastIndexOf gives 0, so the substring is empty and can
                // never equal "/" plus a name; only the explicit branch can match it.
                if (managedPath.PrefixType == Microsoft.SharePoint.Administration.SPPrefixType.WildcardInclusion &&
                    path.Substring(0, path.LastIndexOf("/")) == "/" + managedPath.Name)
                {
                    return managedPath;
                }
            }
            throw new Exception("No SPPrefix (Managed Path) found for this SPSite");
        }

        /// <summary>
        /// Writes sibling Policy elements with no wrapping element, so the result has several
        /// roots, or is empty when the collection is empty. It must be embedded inside an element,
        /// as GenerateWebAppPoliciesXML does. Each Policy is labelled with the zone string passed
        /// in.
        /// </summary>
        public static string GenerateWebAppPoliciesForZoneXML(Microsoft.SharePoint.Administration.SPPolicyCollection policies, string zone)
        {
            string result = string.Empty;

            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
                foreach (Microsoft.SharePoint.Administration.SPPolicy policy in policies)
                {
                    writer.WriteStartElement("Policy");
                    writer.WriteAttributeString("Zone", zone);
                    writer.WriteAttributeString("DisplayName", policy.DisplayName);
                    writer.WriteAttributeString("IsSystemUser", policy.IsSystemUser.ToString());
                    writer.WriteAttributeString("UserName", policy.UserName);

                    writer.WriteStartElement("PolicyLevelBindings");
                    foreach (Microsoft.SharePoint.Administration.SPPolicyRole polrole in policy.PolicyRoleBindings)
                    {
                        writer.WriteStartElement("PolicyLevelBinding");
                        writer.WriteAttributeString("Name", polrole.Name);
                        writer.WriteAttributeString("Id", polrole.Id.ToString());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                result = sw.ToString();
            }

            return result;
        }

        /// <summary>
        /// Wraps the web application's general policies, labelled "All", and then each zone's
        /// policies, in the fixed order Custom, Default, Extranet, Internet, Intranet, inside one
        /// Policies element.
        /// </summary>
        public static string GenerateWebAppPoliciesXML(Microsoft.SharePoint.Administration.SPWebApplication webapp)
        {
            string result = string.Empty;

            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
                writer.WriteStartElement("Policies");
                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.Policies, "All"));

                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.ZonePolicies(Microsoft.SharePoint.Administration.SPUrlZone.Custom), "Custom"));
                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.ZonePolicies(Microsoft.SharePoint.Administration.SPUrlZone.Default), "Default"));
                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.ZonePolicies(Microsoft.SharePoint.Administration.SPUrlZone.Extranet), "Extranet"));
                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.ZonePolicies(Microsoft.SharePoint.Administration.SPUrlZone.Internet), "Internet"));
                writer.WriteRaw(GenerateWebAppPoliciesForZoneXML(webapp.ZonePolicies(Microsoft.SharePoint.Administration.SPUrlZone.Intranet), "Intranet"));

                writer.WriteEndElement();
                result = sw.ToString();
            }

            return result;
        }

        /// <summary>
        /// Lists the web application's policy roles with their grant and deny rights masks. The
        /// masks are written as the text their ToString returns.
        /// </summary>
        private static string GenerateWebAppPolicyLevelsXML(Microsoft.SharePoint.Administration.SPWebApplication webapp)
        {
            string result = string.Empty;

            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter writer = new XmlTextWriter(sw))
            {
                writer.WriteStartElement("PolicyLevels");
                foreach (Microsoft.SharePoint.Administration.SPPolicyRole polrole in webapp.PolicyRoles)
                {
                    writer.WriteStartElement("PolicyLevel");
                    writer.WriteAttributeString("Name", polrole.Name);
                    writer.WriteAttributeString("Id", polrole.Id.ToString());
                    writer.WriteAttributeString("Type", polrole.Type.ToString());
                    writer.WriteAttributeString("Description", polrole.Description);
                    writer.WriteAttributeString("IsSiteAdmin", polrole.IsSiteAdmin.ToString());
                    writer.WriteAttributeString("IsSiteAuditor", polrole.IsSiteAuditor.ToString());
                    writer.WriteAttributeString("GrantRightsMask", polrole.GrantRightsMask.ToString());
                    writer.WriteAttributeString("DenyRightsMask", polrole.DenyRightsMask.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                result = sw.ToString();
            }

            return result;
        }

        /// <summary>
        /// Writes one WebApplication element with policy levels, policies and managed paths. For a
        /// Farm or WebApplication target with includeChildren, every prefix is written with the
        /// site collections that GetManagedPath assigns to it. For a target below the web
        /// application, only the target's site collection is written under its own prefix.
        /// Otherwise ManagedPaths stays empty.
        /// </summary>
        private static void WriteWebAppInfo(XmlTextWriter writer, NodeData target, Guid WebAppGuid, bool includeChildren)
        {
            writer.WriteStartElement("WebApplication");
            Microsoft.SharePoint.Administration.SPWebApplication webapp = Microsoft.SharePoint.Administration.SPWebService.ContentService.WebApplications[WebAppGuid];
            writer.WriteAttributeString("WebApplicationId", webapp.Id.ToString());
            writer.WriteAttributeString("DisplayName", webapp.DisplayName);
            writer.WriteRaw(GenerateWebAppPolicyLevelsXML(webapp));
            writer.WriteRaw(GenerateWebAppPoliciesXML(webapp));

            //write managed paths
            writer.WriteStartElement("ManagedPaths");
            if (target.Type == NodeDataType.Farm || target.Type == NodeDataType.WebApplication)
            {
                //write managed path and its children site collections
                if (includeChildren)
                {
                    foreach (Microsoft.SharePoint.Administration.SPPrefix managedPath in webapp.Prefixes)
                    {
                        writer.WriteStartElement("ManagedPath");
                        // Path holds GetTitle's text, while prefixes are matched by Name. The
                        // @Path test in GetSiteCollectionNodes must therefore be given the
                        // GetTitle value.
                        writer.WriteAttributeString("Path", managedPath.GetTitle());
                        writer.WriteStartElement("SiteCollections");
                        // The full site list is walked once per prefix, so P prefixes and S sites
                        // cost P times S GetManagedPath calls. A site with no matching prefix
                        // makes GetManagedPath throw, which ends the snapshot.
                        foreach (SPSite site in webapp.Sites)
                        {
                            Microsoft.SharePoint.Administration.SPPrefix path = GetManagedPath(site);
                            if (path.Name == managedPath.Name)
                            {
                                WriteSiteCollectionInfo(writer, target, site.ID, includeChildren);
                            }
                            // Each enumerated SPSite is disposed after the check, whether or not
                            // it was written.
                            site.Dispose();
                            GC.Collect();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
            }
            else if(target.Type != NodeDataType.WebApplication)
            {
                // The site is opened only to find its managed path; WriteSiteCollectionInfo opens
                // it again on its own.
                using (SPSite site = new SPSite(target.SiteGuid))
                {
                    Microsoft.SharePoint.Administration.SPPrefix path = GetManagedPath(site);
                    writer.WriteStartElement("ManagedPath");
                    writer.WriteAttributeString("Path", path.GetTitle());
                    writer.WriteStartElement("SiteCollections");
                    WriteSiteCollectionInfo(writer, target, target.SiteGuid, includeChildren);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteEndElement();//end web app
        }

        /// <summary>
        /// Writes the Farm element. A Farm target with includeChildren writes every web application
        /// in the content service. Any other target writes only the web application named by its
        /// WebAppGuid. A Farm target without children leaves WebApplications empty.
        /// </summary>
        private static void WriteFarmInfo(XmlTextWriter writer, NodeData target, bool includeChildren)
        {
            writer.WriteStartElement("Farm");
            writer.WriteAttributeString("FarmId", target.FarmGuid.ToString());
            writer.WriteStartElement("WebApplications");

            if (target.Type == NodeDataType.Farm && includeChildren)
            {
                foreach (Microsoft.SharePoint.Administration.SPWebApplication webapp in Microsoft.SharePoint.Administration.SPWebService.ContentService.WebApplications)
                {
                    WriteWebAppInfo(writer, target, webapp.Id, includeChildren);
                }
            }
            else if (target.Type != NodeDataType.Farm)
            {
                WriteWebAppInfo(writer, target, target.WebAppGuid, includeChildren);
            }
            
            writer.WriteEndElement();//end web applications

            writer.WriteEndElement();//end farm
        }

        /// <summary>
        /// Writes the snapshot to a local temp file and uploads it as fileName into the library at
        /// doclib. The temp file is deleted after the upload.
        /// </summary>
        public static string CreateSnapshot(string doclib, string fileName, NodeData source, string breadcrumb, bool includeChildren, bool overwrite)
        {
            string result = string.Empty;
            //create the composite xml
            string newSnapshotFilePath = System.IO.Path.GetTempFileName();
            // Passing a null encoding makes XmlTextWriter write UTF-8 and leave the encoding out
            // of the XML declaration.
            System.Xml.XmlTextWriter smXMLTextWriter = new System.Xml.XmlTextWriter(newSnapshotFilePath, null);
            smXMLTextWriter.Formatting = System.Xml.Formatting.Indented;

            smXMLTextWriter.WriteStartDocument(false);

            // LoadSnapshot rejects any file whose doctype name is not exactly
            // "PermissionsSnapshot", so this name and that check must change together.
            smXMLTextWriter.WriteDocType("PermissionsSnapshot", null, null, null);

            smXMLTextWriter.WriteComment("This file represents a PermissionsSnapshot");

            //add snapshot element            
            smXMLTextWriter.WriteStartElement("snapshot");

            smXMLTextWriter.WriteStartElement("metadata");
            // The creation time is written in the server's current culture format, and the revert
            // and compare report repeats it as is.
            smXMLTextWriter.WriteAttributeString("Created", DateTime.Now.ToString());
            smXMLTextWriter.WriteAttributeString("IncludeChildren", includeChildren.ToString());
            smXMLTextWriter.WriteAttributeString("Type", source.Type.ToString());
            smXMLTextWriter.WriteAttributeString("Url", source.GetUrl());
            // NodeData.Value is stored so that TreeGetStartingNode can rebuild the source NodeData
            // through its string constructor.
            smXMLTextWriter.WriteAttributeString("nodedatavalue", source.Value);
            smXMLTextWriter.WriteAttributeString("Title", source.Title);
            smXMLTextWriter.WriteAttributeString("ImageUrl", source.ImageUrl);
            smXMLTextWriter.WriteAttributeString("BreadCrumb", breadcrumb);
            smXMLTextWriter.WriteAttributeString("Version", "1.0");
            smXMLTextWriter.WriteEndElement();


            WriteFarmInfo(smXMLTextWriter, source, includeChildren);

            smXMLTextWriter.WriteEndElement();// end snapshot

            smXMLTextWriter.Flush();
            smXMLTextWriter.Close();

            GC.Collect();
            try
            {
                UploadFile(newSnapshotFilePath, fileName, doclib, overwrite);
            }
            catch (Exception ex)
            {
                // The oversize case is recognised only by this exact inner exception message. That
                // case is rethrown with the local file's size added. Every other failure is
                // rethrown unchanged.
                if (ex.InnerException != null && ex.InnerException.Message == "The specified file is larger than the maximum supported file size.")
                {
                    string[] sizes = { "B", "KB", "MB", "GB" };
                    double lengthrecd = new FileInfo(newSnapshotFilePath).Length;
                    int order = 0;
                    // Divides by 1024 until the value is below 1024 or GB is reached. For example,
                    // 3,500,000 bytes become 3417.97 KB and then 3.34 MB, shown as "3.34 MB".
                    while (lengthrecd >= 1024 && order + 1 < sizes.Length)
                    {
                        order++;
                        lengthrecd = lengthrecd / 1024;
                    }
                    string lenghts = String.Format("{0:0.##} {1}", lengthrecd, sizes[order]);
                    throw new Exception(ex.Message + " \r\n Snapshot File Size: " + lenghts);
                }
                throw ex;
            }

            //delete local file
            System.IO.File.Delete(newSnapshotFilePath);

            return result;
        }

        /// <summary>
        /// Opens the web that holds the library named by doclibUrl and reads the whole local file
        /// into memory. When overwrite is set it deletes any existing file of that name first. It
        /// then uploads the bytes and returns the new file's absolute URL.
        /// </summary>
        private static string UploadFile(string sourceFilePath, string destinationFileName, string doclibUrl, bool overwrite)
        {
            string result = string.Empty;
            using (SPSite site = new SPSite(doclibUrl))
            using (SPWeb web = site.OpenWeb())
            using (FileStream stream = File.OpenRead(sourceFilePath))
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The buffer is sized to the file length before reading, so ToArray later returns
                // exactly that many bytes. The int cast limits files to 2 GB.
                memoryStream.SetLength(stream.Length);
                stream.Read(memoryStream.GetBuffer(), 0, (int)stream.Length);

                if (overwrite)
                {
                    // Any failure while removing the old file, including the file not existing, is
                    // swallowed, so overwrite also works for a new name. AllowUnsafeUpdates stays
                    // on for the rest of this web's use.
                    try
                    {
                        web.AllowUnsafeUpdates = true;
                        SPListItem olditem = web.GetListItem(doclibUrl + "/" + destinationFileName);
                        olditem.Delete();
                    }
                    catch (Exception)
                    {

                    }
                }

                SPFile file = web.UploadFileToFolder(doclibUrl, destinationFileName, memoryStream.ToArray());

                // EncodedAbsUrl is URL-encoded, so it is unescaped to give a readable absolute URL
                // to the caller.
                result = Uri.UnescapeDataString((string)file.Item[SPBuiltInFieldId.EncodedAbsUrl]);
            }

            return result;
        }

        /// <summary>
        /// Loads the snapshot file from SharePoint into an XmlDocument. The resolver is set to null
        /// so the DOCTYPE is not fetched or resolved. The method throws rather than returning null
        /// when the doctype is missing or named differently.
        /// </summary>
        public static XmlDocument LoadSnapshot(string fileUrl)
        {
            XmlDocument doc = new XmlDocument();

            using (SPSite site = new SPSite(fileUrl))
            {
                using (SPWeb spWeb = site.OpenWeb())
                {
                    SPFile file = spWeb.GetFile(fileUrl);
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(file.OpenBinaryStream());
                }
            }
            if (doc.DocumentType == null ||
                string.IsNullOrEmpty(doc.DocumentType.Name) ||
                doc.DocumentType.Name != "PermissionsSnapshot")
            {
                throw new Exception("Not a valid snapshot file");
            }
            return doc;
        }

        /// <summary>
        /// The path is relative, so it only finds the farm when given the document itself or a node
        /// directly above snapshot.
        /// </summary>
        public static XmlNode GetFarmNode(XmlNode parentNode)
        {
            XmlNode result = null;
            if (parentNode != null)
            {
                result = parentNode.SelectSingleNode("snapshot/Farm");
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the NodeData that the snapshot was taken from, using the metadata written by
        /// CreateSnapshot, and returns its breadcrumb text through the out parameter.
        /// </summary>
        public static NodeData TreeGetStartingNode(string fileUrl, out string breadcrumb)
        {
            breadcrumb = string.Empty;
            NodeData snapshotNode = null;
            XmlNode metadataNode = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                //add metadata for snapshot
                metadataNode = snapshot.SelectSingleNode("snapshot/metadata");
                var type = metadataNode.GetAttributeStringValue("Type");
                var nodedatavalue = metadataNode.GetAttributeStringValue("nodedatavalue");
                snapshotNode = new NodeData(nodedatavalue);
                snapshotNode.ImageUrl = metadataNode.GetAttributeStringValue("ImageUrl");
                snapshotNode.Title = metadataNode.GetAttributeStringValue("Title");
                breadcrumb = metadataNode.GetAttributeStringValue("BreadCrumb");
            }

            return snapshotNode;
        }

        public static XmlNode TreeGetFarmNode(string fileUrl)
        {
            XmlNode result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetFarmNode(snapshot);
            }
            return result;
        }

        /// <summary>
        /// XPath paths starting with // search the whole document whatever the context node is.
        /// Here and in the lookups below, parentNode therefore only has to belong to the snapshot
        /// document.
        /// </summary>
        public static XmlNodeList GetWebAppNodes(XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                result = parentNode.SelectNodes("//WebApplication");
            }
            return result;
        }

        public static XmlNode GetWebAppNode(Guid webAppId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                // Guid.ToString gives the same lowercase hyphenated form that the writer stored,
                // so the attribute comparison matches exactly.
                result = parentNode.SelectSingleNode("//WebApplication[@WebApplicationId='" + webAppId.ToString() + "']");
            }
            return result;
        }

        public static XmlNodeList TreeGetWebAppNodes(string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetWebAppNodes(snapshot);
            }
            return result;
        }

        public static XmlNodeList GetManagedPathNodes(Guid webAppId, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                // Returns every ManagedPath of the given web application, including an empty set
                // when the snapshot was taken without children.
                result = parentNode.SelectNodes("//WebApplication[@WebApplicationId='" + webAppId.ToString() + "']/ManagedPaths/ManagedPath");
            }
            return result;
        }

        public static XmlNodeList TreeGetManagedPathNodes(Guid webAppId, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetManagedPathNodes(webAppId, snapshot);
            }
            return result;
        }

        public static XmlNodeList GetSiteCollectionNodes(Guid webAppId, string path, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                // path must equal a stored Path attribute, which is SPPrefix.GetTitle text, and it
                // is placed inside single quotes in the expression.
                result = parentNode.SelectNodes("//WebApplication[@WebApplicationId='" + webAppId.ToString() + "']/ManagedPaths/ManagedPath[@Path='" + path + "']/SiteCollections/SiteCollection");
            }
            return result;
        }

        public static XmlNodeList TreeGetSiteCollectionNodes(Guid webAppId, string path, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetSiteCollectionNodes(webAppId, path, snapshot);
            }
            return result;
        }

        public static XmlNode GetSiteCollectionNode(Guid siteId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                // Site collection ids are unique in a farm, so the first match anywhere in the
                // document is the wanted one.
                result = parentNode.SelectSingleNode("//SiteCollection[@SiteCollectionId='" + siteId.ToString() + "']");
            }
            return result;
        }

        public static XmlNodeList GetSiteCollectionNodes(Guid webAppId, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                // SiteCollection elements are written under
                // ManagedPaths/ManagedPath/SiteCollections, so this path follows that layout.
                result = parentNode.SelectNodes("//WebApplication[@WebApplicationId='" + webAppId.ToString() + "']/ManagedPaths/ManagedPath/SiteCollections/SiteCollection");
            }
            return result;
        }

        public static XmlNodeList TreeGetSiteCollectionNodes(Guid webAppId, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetSiteCollectionNodes(webAppId, snapshot);
            }
            return result;
        }


        public static XmlNode GetWebNode(Guid webId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                result = parentNode.SelectSingleNode("//Web[@WebId='" + webId.ToString() + "']");
            }
            return result;
        }

        public static XmlNodeList GetWebNodes(Guid parentWebId, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                // Returns only direct subwebs, because SubWebs holds Web elements one level deep.
                result = parentNode.SelectNodes("//Web[@WebId='" + parentWebId.ToString() + "']/SubWebs/Web");
            }
            return result;
        }

        public static XmlNodeList TreeGetWebNodes(Guid parentWebId, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetWebNodes(parentWebId, snapshot);
            }
            return result;
        }

        public static XmlNode GetListNode(Guid listId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                result = parentNode.SelectSingleNode("//List[@ListId='" + listId.ToString() + "']");
            }
            return result;
        }

        public static XmlNodeList GetListNodes(Guid parentWebId, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentNode != null)
            {
                // Returns only the lists written directly under that web, which is all of them in
                // full mode or just the target's list in path mode.
                result = parentNode.SelectNodes("//Web[@WebId='" + parentWebId.ToString() + "']/Lists/List");
            }
            return result;
        }

        public static XmlNodeList TreeGetListNodes(Guid parentWebId, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                result = GetListNodes(parentWebId, snapshot);
            }
            return result;
        }

        public static XmlNode GetFolderNode(Guid folderId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                result = parentNode.SelectSingleNode("//Folder[@FolderId='" + folderId.ToString() + "']");
            }
            return result;
        }

        /// <summary>
        /// Lists and document libraries keep their top-level folders under List/Folders, and
        /// subfolders sit under Folder/Folders, so parentType chooses which id attribute parentId
        /// is matched against.
        /// </summary>
        public static XmlNodeList GetFolderNodes(Guid parentId, NodeDataType parentType, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentType == NodeDataType.List || parentType == NodeDataType.DocLib)
            {
                result = parentNode.SelectNodes("//List[@ListId='" + parentId.ToString() + "']/Folders/Folder");
            }
            else
            {
                result = parentNode.SelectNodes("//Folder[@FolderId='" + parentId.ToString() + "']/Folders/Folder");
            }
            return result;
        }

        /// <summary>
        /// Picks ListGuid for a List or DocLib parent and FolderGuid for any other parent type,
        /// matching the attribute GetFolderNodes will query.
        /// </summary>
        public static XmlNodeList TreeGetFolderNodes(NodeData parentNode, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                if (parentNode.Type == NodeDataType.List || parentNode.Type == NodeDataType.DocLib)
                {
                    result = GetFolderNodes(parentNode.ListGuid, parentNode.Type, snapshot);
                }
                else
                {
                    result = GetFolderNodes(parentNode.FolderGuid, parentNode.Type, snapshot);
                }
            }
            return result;
        }

        public static XmlNode GetItemNode(Guid itemId, XmlNode parentNode)
        {
            XmlNode result = null;

            if (parentNode != null)
            {
                result = parentNode.SelectSingleNode("//Item[@ItemUniqueId='" + itemId.ToString() + "']");
            }
            return result;
        }

        /// <summary>
        /// Items follow the same layout as folders: List/Items for top-level items and Folder/Items
        /// for items inside a folder.
        /// </summary>
        public static XmlNodeList GetItemNodes(Guid parentId, NodeDataType parentType, XmlNode parentNode)
        {
            XmlNodeList result = null;

            if (parentType == NodeDataType.List || parentType == NodeDataType.DocLib)
            {
                result = parentNode.SelectNodes("//List[@ListId='" + parentId.ToString() + "']/Items/Item");
            }
            else
            {
                result = parentNode.SelectNodes("//Folder[@FolderId='" + parentId.ToString() + "']/Items/Item");
            }
            return result;
        }

        /// <summary>
        /// Same parent selection as TreeGetFolderNodes, returning Item elements instead of Folder
        /// elements.
        /// </summary>
        public static XmlNodeList TreeGetListItemNodes(NodeData parentNode, string fileUrl)
        {
            XmlNodeList result = null;
            XmlDocument snapshot = LoadSnapshot(fileUrl);
            if (snapshot != null)
            {
                if (parentNode.Type == NodeDataType.List || parentNode.Type == NodeDataType.DocLib)
                {
                    result = GetItemNodes(parentNode.ListGuid, parentNode.Type, snapshot);
                }
                else
                {
                    result = GetItemNodes(parentNode.FolderGuid, parentNode.Type, snapshot);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a report name from the mode and the current time as month, day, four-digit year,
        /// then 12-hour hour, minute and second, with no AM or PM marker. Two runs in the same
        /// second produce the same name.
        /// </summary>
        public static string GenerateSummaryReportFileName(string snapshotFileUrl, bool compare)
        {
            string summaryReportNamePath = string.Empty;
            if (compare)
                summaryReportNamePath = summaryReportNamePath + "CompareSummary - " + string.Format("{0:MMddyyyy_hh-mm-ss}", DateTime.Now) + ".csv";
            else
                summaryReportNamePath = summaryReportNamePath + "RevertSummary - " + string.Format("{0:MMddyyyy_hh-mm-ss}", DateTime.Now) + ".csv";

            return summaryReportNamePath;
        }
        /// <summary>
        /// Finds the snapshot element that matches the source object and lets SnapshotObject crawl
        /// it in compare or revert mode. Rows are collected in a DataTable, turned into a CSV
        /// report with a summary header, and the report is uploaded to the snapshot library. The
        /// method returns the report URL and, through the out parameters, the two counts shown in
        /// the header.
        /// </summary>
        public static string RevertCompareSnapshot(string snapshotFileUrl, string snapshotDocLibUrl, NodeData source, bool compare, bool includeChildren, bool reportErrorsOrDifferencesOnly, bool overwrite, out int ResultsYes, out int ResultsNo)
        {
            XmlDocument snapshot = LoadSnapshot(snapshotFileUrl);
            
            XmlNode targetNode = null;
            // Each source type is looked up by the GUID its NodeData carries: the farm by path,
            // and the others by their id attribute anywhere in the document. A DocLib source
            // is looked up like a list.
            if (source.Type == NodeDataType.Farm)
            {
                targetNode = GetFarmNode(snapshot);
            }
            else if (source.Type == NodeDataType.WebApplication)
            {
                targetNode = GetWebAppNode(source.WebAppGuid, snapshot);
            }
            else if(source.Type == NodeDataType.Site)
            {
                targetNode = GetSiteCollectionNode(source.SiteGuid, snapshot);
            }
            else if(source.Type == NodeDataType.Web)
            {
                targetNode = GetWebNode(source.WebGuid, snapshot);
            }
            else if(source.Type == NodeDataType.List || source.Type == NodeDataType.DocLib)
            {
                targetNode = GetListNode(source.ListGuid, snapshot);
            }
            else if(source.Type == NodeDataType.Folder)
            {
                targetNode = GetFolderNode(source.FolderGuid, snapshot);
            }
            else if(source.Type == NodeDataType.Item)
            {
                targetNode = GetItemNode(source.ItemGuid, snapshot);
            }
            // A source whose element was not captured, for example because the snapshot was taken
            // below it or without children, stops the run here.
            if (targetNode == null)
                throw new Exception("The selected object was not found in the snapshot.");
            string snapshottargetnodename = targetNode.Name;

            DataTable reportTable = new DataTable();
            // The first column's name depends on the mode, and the counting below reads that name
            // from the table, so both modes share one code path.
            if (compare)
                reportTable.Columns.Add("Differences", typeof(string));
            else
                reportTable.Columns.Add("Status", typeof(string));
            reportTable.Columns.Add("Object Type", typeof(string));
            reportTable.Columns.Add("Name", typeof(string));
            reportTable.Columns.Add("URL", typeof(string));
            reportTable.Columns.Add("Details", typeof(string));

            SnapshotObject objects = null;
            SnapshotObjectAction objectAction = SnapshotObjectAction.Revert;
            if(compare)
            {
                objectAction = SnapshotObjectAction.Compare;
            }
            try
            {
                // A failure while building SnapshotObject is recorded as an Error row instead of
                // being thrown. Crawling is then skipped, and the report still gets written.
                objects = new SnapshotObject(targetNode, source, objectAction, includeChildren, reportErrorsOrDifferencesOnly, reportTable);
            }
            catch (Exception ex)
            {
                SnapshotObject.AddReportRow(reportTable, null, targetNode, "Error", ex.Message);
            }
            if (objects != null)
            {
                objects.Crawl();
                objects.CloseTarget();
            }
            if(compare)
            {
                // In compare mode every row that is not "Yes" counts as no difference, so
                // ResultsYes plus ResultsNo always equals the row count.
                var results = reportTable.Select(reportTable.Columns[0].ColumnName + " = 'Yes'");
                ResultsYes = results.Length;
                ResultsNo = reportTable.Rows.Count - ResultsYes;
            }
            else
            {
                // In revert mode only "Reverted" and "Error" rows are counted. For example, 6
                // Reverted, 1 Error and 3 No Change rows give ResultsYes 6 and ResultsNo 1.
                var results = reportTable.Select(reportTable.Columns[0].ColumnName + " = 'Reverted'");
                ResultsYes = results.Length;
                var resultsno = reportTable.Select(reportTable.Columns[0].ColumnName + " = 'Error'");
                ResultsNo = resultsno.Length;
            }

            string tempFile = System.IO.Path.GetTempFileName();
            StreamWriter file = System.IO.File.CreateText(tempFile);

            XmlNode metadataNode = snapshot.SelectSingleNode("snapshot/metadata");
            if(compare)
                file.WriteLine("Melretro SharePoint enterprise manager Comparison Report");
            else
                file.WriteLine("Melretro SharePoint enterprise manager Revert Permissions Report");
            
            // Everything after the last slash is taken as the snapshot's file name; a URL without
            // a slash gives index -1, so the whole string is used.
            int pos = snapshotFileUrl.LastIndexOf("/");
            string reversionlabel = "Number of objects reverted";
            string failedreversionlabel = "Number of failed object reverts";
            if(compare)
            {
                reversionlabel = "Number of objects with differences";
                failedreversionlabel = "Number of objects with no differences";
            }
            file.WriteLine("Snapshot: " + snapshotFileUrl.Substring(pos + 1));
            file.WriteLine("Snapshot Location: " + snapshotDocLibUrl);
            file.WriteLine("Created: " + metadataNode.GetAttributeStringValue("Created"));
            file.WriteLine("Include Child Objects: " + (includeChildren ? "Yes" : "No"));
            file.WriteLine("Type: " + metadataNode.GetAttributeStringValue("Type"));
            file.WriteLine("Url: " + metadataNode.GetAttributeStringValue("Url"));
            file.WriteLine(reversionlabel + ": " + ResultsYes);
            file.WriteLine(failedreversionlabel + ": " + ResultsNo);
            // The header row separates names with a comma and a space and ends with a trailing
            // separator. Data rows below use a bare comma after each value.
            for (int i = 0; i < reportTable.Columns.Count; i++)
            {
                file.Write(reportTable.Columns[i].ColumnName + ", ");
            }
            file.Write(Environment.NewLine);
            foreach (DataRow dr in reportTable.Rows)
            {
                string valstatus = dr[0].ToString();
                // The differences-only filter applies only when writing rows; the counts in the
                // header still include every row.
                if (compare && reportErrorsOrDifferencesOnly && valstatus == "No")
                    continue;
                if (!compare && reportErrorsOrDifferencesOnly && valstatus == "No Change")
                    continue;
                for (int i = 0; i < reportTable.Columns.Count; i++)
                {
                    file.Write(dr[i].ToString() + ",");
                }
                file.Write(Environment.NewLine);
            }
            file.WriteLine();
            file.Close();

            string newsummaryreportpath = string.Empty;
            string resultsfilename = GenerateSummaryReportFileName(snapshotFileUrl, compare);

            // The report goes into the library passed as snapshotDocLibUrl, and overwrite decides
            // whether a same-named report from the same second is replaced.
            newsummaryreportpath = UploadFile(tempFile, resultsfilename, snapshotDocLibUrl, overwrite);

            System.IO.File.Delete(tempFile);

            return newsummaryreportpath;
        }
    }
}
