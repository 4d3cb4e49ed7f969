using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// This class handles the crawling of each SharePoint object (Farm, Web Application, Path, Site Collection, Web, List, Item, etc..) when doing a compare against the snapshot or reverting to the snapshot
    /// </summary>
    public class SnapshotObject
    {
        // The status to use when crawling the snapshot
        private SnapshotObjectAction action;

        // The ID's of the SharePoint objects to use when crawling the snapshot
        public Guid FarmId;
        public Guid WebApplicationId;
        public Guid SiteCollectionId;
        public Guid WebId;
        public Guid ListId;
        public Guid FolderId;
        public Guid ItemId;
        public Guid SecurableObjectId;

        // The type of node we are crawling in the snapshot
        public NodeDataType Type;

        // The snapshot node for this crawl
        private XmlNode SnapshotNode;

        // If a given SPObject has to be disposed after we crawl it
        private bool shouldDispose;

        // If the site collection was opened by this object and has to be disposed after we crawl it
        private bool shouldDisposeSite;

        // Whether to include child objects of the given SPObject
        private bool includeChildren;

        // The DataTable to output results to when crawling the snapshot
        private DataTable dtResults;

        // The SPObjects that act as place-holders for crawling the snapshot
        private SPWebApplication spWebApp;
        private SPSite spSite;
        private SPWeb spWeb;
        private SPList spList;
        private SPFolder spFolder;
        private SPListItem spListItem;
        private String Url = String.Empty;

        // A place-holder for the securable object being crawled in the snapshot
        private bool HasUniqueRoleAssignments;
        private SPSecurableObject securableObject;

        // Do we want to report errors only or differences only when doing compare or revert
        private bool reportErrorsOnly = true;
        private bool reportDifferencesOnly = true;

        // This class constructor is called from the management UI "real" SPObjects
        public SnapshotObject(XmlNode snapshotNode, NodeData treeNode, SnapshotObjectAction action, bool includeChildren, bool reportErrorsOrDifferencesOnly, DataTable dtResults)
        {
            // Remember the XmlNode that represents this SPObject in the snapshot
            this.SnapshotNode = snapshotNode;

            // Remember the action we are performing (compare, crawl or revert)
            this.action = action;

            // Remember whether to include child objects when comparing or reverting
            this.includeChildren = includeChildren;

            // Remember whether we want to report errors only or differences only when doing compare or revert
            if (action == SnapshotObjectAction.Revert)
            {
                // In revert mode the flag limits rows to errors; reportDifferencesOnly stays at
                // its default of true.
                reportErrorsOnly = reportErrorsOrDifferencesOnly;
            }
            else if (action == SnapshotObjectAction.Compare)
            {
                // In compare mode the flag limits rows to differences; reportErrorsOnly stays at
                // its default of true.
                reportDifferencesOnly = reportErrorsOrDifferencesOnly;
            }

            // Remember the DataTable that the results will be written to
            this.dtResults = dtResults;

            // Remember the object type of the node we are crawling in the snapshot
            Type = treeNode.Type;

            // Remember the Id of the Farm we are crawling in the snapshot
            FarmId = treeNode.FarmGuid;

            // Only crawl to the level that has been asked
            if (Type != NodeDataType.Farm)
            {
                // Remember the Id of the Web App we are crawling in the snapshot
                WebApplicationId = treeNode.WebAppGuid;

                // Only crawl to the level that has been asked
                if (Type != NodeDataType.WebApplication)
                {
                    // Remember the Id of the Site Collection we are crawling in the snapshot
                    SiteCollectionId = treeNode.SiteGuid;

                    // Remember the Id of the Web we are crawling in the snapshot
                    WebId = treeNode.WebGuid;

                    // Only crawl to the level that has been asked
                    if (Type != NodeDataType.Site)
                    {
                        // Check if this securable object has unique permissions
                        HasUniqueRoleAssignments = this.SnapshotNode.GetAttributeBoolValue("HasUniqueRoleAssignments");

                        // Remember the Id of the securable object we are crawling in the snapshot
                        if (Type == NodeDataType.Web)
                        {
                            // For a web node the web itself is the securable object, so both IDs
                            // hold the same GUID.
                            WebId = SecurableObjectId = treeNode.WebGuid;
                        }
                        if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
                        {
                            WebId = treeNode.WebGuid;
                            ListId = SecurableObjectId = treeNode.ListGuid;
                        }
                        if (Type == NodeDataType.Folder)
                        {
                            WebId = treeNode.WebGuid;
                            ListId = treeNode.ListGuid;
                            // A folder is opened through its list item, so FolderId, ItemId and
                            // SecurableObjectId share one GUID; OpenTarget looks the folder up by
                            // ItemId.
                            FolderId = ItemId = SecurableObjectId = treeNode.FolderGuid;
                        }
                        if (Type == NodeDataType.Item)
                        {
                            WebId = treeNode.WebGuid;
                            ListId = treeNode.ListGuid;
                            ItemId = SecurableObjectId = treeNode.ItemGuid;
                        }
                    }
                }
            }

            // Open the target SPObject for reading (if not a web app or prefix)
            OpenTarget();
        }

        // This class constructor is called from child nodes of a "real" SPObject
        public SnapshotObject(XmlNode snapshotNode, SnapshotObject parent)
        {
            // Remember the XmlNode that represents this SPObject in the snapshot
            this.SnapshotNode = snapshotNode;

            // Remember the values from our parent crawler
            action = parent.action;
            includeChildren = parent.includeChildren;
            reportErrorsOnly = parent.reportErrorsOnly;
            reportDifferencesOnly = parent.reportDifferencesOnly;
            dtResults = parent.dtResults;

            // Remember the object type of the node we are crawling in the snapshot
            if (snapshotNode.Name == "Farm")
            {
                // Type is never set here, so it keeps its default enum value for a Farm element.
                FarmId = this.SnapshotNode.GetAttributeGuidValue("FarmId");
            }
            if (snapshotNode.Name == "WebApplication")
            {
                Type = NodeDataType.WebApplication;
                FarmId = parent.FarmId;
                WebApplicationId = this.SnapshotNode.GetAttributeGuidValue("WebApplicationId");
            }
            if (snapshotNode.Name == "ManagedPath")
            {
                // A managed path has no ID of its own in the snapshot; it is identified by its
                // parent web application and its Path attribute.
                Type = NodeDataType.Prefix;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
            }
            if (snapshotNode.Name == "SiteCollection")
            {
                Type = NodeDataType.Site;
                // Children reuse the parent's open SharePoint objects, so OpenTarget skips
                // reopening them and shouldDispose stays false for those objects.
                spWebApp = parent.spWebApp;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
                SiteCollectionId = this.SnapshotNode.GetAttributeGuidValue("SiteCollectionId");
            }
            if (snapshotNode.Name == "Web")
            {
                Type = NodeDataType.Web;
                spWebApp = parent.spWebApp;
                spSite = parent.spSite;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
                SiteCollectionId = parent.SiteCollectionId;
                // The web is its own securable object, so WebId and SecurableObjectId get the same
                // GUID.
                WebId = SecurableObjectId = this.SnapshotNode.GetAttributeGuidValue("WebId");

                // Check if this securable object has unique permissions
                HasUniqueRoleAssignments = this.SnapshotNode.GetAttributeBoolValue("HasUniqueRoleAssignments");
            }
            if (snapshotNode.Name == "List")
            {
                Type = NodeDataType.List;
                spWebApp = parent.spWebApp;
                spSite = parent.spSite;
                spWeb = parent.spWeb;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
                SiteCollectionId = parent.SiteCollectionId;
                WebId = parent.WebId;
                ListId = SecurableObjectId = this.SnapshotNode.GetAttributeGuidValue("ListId");

                // Check if this securable object has unique permissions
                HasUniqueRoleAssignments = this.SnapshotNode.GetAttributeBoolValue("HasUniqueRoleAssignments");
            }
            if (snapshotNode.Name == "Folder")
            {
                Type = NodeDataType.Folder;
                spWebApp = parent.spWebApp;
                spSite = parent.spSite;
                spWeb = parent.spWeb;
                spList = parent.spList;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
                SiteCollectionId = parent.SiteCollectionId;
                WebId = parent.WebId;
                ListId = parent.ListId;
                // Folder nodes carry a FolderId that is also used as the item unique ID when
                // OpenTarget calls GetItemByUniqueId.
                FolderId = ItemId = SecurableObjectId = this.SnapshotNode.GetAttributeGuidValue("FolderId");

                // Check if this securable object has unique permissions
                HasUniqueRoleAssignments = this.SnapshotNode.GetAttributeBoolValue("HasUniqueRoleAssignments");
            }
            if (snapshotNode.Name == "Item")
            {
                Type = NodeDataType.Item;
                spWebApp = parent.spWebApp;
                spSite = parent.spSite;
                spWeb = parent.spWeb;
                spList = parent.spList;
                FarmId = parent.FarmId;
                WebApplicationId = parent.WebApplicationId;
                SiteCollectionId = parent.SiteCollectionId;
                WebId = parent.WebId;
                ListId = parent.ListId;
                // Items are keyed by ItemUniqueId rather than the integer item ID, which keeps the
                // lookup independent of list position.
                ItemId = SecurableObjectId = this.SnapshotNode.GetAttributeGuidValue("ItemUniqueId");

                // Check if this securable object has unique permissions
                HasUniqueRoleAssignments = this.SnapshotNode.GetAttributeBoolValue("HasUniqueRoleAssignments");
            }

            // Open the target SPObject for reading (if not a web app or prefix)
            OpenTarget();
        }

        // This Method closes the place-holders that this object opened itself
        public void CloseTarget()
        {
            // Objects are disposed only when the flags show this instance opened them rather
            // than receiving them from a parent.
            if (Type != NodeDataType.Site)
            {
                if (spWeb != null)
                {
                    if (shouldDispose)
                    {
                        spWeb.Dispose();
                        spWeb = null;
                    }
                }
                if (spSite != null && shouldDisposeSite)
                {
                    spSite.Dispose();
                    spSite = null;
                }
            }
            // The root web is taken from spSite.RootWeb here, so spWeb is disposed before its
            // site.
            if (Type == NodeDataType.Site)
            {
                if (shouldDispose)
                {
                    if (spWeb != null)
                    {
                        spWeb.Dispose();
                        spWeb = null;
                    }
                    if (spSite != null)
                    {
                        spSite.Dispose();
                        spSite = null;
                    }
                }
            }
        }

        // This class destructor closes the target when the object is finalized
        ~SnapshotObject()
        {
            // This runs on the finalizer thread and repeats CloseTarget; the nulling of fields
            // after Dispose keeps an earlier explicit close from disposing twice.
            CloseTarget();
        }

        // This Method opens a place-holder to a SharePoint object
        public void OpenTarget()
        {
            // If this object doesn't exist, then don't need to open anything
            if (Type == NodeDataType.Farm)
            {
                return;
            }

            // Open the Web App containing this object for reading
            try
            {
                // The indexer either throws or returns the web application; the lookup error is
                // replaced by a fixed message that becomes the row's details.
                spWebApp = SPWebService.ContentService.WebApplications[WebApplicationId];
            }
            catch (Exception)
            {
                throw new Exception("Web application could not be found.");
            }

            // Stop here if this object a Web Application
            if (Type == NodeDataType.WebApplication)
            {
                return;
            }

            // Stop here if this object a Prefix
            if (Type == NodeDataType.Prefix)
            {
                return;
            }

            // Open the Site containing this object for reading
            if (spSite == null)
            {
                // The flag is set before the open is tried, so a crawler that opens its own site
                // collection also disposes the web opened below it.
                shouldDispose = true;
                shouldDisposeSite = true;
                try
                {
                    spSite = new SPSite(SiteCollectionId);
                }
                catch (Exception ex)
                {
                    // The original message is read but not reported; only the fallback failure
                    // produces a report message.
                    string msg = ex.Message;

                    // If error here, than might be an alternate (Self-Service) site collection URL...

                    // So, try getting the new Site Collection via the alternate URL
                    try
                    {
                        // The fallback opens by the Url stored in the snapshot node, for a site
                        // collection whose ID no longer matches.
                        spSite = new SPSite(this.SnapshotNode.GetAttributeStringValue("Url"));
                    }
                    catch (Exception)
                    {
                        throw new Exception("Site collection could not be found.");
                    }
                }

                // Stop here if this object a Site Collection
                if (Type == NodeDataType.Site)
                {
                    // For a site collection the root web is both the web to work in and the
                    // securable object, and nothing below is opened.
                    spWeb = spSite.RootWeb;
                    securableObject = spWeb;  // securable object is now the web
                    return;
                }
            }

            // Open the Web containing this object for reading
            if (spWeb == null)
            {
                // A crawler that opens its own web must dispose it; a web handed down from the
                // parent leaves this flag unchanged.
                shouldDispose = true;
                try
                {
                    // OpenWeb throws for an unknown ID, and every failure in this block, including
                    // the return path, surfaces as "Site could not be found."
                    spWeb = spSite.OpenWeb(WebId);
                    securableObject = spWeb;  // securable object is now the web
                    // Stop here if this object a Web
                    if (Type == NodeDataType.Web)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("Site could not be found.");
                }
            }

            // Open the List containing this object for reading
            if (spList == null)
            {
                try
                {
                    // The Lists indexer throws for an unknown GUID, which becomes "List could not
                    // be found."
                    spList = spWeb.Lists[ListId];
                    securableObject = spList;  // securable object is now the list
                    // Stop here if this object a List
                    if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("List could not be found.");
                }
            }

            // Open the Folder containing this object for reading
            if (Type == NodeDataType.Folder)
            {
                try
                {
                    // Folders and items are both fetched by unique ID; for a folder the list item,
                    // not the SPFolder, is what carries permissions.
                    spListItem = spList.GetItemByUniqueId(ItemId);
                    spFolder = spListItem.Folder;
                    securableObject = spListItem;  // securable object is now the list item for the folder
                }
                catch (Exception)
                {
                    throw new Exception("Folder could not be found.");
                }
            }

            // Open the Item containing this object for reading
            if (Type == NodeDataType.Item)
            {
                try
                {
                    spListItem = spList.GetItemByUniqueId(ItemId);
                    securableObject = spListItem;  // securable object is now the list item
                }
                catch (Exception)
                {
                    throw new Exception("Item could not be found.");
                }
            }

        }

        // This Method returns a Xml Node List of Policies with a given zone from the snapshot
        private XmlNodeList GetPolicies(String zone)
        {
            XmlNodeList nodeList = null;

            // Get the policies with a given zone from the snapshot
            nodeList = SnapshotNode.SelectNodes("./Policies/Policy[@Zone='" + zone + "']");

            // Return the results
            return nodeList;
        }

        // This Method returns a Xml Node List of Policy Bindings for a given policy in the snapshot
        private XmlNodeList GetPolicyBindings(XmlNode policy)
        {
            XmlNodeList nodeList = null;

            // Get the Policy Bindings in the snapshot
            nodeList = policy.SelectNodes("./PolicyLevelBindings/PolicyLevelBinding");

            // Return the results
            return nodeList;
        }

        // This Method returns a Xml Node List of Role Bindings for a given role assignment in the snapshot
        private XmlNodeList GetRoleAssignmentBindings(XmlNode roleassignment)
        {
            XmlNodeList nodeList = null;

            // Get the Role Bindings in the snapshot
            nodeList = roleassignment.SelectNodes("./Binding");

            // Return the results
            return nodeList;
        }

        // This Method returns a Xml Node List of Role Assignments from the snapshot
        private XmlNodeList GetRoleAssignments()
        {
            XmlNodeList nodeList = null;

            // Get the Role Assignments in the snapshot
            nodeList = SnapshotNode.SelectNodes("./RoleAssignments/RoleAssignment");

            // Return the results
            return nodeList;
        }

        // This Method returns the Xml Node List of Role Definitions from the snapshot
        private XmlNodeList GetRoleDefinitions()
        {
            XmlNodeList nodeList = null;

            // Get the Role Definitions in the snapshot
            nodeList = SnapshotNode.OwnerDocument.SelectNodes("//SiteCollection[@SiteCollectionId='" + SiteCollectionId.ToString() + "']/Web/RoleDefinitions/RoleDefinition");

            // Return the results
            return nodeList;
        }

        // This Method compares each of the XML nodes in one Collection against the other
        private bool CompareRoleAssignmentsNodeList(XmlNodeList source, XmlNodeList target, out String details)
        {
            // details is never filled here; callers only learn whether a difference exists, not
            // which one.
            details = String.Empty;

            // True means a difference was found; the scan stops at the first one.
            bool result = false;

            // Loop through each of the source nodes
            foreach (XmlNode s in source)
            {
                // Attempt to find a matching node
                XmlNode s2 = null;
                // Assignments are matched by their string ID attribute; an assignment missing from
                // target is a difference.
                foreach (XmlNode t in target)
                {
                    // If a match was found, then stop looking
                    if (t.GetAttributeStringValue("ID") == s.GetAttributeStringValue("ID"))
                    {
                        s2 = t;
                        break;
                    }
                }

                // If no match was found, then indicate not found result
                if (s2 == null)
                {
                    result = true;
                    break;
                }

                // Loop through the role bindings in the snapshot
                XmlNodeList ss1 = GetRoleAssignmentBindings(s);
                XmlNodeList ss2 = GetRoleAssignmentBindings(s2);
                // Only source bindings are checked against target; a binding present only in
                // target is caught when the caller swaps the arguments.
                foreach (XmlNode ss in ss1)
                {
                    // Search for a role binding in the compared list that has a matching ID
                    XmlNode tt = null;
                    // Bindings are matched by the "Id" attribute, spelled differently from the
                    // assignment "ID".
                    foreach (XmlNode tt1 in ss2)
                    {
                        // If a match was found, then stop looking
                        if (tt1.GetAttributeStringValue("Id") == ss.GetAttributeStringValue("Id"))
                        {
                            tt = tt1;
                            break;
                        }
                    }

                    // If no match was found, then indicate not found result
                    if (tt == null)
                    {
                        result = true;
                        break;
                    }
                }
                if (result)
                {
                    break;
                }
            }

            return result;
        }


        // This Method compares whether a securable object has permissions set per the snapshot
        private bool CompareSecurableObject(out String details)
        {
            bool result = false;

            details = String.Empty;

            // Now check object is set to inherit permissions or unique?
            if (HasUniqueRoleAssignments == false)
            {
                // If target does not inherit permissions, then set difference
                if (securableObject.HasUniqueRoleAssignments == true)
                {
                    result = true;
                }
            }
            else
            {
                // If target inherits permissions, then set difference
                if (securableObject.HasUniqueRoleAssignments == false)
                {
                    result = true;
                }
                else
                {
                    // Get the XML Role Assignments from the snapshot
                    XmlNodeList xmlRoleAssignmentsSource = GetRoleAssignments();

                    // Get the XML Role Assignments for the target
                    String xmlRoleAssignmentsString = PermissionsSnapshotData.GenerateRoleAssignmentsXML(securableObject);

                    // Load the XML Role Assignments into XML documents so they can be parsed
                    XmlDocument xmlRoleAssignmentsDocument = new XmlDocument();
                    // The live assignments are serialized with the same generator used for
                    // snapshots, so both sides are compared as XML of the same shape.
                    xmlRoleAssignmentsDocument.LoadXml(xmlRoleAssignmentsString);

                    // Get the Xml Role Assignments for the target
                    XmlNodeList xmlRoleAssignmentsTarget = xmlRoleAssignmentsDocument.SelectNodes("/RoleAssignments/RoleAssignment");

                    // Loop through all of the users and groups in the snapshot (and compare against those in the target)
                    String value = String.Empty;
                    bool change = false;
                    change = CompareRoleAssignmentsNodeList(xmlRoleAssignmentsSource, xmlRoleAssignmentsTarget, out value);
                    details = details + value;
                    if (change)
                    {
                        result = true;
                    }
                    // Loop through all of the users and groups in the target (and compare against those in the snapshot)
                    change = CompareRoleAssignmentsNodeList(xmlRoleAssignmentsTarget, xmlRoleAssignmentsSource, out value);
                    details = details + value;
                    if (change)
                    {
                        result = true;
                    }
                }
            }

            // Return the result
            return result;
        }


        // This Method reverts a securable object to have permissions set per the snapshot
        private bool RevertSecurableObject(out String details)
        {
            bool result = false;

            details = String.Empty;

            // Now revert object to inherit permissions or unique?
            if (HasUniqueRoleAssignments == false)
            {
                // If target has its own permissions, then need to revert
                if (securableObject.HasUniqueRoleAssignments == true)
                {
                    // Updates from a GET-style request are rejected unless AllowUnsafeUpdates is
                    // set on the web that owns the object.
                    spWeb.AllowUnsafeUpdates = true;
                    securableObject.ResetRoleInheritance();
                    details = details + "Object set to inherit permissions";
                }
            }
            else
            {
                // Break the inheritance of the object if it inherits at least one ACE
                if (securableObject.HasUniqueRoleAssignments == false)
                {
                    spWeb.AllowUnsafeUpdates = true;
                    // Passing false breaks inheritance without copying the parent's assignments,
                    // so the loops below build the set from the snapshot.
                    securableObject.BreakRoleInheritance(false);
                }

                // Get the XML Role Assignments from the snapshot
                XmlNodeList xmlRoleAssignments = GetRoleAssignments();

                // Get the XML Role Assignments for the target
                string xmlRoleAssignmentsString = PermissionsSnapshotData.GenerateRoleAssignmentsXML(securableObject);

                // Load the XML Role Assignments into XML documents so they can be parsed
                XmlDocument xmlRoleAssignmentsDocument = new XmlDocument();
                xmlRoleAssignmentsDocument.LoadXml(xmlRoleAssignmentsString);

                // Get the Xml Role Assignments for the target
                XmlNodeList xmlRoleAssignments2 = xmlRoleAssignmentsDocument.SelectNodes("/RoleAssignments/RoleAssignment");

                // Go through each user and group in the target
                foreach (XmlNode xmlRoleAssignment in xmlRoleAssignments2)
                {
                    // Get the Member associated with this Role Assignment
                    SPPrincipal member = null;
                    int ID = xmlRoleAssignment.GetAttributeIntValue("ID");
                    if (xmlRoleAssignment.GetAttributeBoolValue("IsGroup"))
                    {
                        // Members are resolved by their numeric ID within the site collection;
                        // GetByID throws if the ID no longer exists, and the exception ends the
                        // revert of this object.
                        member = spWeb.SiteGroups.GetByID(ID);
                    }
                    else
                    {
                        member = spWeb.SiteUsers.GetByID(ID);
                    }

                    // Get the role assignments for this Member
                    SPRoleAssignment roleAssignment = securableObject.RoleAssignments.GetAssignmentByPrincipal(member);

                    // See if this Role Assignment is in the snapshot for this Member
                    XmlNode xmlRoleAssignment2 = null;
                    foreach (XmlNode xmlRoleAssignment1 in xmlRoleAssignments)
                    {
                        if (xmlRoleAssignment1.GetAttributeStringValue("ID") == xmlRoleAssignment.GetAttributeStringValue("ID"))
                        {
                            xmlRoleAssignment2 = xmlRoleAssignment1;
                            break;
                        }
                    }

                    // If the Role Assignment is not in the snapshot for this Member, then remove it from the securable object
                    if (xmlRoleAssignment2 == null)
                    {
                        spWeb.AllowUnsafeUpdates = true;
                        // Removing every binding and updating leaves the assignment in place with
                        // no permission levels.
                        roleAssignment.RoleDefinitionBindings.RemoveAll();    // Remove all the existing role bindings
                        roleAssignment.Update();
                        details = details + "; Removed " + member.Name + " from securable object";
                    }
                    else
                    {
                        // Otherwise, remove any bindings in the Role Assignment that are not in the snapshot

                        // Get the Role Bindings for this Role Assignment
                        XmlNodeList xmlBindings = GetRoleAssignmentBindings(xmlRoleAssignment);

                        // Get the Role Bindings in the snapshot
                        XmlNodeList xmlBindings1 = GetRoleAssignmentBindings(xmlRoleAssignment2);

                        // Loop through all the Role Bindings for this Role Assignment
                        foreach (XmlNode xmlBinding in xmlBindings)
                        {
                            // Find the associated Role Binding in the snapshot
                            XmlNode xmlBinding2 = null;
                            foreach (XmlNode xmlBinding1 in xmlBindings1)
                            {
                                if (xmlBinding1.GetAttributeStringValue("Id") == xmlBinding.GetAttributeStringValue("Id"))
                                {
                                    xmlBinding2 = xmlBinding1;
                                    break;
                                }
                            }

                            // If the Role Binding is not in the snapshot for this Role Assignment, then remove it from the securable object
                            if (xmlBinding2 == null)
                            {
                                string roleName = xmlBinding.GetAttributeStringValue("Name");
                                // Limited Access is skipped because SharePoint manages that level
                                // itself and it cannot be added or removed through bindings.
                                if (roleName != "Limited Access")
                                {
                                    // The definition is looked up by its display name in the web,
                                    // so a renamed permission level throws here.
                                    SPRoleDefinition def = spWeb.RoleDefinitions[roleName];
                                    spWeb.AllowUnsafeUpdates = true;
                                    roleAssignment.RoleDefinitionBindings.Remove(def);
                                    roleAssignment.Update();
                                    details = details + "; Removed " + member.Name + " from Permission Level " + def.Name;
                                }
                            }
                        }

                    }
                }

                // Go through each user and group in the snapshot
                foreach (XmlNode xmlRoleAssignment in xmlRoleAssignments)
                {
                    // Get the Member associated with this Role Assignment
                    int ID = xmlRoleAssignment.GetAttributeIntValue("ID");
                    SPPrincipal member = null;
                    if (xmlRoleAssignment.GetAttributeBoolValue("IsGroup"))
                    {
                        member = spWeb.SiteGroups.GetByID(ID);
                    }
                    else
                    {
                        member = spWeb.SiteUsers.GetByID(ID);
                    }

                    // Get the role assignments for this Member
                    SPRoleAssignment roleAssignment = null;
                    bool newAssignment = false;
                    try
                    {
                        // GetAssignmentByPrincipal throws when the principal has no assignment,
                        // which is how a missing assignment is detected.
                        roleAssignment = securableObject.RoleAssignments.GetAssignmentByPrincipal(member);
                    }
                    catch (Exception)
                    {
                        // If no role assignment exists for this Member, then create one
                        roleAssignment = new SPRoleAssignment(member);
                        newAssignment = true;
                    }

                    // Get the Role Bindings in the snapshot
                    bool addedBinding = false;
                    if (roleAssignment != null)
                    {
                        XmlNodeList xmlRoleBindings = GetRoleAssignmentBindings(xmlRoleAssignment);

                        // Loop through all of the bindings in the snapshot
                        foreach (XmlNode xmlBinding in xmlRoleBindings)
                        {
                            string roleName = xmlBinding.GetAttributeStringValue("Name");
                            if (roleName != "Limited Access")
                            {
                                SPRoleDefinition def = spWeb.RoleDefinitions[roleName];
                                // If the Role Binding is not in the Role Assignment, then add it
                                if (roleAssignment.RoleDefinitionBindings.Contains(def) == false)
                                {
                                    spWeb.AllowUnsafeUpdates = true;
                                    roleAssignment.RoleDefinitionBindings.Add(def);
                                    // Only a binding added here leads to a save; an assignment
                                    // whose bindings already match is left untouched.
                                    addedBinding = true;
                                    details = details + "; Added " + member.Name + " to Permission Level " + def.Name;
                                }
                            }
                        }
                    }

                    // If new Role Assignment was created then add it to the securable object
                    if (addedBinding)
                    {
                        spWeb.AllowUnsafeUpdates = true;
                        if (newAssignment)
                        {
                            // A new assignment is saved by adding it to the collection, and an
                            // existing one by calling Update.
                            securableObject.RoleAssignments.Add(roleAssignment);
                        }
                        else
                        {
                            roleAssignment.Update();
                        }
                    }
                }
            }

            // Return the result
            return true;
        }

        // This Method reverts a securable object to have permissions set per the snapshot
        private bool OLDRevertSecurableObject(out String details)
        {
            bool result = false;

            details = String.Empty;

            // Now revert object to inherit permissions or unique?
            if (HasUniqueRoleAssignments == false)
            {
                // If target has its own permissions, then need to revert
                if (securableObject.HasUniqueRoleAssignments == true)
                {
                    spWeb.AllowUnsafeUpdates = true;
                    securableObject.ResetRoleInheritance();
                    details = details + "Object set to inherit permissions";
                }
            }
            else
            {

                // Break the inheritance of the object to indicate it is unique
                try
                {
                    spWeb.AllowUnsafeUpdates = true;
                    // The root web of a site collection cannot have its inheritance reset, so it
                    // is skipped; the catch covers the same case when it is raised as a SharePoint
                    // error.
                    if (Type != NodeDataType.Web || (Type == NodeDataType.Web && spWeb.ID != spSite.RootWeb.ID))
                    {
                        securableObject.ResetRoleInheritance();
                        spWeb.AllowUnsafeUpdates = true;
                        securableObject.BreakRoleInheritance(false);
                    }
                }
                catch (SPException exSP)
                {
                    if (!exSP.Message.Contains("Cannot change permissions of root web"))
                    {
                        throw exSP;
                    }
                }

                // Remove all existing user identities
                spWeb.AllowUnsafeUpdates = true;
                // Removing by index from the end keeps the remaining indices valid while the
                // collection shrinks.
                for (int Index = securableObject.RoleAssignments.Count - 1; Index >= 0; Index--)
                {
                    securableObject.RoleAssignments.Remove(Index);
                }
                details = details + "Object set to unique permissions";

                // Get the XML Role Assignments from the snapshot
                XmlNodeList xmlRoleAssignments = GetRoleAssignments();

                // Go through each user and group
                foreach (XmlNode xmlRoleAssignment in xmlRoleAssignments)
                {
                    // Get the Member associated with this Role Assignment
                    SPPrincipal member = null;
                    int ID = xmlRoleAssignment.GetAttributeIntValue("ID");
                    if (xmlRoleAssignment.GetAttributeBoolValue("IsGroup"))
                    {
                        member = spWeb.SiteGroups.GetByID(ID);
                    }
                    else
                    {
                        member = spWeb.SiteUsers.GetByID(ID);
                    }

                    // Get the Role Bindings for this Role Assignments
                    bool found = false;
                    XmlNodeList xmlRoleBindings = GetRoleAssignmentBindings(xmlRoleAssignment);

                    // Create new empty Role Assignment for this user
                    SPRoleAssignment roleAssignment = new SPRoleAssignment(member);

                    // Loop through all the binding for this Role Assignment
                    foreach (XmlNode xmlBinding in xmlRoleBindings)
                    {
                        // Add the Role Binding to the Role Assignment
                        string roleName = xmlBinding.GetAttributeStringValue("Name");
                        if (roleName != "Limited Access")
                        {
                            SPRoleDefinition def = spWeb.RoleDefinitions[roleName];
                            roleAssignment.RoleDefinitionBindings.Add(def);
                            details = details + "; Added " + member.Name + " to Permission Level " + def.Name;
                            found = true;
                        }

                    }
                    // Add the Role Assignment to the object
                    if (found)
                    {
                        securableObject.RoleAssignments.Add(roleAssignment);
                    }
                }
            }

            // Return the result
            return true;
        }

        // This method crawls the securable object (Web, List, Folder or Item) 
        private bool CrawlSecurableObject(out String details)
        {
            bool result = false;
            details = String.Empty;

            // First step is to revert or compare security of this securable object
            try
            {
                if (action == SnapshotObjectAction.Revert)
                {
                    string value = String.Empty;
                    result = RevertSecurableObject(out value);
                    details = details + value;
                }
                else if (action == SnapshotObjectAction.Compare)
                {
                    string value = String.Empty;
                    result = CompareSecurableObject(out value);
                    details = details + value;
                }
            }
            catch (Exception ex)
            {
                // An error in revert or compare gets its own row, and the crawl still goes on to
                // the children; result stays false.
                AddReportRow(dtResults, this, null, "Error", ex.Message);
            }

            // Next step will be to loop through the child lists (and any child lists, folders, items and securable objects)
            if (includeChildren == true)
            {
                XmlNodeList xmlLists, xmlWebs;
                // Lists are crawled before subwebs, so each web's own lists are reported before
                // any nested web.
                if (Type == NodeDataType.Site || Type == NodeDataType.Web)
                {
                    xmlLists = PermissionsSnapshotData.GetListNodes(WebId, SnapshotNode);
                    foreach (XmlNode xmlList in xmlLists)
                    {
                        CrawlChildXmlNode(xmlList);
                    }
                    xmlWebs = PermissionsSnapshotData.GetWebNodes(WebId, SnapshotNode);
                    foreach (XmlNode xmlWeb in xmlWebs)
                    {
                        CrawlChildXmlNode(xmlWeb);
                    }
                }
                if (Type == NodeDataType.List || Type == NodeDataType.DocLib || Type == NodeDataType.Folder)
                {
                    // Folders and items below a list are keyed by the ListId, and below a folder
                    // by the FolderId.
                    Guid parentID = Guid.Empty;
                    NodeDataType parentType = Type;
                    if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
                    {
                        parentID = ListId;
                        parentType = NodeDataType.List;
                    }
                    else
                    {
                        parentID = FolderId;
                    }
                    XmlNodeList xmlFolders = PermissionsSnapshotData.GetFolderNodes(parentID, parentType, SnapshotNode);
                    foreach (XmlNode xmlFolder in xmlFolders)
                    {
                        CrawlChildXmlNode(xmlFolder);
                    }
                    XmlNodeList xmlItems = PermissionsSnapshotData.GetItemNodes(parentID, parentType, SnapshotNode);
                    foreach (XmlNode xmlItem in xmlItems)
                    {
                        CrawlChildXmlNode(xmlItem);
                    }
                }
            }

            // Return the result
            return result;
        }

        // This Method compares each of the policies in a given zone against the snapshot
        private bool CompareWebAppPolicies(out String details)
        {
            bool result = false;
            bool change = false;

            details = String.Empty;
            String value = String.Empty;

            // Compare the Policies of each zone in the target against the snapshot
            change = CompareWebAppPoliciesForZone(spWebApp.Policies, "All", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            change = CompareWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Custom), "Custom", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            change = CompareWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Default), "Default", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            change = CompareWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Extranet), "Extranet", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            change = CompareWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Internet), "Internet", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            change = CompareWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Intranet), "Intranet", out value);
            details = details + value;
            if (change)
            {
                result = true;
            }

            // Return the results
            return result;
        }

        // This Method compares each of the policies in a given zone against the snapshot
        private bool CompareWebAppPoliciesForZone(SPPolicyCollection policies, string zone, out String details)
        {
            details = String.Empty;

            bool result = false;

            // Get the XML Policies for this zone from the snapshot
            XmlNodeList xmlZonePolicies = GetPolicies(zone);

            // Get the XML Policies for this zone of the target
            string xmlZonePoliciesString = PermissionsSnapshotData.GenerateWebAppPoliciesForZoneXML(policies, zone);
            // The generator returns bare Policy elements, so they are wrapped in one root element
            // for LoadXml to accept.
            xmlZonePoliciesString = "<Policies>" + xmlZonePoliciesString + "</Policies>";

            // Load the XML Policies into XML documents so they can be parsed
            XmlDocument xmlZonePoliciesDocument = new XmlDocument();
            xmlZonePoliciesDocument.LoadXml(xmlZonePoliciesString);

            // Get the Xml Policies for this zone of the target
            XmlNodeList xmlZonePolicies2 = xmlZonePoliciesDocument.GetElementsByTagName("Policy");

            // Loop through all of the users and groups in the snapshot (and compare against those in the target)
            String value = String.Empty;
            bool change = false;
            change = ComparePolicyNodeList(xmlZonePolicies, xmlZonePolicies2, out value);
            details = details + value;
            if (change)
            {
                result = true;
            }

            // Loop through all of the users and groups in the target (and compare against those in the snapshot)
            change = ComparePolicyNodeList(xmlZonePolicies2, xmlZonePolicies, out value);
            details = details + value;
            if (change)
            {
                result = true;
            }

            return result;
        }

        // This Method compares each of the XML nodes in one Collection against the other
        private bool ComparePolicyNodeList(XmlNodeList source, XmlNodeList target, out String details)
        {
            details = String.Empty;

            bool result = false;

            // Loop through each of the source nodes
            foreach (XmlNode s in source)
            {
                // Attempt to find a matching node
                XmlNode s2 = null;
                foreach (XmlNode t in target)
                {
                    // If a match was found, then stop looking
                    if (t.GetAttributeStringValue("UserName") == s.GetAttributeStringValue("UserName"))
                    {
                        s2 = t;
                        break;
                    }
                }

                // If no match was found, then indicate not found result
                if (s2 == null)
                {
                    result = true;
                    break;
                }

                // Loop through the policy bindings in the snapshot
                XmlNodeList ss1 = GetPolicyBindings(s);
                XmlNodeList ss2 = GetPolicyBindings(s2);
                foreach (XmlNode ss in ss1)
                {
                    // Search for a policy binding in the compared list that has a matching ID
                    XmlNode tt = null;
                    foreach (XmlNode tt1 in ss2)
                    {
                        // If a match was found, then stop looking
                        if (tt1.GetAttributeStringValue("Id") == ss.GetAttributeStringValue("Id"))
                        {
                            tt = tt1;
                            break;
                        }
                    }

                    // If no match was found, then indicate not found result
                    if (tt == null)
                    {
                        result = true;
                        break;
                    }
                }
                if (result)
                {
                    break;
                }
            }

            return result;
        }

        // This Method reverts the policies for a Web Application to those of the snapshot
        private bool RevertWebAppPolicies(out String details)
        {
            details = String.Empty;
            string result = String.Empty;
            // The return value of each zone revert is ignored, so this always succeeds unless
            // something throws.
            RevertWebAppPoliciesForZone(spWebApp.Policies, "All", out result);
            details = details + result;
            RevertWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Custom), "Custom", out result);
            details = details + result;
            RevertWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Default), "Default", out result);
            details = details + result;
            RevertWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Extranet), "Extranet", out result);
            details = details + result;
            RevertWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Internet), "Internet", out result);
            details = details + result;
            RevertWebAppPoliciesForZone(spWebApp.ZonePolicies(SPUrlZone.Intranet), "Intranet", out result);
            details = details + result;
            return true;
        }

        // This Method reverts the policies for a certain zone in a Web Application to those of the snapshot
        private bool RevertWebAppPoliciesForZone(SPPolicyCollection policies, string zone, out String details)
        {
            details = String.Empty;

            // Get a list of the members already in the policy
            List<string> currentUsernames = new List<string>();
            // Usernames are copied before changes, so the removal pass below is not affected by
            // policies added in between.
            foreach (SPPolicy policy in policies)
            {
                currentUsernames.Add(policy.UserName);
            }

            // Get the XML Policies for this zone from the snapshot
            XmlNodeList xmlZonePolicies = GetPolicies(zone);

            List<string> xmlUsernames = new List<string>();

            // Get all of the members and their policy bindings from the snapshot
            foreach (XmlNode xmlZonePolicy in xmlZonePolicies)
            {
                // Get the details of the user
                string xmlUsername = xmlZonePolicy.GetAttributeStringValue("UserName");
                xmlUsernames.Add(xmlUsername);
                // If this user is not in permissions, then add him or her
                if (!currentUsernames.Contains(xmlUsername))
                {
                    // Add the member to the zone/policy
                    SPPolicy policy = policies.Add(xmlUsername, xmlZonePolicy.GetAttributeStringValue("DisplayName"));

                    // Get the policy bindings for this member
                    XmlNodeList xmlZonePolicyBindings = GetPolicyBindings(xmlZonePolicy);

                    // Go through each binding and add it to the member 
                    SPPolicyRole binding;
                    foreach (XmlNode xmlZonePolicyBinding in xmlZonePolicyBindings)
                    {
                        // Policy roles are looked up by GUID in the web application; GetById for
                        // an unknown GUID is not guarded here.
                        binding = spWebApp.PolicyRoles.GetById(xmlZonePolicyBinding.GetAttributeGuidValue("Id"));
                        policy.PolicyRoleBindings.Add(binding);
                        details = details + "; Added " + xmlUsername + " to Policy Level " + binding.Name + " in zone " + zone;
                    }
                }
                else
                {
                    // The member exists, so bring the policy bindings in line with the snapshot
                    SPPolicy policy = policies[xmlUsername];
                    XmlNodeList xmlZonePolicyBindings = GetPolicyBindings(xmlZonePolicy);
                    List<Guid> xmlBindingIds = new List<Guid>();
                    foreach (XmlNode xmlZonePolicyBinding in xmlZonePolicyBindings)
                    {
                        Guid bindingId = xmlZonePolicyBinding.GetAttributeGuidValue("Id");
                        xmlBindingIds.Add(bindingId);
                        bool bound = false;
                        foreach (SPPolicyRole role in policy.PolicyRoleBindings)
                        {
                            if (role.Id == bindingId)
                            {
                                bound = true;
                                break;
                            }
                        }
                        if (!bound)
                        {
                            SPPolicyRole binding = spWebApp.PolicyRoles.GetById(bindingId);
                            policy.PolicyRoleBindings.Add(binding);
                            details = details + "; Added " + xmlUsername + " to Policy Level " + binding.Name + " in zone " + zone;
                        }
                    }
                    List<SPPolicyRole> extraRoles = new List<SPPolicyRole>();
                    foreach (SPPolicyRole role in policy.PolicyRoleBindings)
                    {
                        if (!xmlBindingIds.Contains(role.Id))
                        {
                            extraRoles.Add(role);
                        }
                    }
                    foreach (SPPolicyRole role in extraRoles)
                    {
                        policy.PolicyRoleBindings.Remove(role);
                        details = details + "; Removed " + xmlUsername + " from Policy Level " + role.Name + " in zone " + zone;
                    }
                }

                // Save the changes to the web application
                spWebApp.Update();
            }
            foreach (String currentUsername in currentUsernames)
            {
                if (!xmlUsernames.Contains(currentUsername))
                {
                    // Only users absent from the snapshot are removed; Update then runs once per
                    // current user.
                    policies.Remove(currentUsername);
                    details = details + "; Removed " + currentUsername + " from policies in zone " + zone;
                }
                spWebApp.Update();
            }
            return true;
        }

        // This method crawls the Policies for a Web Application
        private bool CrawlWebAppPolicies(out String details)
        {
            bool result = false;

            details = String.Empty;
            String value = String.Empty;

            if (action == SnapshotObjectAction.Revert)
            {
                result = RevertWebAppPolicies(out value);
            }
            else if (action == SnapshotObjectAction.Compare)
            {
                result = CompareWebAppPolicies(out value);
            }
            details = details + value;

            return result;
        }

        // This Method returns a Xml Node List of Site Collection Administrators for a given site collection in the snapshot
        private XmlNodeList GetSiteCollectionAdministrators()
        {
            XmlNodeList nodeList = null;

            // Get the site collection administrators of the collection
            nodeList = SnapshotNode.OwnerDocument.SelectNodes("//SiteCollection[@SiteCollectionId='" + SiteCollectionId.ToString() + "']/SiteCollectionAdministrators/User");

            // Return the results
            return nodeList;
        }

        // This Method compares each of the XML nodes in one Collection against the other
        private bool CompareSiteCollectionAdministratorNodeList(XmlNodeList source, XmlNodeList target, out String details)
        {
            details = String.Empty;

            bool result = false;

            // Loop through each of the source nodes
            foreach (XmlNode s in source)
            {
                // Attempt to find a matching node
                XmlNode s2 = null;
                foreach (XmlNode t in target)
                {
                    // If a match was found, then stop looking
                    if (t.GetAttributeStringValue("LoginName") == s.GetAttributeStringValue("LoginName"))
                    {
                        s2 = t;
                        break;
                    }
                }

                // If no match was found, then indicate not found result
                if (s2 == null)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        // This Method compares a site collection administrators to that in the snapshot
        private bool CompareSiteCollectionAdministrators(out String details)
        {
            bool result = false;

            details = String.Empty;

            // Get the XML Site Collection Administrators for this web from the snapshot
            XmlNodeList xmlSiteCollectionAdmins = GetSiteCollectionAdministrators();

            // Get the XML Site Collection Administrators for the target
            String xmlSiteCollectionAdminsString = PermissionsSnapshotData.GenerateSiteCollectionAdministratorsXML(spSite.RootWeb);

            // Load the XML Site Collection Administrators into XML documents so they can be parsed
            XmlDocument xmlSiteCollectionAdminsDocument = new XmlDocument();
            xmlSiteCollectionAdminsDocument.LoadXml(xmlSiteCollectionAdminsString);

            // Get the Xml Site Collection Administrators for the target
            XmlNodeList xmlSiteCollectionAdmins2 = xmlSiteCollectionAdminsDocument.SelectNodes("/SiteCollectionAdministrators/User");

            // Loop through all of the users and groups in the snapshot (and compare against those in the target)
            String value = String.Empty;
            bool change = false;
            change = CompareSiteCollectionAdministratorNodeList(xmlSiteCollectionAdmins, xmlSiteCollectionAdmins2, out value);
            details = details + value;
            if (change)
            {
                result = true;
            }
            // Loop through all of the users and groups in the target (and compare against those in the snapshot)
            change = CompareSiteCollectionAdministratorNodeList(xmlSiteCollectionAdmins2, xmlSiteCollectionAdmins, out value);
            details = details + value;
            if (change)
            {
                result = true;
            }

            // Return the results
            return result;
        }

        // This Method reverts the site collection administrators of a site to those in the snapshot
        private bool RevertSiteCollectionAdministrators(out String details)
        {
            details = String.Empty;

            // Get the XML Site Collection Administrators from the snapshot
            XmlNodeList xmlAdmins = GetSiteCollectionAdministrators();

            // Go through each administrator in the snapshot
            spWeb.AllowUnsafeUpdates = true;
            List<int> snapshotAdminIDs = new List<int>();
            foreach (XmlNode xmlAdmin in xmlAdmins)
            {
                SPUser admin;
                // Add this site collection administrator if it is not already one
                try
                {
                    // The indexer throws for a login that is not an administrator, and the catch
                    // is the path that adds them.
                    admin = spWeb.SiteAdministrators[xmlAdmin.GetAttributeStringValue("LoginName")];
                }
                catch (Exception ex)
                {
                    // EnsureUser creates the user in the site if needed before the admin flag is
                    // set.
                    admin = spWeb.EnsureUser(xmlAdmin.GetAttributeStringValue("LoginName"));
                    admin.IsSiteAdmin = true;
                    admin.Update();
                    details = details + "; Added " + admin.LoginName + " to site collection administrators";
                }
                snapshotAdminIDs.Add(admin.ID);
            }

            // Create a list of current adminstrator IDs
            bool found = false;
            List<int> siteAdminIDs = new List<int>();
            // IDs are taken after the additions above, so users just added are checked against the
            // snapshot too.
            foreach (SPUser siteAdmin in spWeb.SiteAdministrators)
            {
                siteAdminIDs.Add(siteAdmin.ID);
            }

            SPUser user;

            // Go through each site administrator
            foreach (int adminID in siteAdminIDs)
            {
                // Check if administrator is in both lists
                found = snapshotAdminIDs.Contains(adminID);
                foreach (XmlNode xmlAdmin in xmlAdmins)
                {
                    // Match was found if IDs are identical
                    if (xmlAdmin.GetAttributeIntValue("ID") == adminID)
                    {
                        found = true;
                    }
                }

                // If match wasn't found, then remove the administrator
                if (!found)
                {
                    // Remove administrator as site admnistrator
                    user = spWeb.AllUsers.GetByID(adminID);
                    user.IsSiteAdmin = false;
                    user.Update();

                    details = details + "; Removed " + user.LoginName + " from site collection administrators";

                }

            }

            // Return the result
            return true;
        }

        // This method crawls the Site Collection Administrators for a Site Collection
        private bool CrawlSiteCollectionAdministrators(out String details)
        {
            bool result = false;

            details = String.Empty;
            String value = String.Empty;

            if (action == SnapshotObjectAction.Revert)
            {
                result = RevertSiteCollectionAdministrators(out value);
            }
            else if (action == SnapshotObjectAction.Compare)
            {
                result = CompareSiteCollectionAdministrators(out value);
            }
            details = details + value;

            return result;
        }

        // This method crawls a Child XML Node under a "Real" SharePoint object. This method is called recursively for each object including the Child XML Nodes
        private bool CrawlChildXmlNode(XmlNode node)
        {
            bool result = false;

            SnapshotObject so = null;
            try
            {
                so = new SnapshotObject(node, this);
            }
            catch (Exception ex)
            {
                // A child that cannot be opened gets an error row built from its XML attributes,
                // and its own children are not visited.
                AddReportRow(dtResults, null, node, "Error", ex.Message);
            }
            if (so != null)
            {
                result = so.Crawl();
                // Each child is closed right after its crawl, so only the open objects along the
                // current path stay alive.
                so.CloseTarget();
            }

            return result;
        }

        // This method crawls the snapshot and takes the appropriate action
        public bool Crawl()
        {
            bool result = false;

            String value = String.Empty;

            // First crawl web apps if starting at Farm node
            if (Type == NodeDataType.Farm && includeChildren)
            {
                // The farm crawl writes its own row too; result stays false, so in revert mode
                // that row says "Error".
                XmlNodeList xmlWebApps = PermissionsSnapshotData.GetWebAppNodes(SnapshotNode);
                foreach (XmlNode xmlWebApp in xmlWebApps)
                {
                    CrawlChildXmlNode(xmlWebApp);
                }
            }

            // Next step is to look for web application policies
            if (Type == NodeDataType.WebApplication)
            {
                // Revert or compare web application policies
                result = CrawlWebAppPolicies(out value);

                // Crawl managed path node if asked (there will always be a root path node)
                if (includeChildren)
                {
                    XmlNodeList xmlManagedPaths = PermissionsSnapshotData.GetManagedPathNodes(WebApplicationId, SnapshotNode);
                    foreach (XmlNode xmlManagedPath in xmlManagedPaths)
                    {
                        CrawlChildXmlNode(xmlManagedPath);
                    }
                }
            }

            // Next step is to crawl site collections for the path node
            if (Type == NodeDataType.Prefix)
            {
                // Don't care about this per se, but if in revert we will want to process child site collections (we don't care in compare
                if (action == SnapshotObjectAction.Revert)
                {
                    // A managed path has nothing to revert, so true lets the row read "No Change"
                    // instead of "Error".
                    result = true;
                }
                else
                {
                    result = false;
                }
                // Crawl site collection node if asked
                if (includeChildren)
                {
                    XmlNodeList xmlSiteCollections = PermissionsSnapshotData.GetSiteCollectionNodes(WebApplicationId, SnapshotNode.GetAttributeStringValue("Path"), SnapshotNode);
                    foreach (XmlNode xmlSiteCollection in xmlSiteCollections)
                    {
                        CrawlChildXmlNode(xmlSiteCollection);
                    }
                }
            }


            // Next step is to deal with Site Collection Administrators
            if (Type == NodeDataType.Site)
            {
                // Revert or compare site collection administrators
                result = CrawlSiteCollectionAdministrators(out value);

                // Crawl sub webs next (webs, lists, items, etc..)
                XmlNode xmlWeb = SnapshotNode.SelectSingleNode("./Web");
                // The site collection's single root Web element is crawled as a child, and it
                // carries the lists and subwebs.
                CrawlChildXmlNode(xmlWeb);
            }

            // Finally crawl securable object (web, list/doclib, folder and item)
            if (Type == NodeDataType.Web || Type == NodeDataType.List || Type == NodeDataType.DocLib || Type == NodeDataType.Folder || Type == NodeDataType.Item)
            {
                result = CrawlSecurableObject(out value);
            }

            // Write the results
            String status = String.Empty;
            // In compare mode, result means a difference was found; in revert mode it means
            // success.
            if (action == SnapshotObjectAction.Compare)
            {
                status = (result ? "Yes" : "No");
            }
            else
            {
                if (!result)
                {
                    status = "Error";
                }
                else
                {
                    // In revert mode, empty details mean that nothing was changed.
                    if (String.IsNullOrEmpty(value))
                    {
                        status = "No Change";
                        value = "Permissions are same as in the snapshot";
                    }
                    else
                    {
                        status = "Reverted";
                    }
                }
            }
            AddReportRow(dtResults, this, null, status, value);

            return result;
        }

        // This Method adds a row to the Report DataTable
        public static void AddReportRow(DataTable dt, SnapshotObject o, XmlNode xmlo, String status, String detailedinfo)
        {
            string type = String.Empty;
            string name = String.Empty;
            string url = String.Empty;
            string details = String.Empty;

            // Add detailed information if it exists
            if (!String.IsNullOrEmpty(detailedinfo))
            {
                details = detailedinfo;
            }

            if (o != null)
            {
                type = o.GetReportType();
                name = o.GetReportName();
                url = o.GetReportUrl();
            }
            else if (xmlo != null)
            {
                type = xmlo.Name;
                name = xmlo.GetAttributeStringValue("Title");
                if (String.IsNullOrEmpty(name))
                {
                    name = xmlo.GetAttributeStringValue("DisplayName");
                }
                url = xmlo.GetAttributeStringValue("Url");
            }

            // The column order is status, type, name, url, details, and the results table must be
            // built with the same order.
            dt.Rows.Add(new object[] { status, type, name, url, details });
        }

        // This Method returns the object type to display in the report
        private string GetReportType()
        {
            if (Type == NodeDataType.Farm)
            {
                return "Farm";
            }
            else if (Type == NodeDataType.WebApplication)
            {
                return "Web Application";
            }
            else if (Type == NodeDataType.Prefix)
            {
                return "Managed Path";
            }
            else if (Type == NodeDataType.Site)
            {
                return "Site Collection";
            }
            else if (Type == NodeDataType.Web)
            {
                return "Web";
            }
            else if (Type == NodeDataType.List)
            {
                return "List";
            }
            else if (Type == NodeDataType.DocLib)
            {
                return "Document Library";
            }
            else if (Type == NodeDataType.Folder)
            {
                return "Folder";
            }
            else if (Type == NodeDataType.Item)
            {
                return "Item";
            }
            else
            {
                return String.Empty;
            }
        }

        // This Method returns the object name to display in the report
        private string GetReportName()
        {
            if (Type == NodeDataType.Farm)
            {
                return "Farm";
            }
            else if (Type == NodeDataType.WebApplication)
            {
                // Attributes["..."].Value throws if the snapshot node lacks the attribute, unlike
                // the extension getters used elsewhere.
                return SnapshotNode.Attributes["DisplayName"].Value;
            }
            else if (Type == NodeDataType.Prefix)
            {
                return SnapshotNode.Attributes["Path"].Value;
            }
            else if (Type == NodeDataType.Site)
            {
                return "SiteCollection: " + SnapshotNode.Attributes["Url"].Value;
            }
            else if (Type == NodeDataType.Web)
            {
                return SnapshotNode.Attributes["Title"].Value;
            }
            else if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
            {
                return SnapshotNode.Attributes["Title"].Value;
            }
            else if (Type == NodeDataType.Folder)
            {
                return SnapshotNode.Attributes["DisplayName"].Value;
            }
            else if (Type == NodeDataType.Item)
            {
                return SnapshotNode.Attributes["DisplayName"].Value;
            }
            else
            {
                return String.Empty;
            }
        }

        // This Method returns the object url to display in the report
        private string GetReportUrl()
        {
            if (Type == NodeDataType.Farm)
            {
                return String.Empty;
            }
            else if (Type == NodeDataType.WebApplication)
            {
                return String.Empty;
            }
            else if (Type == NodeDataType.Prefix)
            {
                return String.Empty;
            }
            else if (Type == NodeDataType.Site)
            {
                return SnapshotNode.Attributes["Url"].Value;
            }
            else if (Type == NodeDataType.Web)
            {
                return SnapshotNode.Attributes["Url"].Value;
            }
            else if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
            {
                return SnapshotNode.Attributes["Url"].Value;
            }
            else if (Type == NodeDataType.Folder)
            {
                return SnapshotNode.Attributes["Url"].Value;
            }
            else if (Type == NodeDataType.Item)
            {
                return SnapshotNode.Attributes["Url"].Value;
            }
            else
            {
                return String.Empty;
            }
        }

    }
}
