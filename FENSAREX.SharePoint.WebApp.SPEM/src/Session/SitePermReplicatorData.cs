/*
 * Copies the permission assignments of one source web onto a set of target webs. AnalyzeSourceSite
 * captures the source web's role assignments as a PermSet. CreateDataTable builds one grid row for
 * each target web that can be opened. Process then walks those rows: it breaks each target's
 * inheritance without copying parent permissions, adds matching assignments for the principals and
 * roles that exist on the target, and writes a status and message into the row. These methods must
 * run in that order, because Process reads both CurrentPermissionSet and CurrentDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public class SitePermReplicatorData : BaseSessionData
    {
        #region Public Properties

        /// <summary>
        /// SourceSite must be set before AnalyzeSourceSite; IsSourceInTargets returns false while
        /// it is null.
        /// </summary>
        public NodeData SourceSite { get; set; }
        /// <summary>
        /// The webs chosen to receive the permissions; CreateDataTable turns them into grid rows.
        /// </summary>
        public List<NodeData> TargetSites { get; set; }

        public string SecurityDocumentString { get; set; }

        /// <summary>
        /// Null until AnalyzeSourceSite finds the source web. If Process runs while it is null,
        /// each row's copy fails inside the try and the row is marked as an error.
        /// </summary>
        public PermSet CurrentPermissionSet { get; set; }

        #endregion Public Properties

        #region Constructors

#pragma warning disable 628

        protected internal SitePermReplicatorData() : base()
        {
            // Starts empty so that CreateDataTable and IsSourceInTargets can iterate without a
            // null check.
            this.TargetSites = new List<NodeData>(0);
        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        public void AnalyzeSourceSite(ApplicationManager appManager)
        {
            // Reads SourceSite without a null check, so it must be assigned first. If the web is
            // not found, CurrentPermissionSet keeps its earlier value.
            SPWeb oSourceWeb = appManager.GetCacheWeb(this.SourceSite.SiteGuid, this.SourceSite.WebGuid);

            if (oSourceWeb != null)
            {
                this.CurrentPermissionSet = new PermSet(oSourceWeb.RoleAssignments);
                // The source's site and web ids are stored alongside its assignments.
                this.CurrentPermissionSet.SiteGuid = oSourceWeb.Site.ID;
                this.CurrentPermissionSet.WebGuid = oSourceWeb.ID;
            }
        }

        /// <summary>
        /// Run process
        /// </summary>
        public void Process(ApplicationManager oAppManager, XmlElement xmlRootNode)
        {
            // Rows come from CreateDataTable. Each row's SiteGuid and WebGuid locate the target
            // again, and targets that no longer resolve are passed over without a status.
            foreach (DataRow dr in this.CurrentDataTable.Rows)
            {
                Guid siteGuid = dr.GetGuidValue("SiteGuid");
                Guid webGuid = dr.GetGuidValue("WebGuid");
                SPWeb oSPWebTarget = oAppManager.GetCacheWeb(siteGuid, webGuid);

                if (oSPWebTarget != null)
                {
                    // Unsafe updates are allowed and the form digest is validated before the
                    // security of the target changes.
                    oSPWebTarget.AllowUnsafeUpdates = true;
                    oSPWebTarget.ValidateFormDigest();

                    // BreakRoleInheritance(false) gives the target unique permissions without
                    // copying the parent's assignments. A failure is swallowed, and the copy below
                    // is still attempted.
                    if (oSPWebTarget.HasUniqueRoleAssignments == false)
                    {
                        try
                        {
                            oSPWebTarget.BreakRoleInheritance(false);
                            dr["IconUrl"] = oAppManager.GetIconUniqueUrl(oSPWebTarget);
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            // A target that already has unique permissions is first reset to
                            // inherit and then broken again, which clears its existing assignments
                            // before the copy.
                            oSPWebTarget.ResetRoleInheritance();
                            oSPWebTarget.BreakRoleInheritance(false);
                            dr["IconUrl"] = oAppManager.GetIconUniqueUrl(oSPWebTarget);
                        }
                        catch { }
                    }

                    #region Copy Permissions

                    // Records whether the acting user received an assignment through the copy, so
                    // that the removal step at the end leaves that user in place.
                    bool bCurrentUserCopied = false;
                    try
                    {
                        List<PermAssignment> oListPermAssignments = this.CurrentPermissionSet.AssignmentsActive;

                        foreach (PermAssignment oPermAssign in oListPermAssignments)
                        {
                            SPPrincipal principal = null;

                            // SharePoint groups are looked up as site groups and every other
                            // member type as a web user, both by login. A principal not found on
                            // the target is skipped.
                            if (oPermAssign.MemberType == PermMemberTypes.SPGroup)
                            {
                                principal = oSPWebTarget.GetSiteGroup(oPermAssign.MemberLogin);
                            }
                            else
                            {
                                principal = oSPWebTarget.GetWebUser(oPermAssign.MemberLogin);
                            }

                            if (principal != null)
                            {
                                SPRoleAssignment roleAssignment = new SPRoleAssignment(principal);

                                foreach (PermRole oPermRole in oPermAssign.Roles)
                                {
                                    // Skip Limited Access, it should be assigned automatically

                                    if (oPermRole.Name.Equals("Limited Access") == false)
                                    {
                                        // Roles are matched by name on the target. A name with no
                                        // matching role definition is dropped for that principal.
                                        SPRoleDefinition roleDef = oSPWebTarget.GetSiteRoleByName(oPermRole.Name);

                                        if (roleDef != null)
                                        {
                                            roleAssignment.RoleDefinitionBindings.Add(roleDef);
                                        }
                                    }
                                }

                                // An assignment is added only with at least one binding, so a
                                // principal whose roles were all Limited Access or unmatched gets
                                // no assignment.
                                if (roleAssignment.RoleDefinitionBindings.Count > 0)
                                {
                                    oSPWebTarget.RoleAssignments.Add(roleAssignment);
                                    // The check is by ID against the target's current user, and
                                    // only for users, not groups.
                                    if (principal is SPUser && oSPWebTarget.CurrentUser != null && principal.ID == oSPWebTarget.CurrentUser.ID)
                                        bCurrentUserCopied = true;
                                }
                            }
                        }

                        // Marked completed even when some principals or roles were skipped,
                        // because skips do not throw.
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted;
                        dr["Message"] = "Site permissions copied.";
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the remaining assignments for this target, and the
                        // assignments already added stay.
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                        dr["Message"] = ex.Message;
                    }

                    #endregion

                    // Make sure we are not an administrator 

                    try
                    {
                        // Removes the current user's own assignment, since breaking inheritance
                        // can leave the acting user on the target, unless it was copied.
                        if (!bCurrentUserCopied)
                            oSPWebTarget.RoleAssignments.Remove(oSPWebTarget.CurrentUser);
                    }
                    catch { }
                }
            }

            // Set to true even if some rows ended in error; this method does not record process
            // times.
            Completed = true;
        }

        public void CreateDataTable(ApplicationManager oAppManager)
        {
            // A new table replaces any earlier one, so each call starts from the current
            // TargetSites.
            CurrentDataTable = new System.Data.DataTable();

            CurrentDataTable.Columns.Add("IconUrl", typeof(string));
            CurrentDataTable.Columns.Add("SiteGuid", typeof(System.Guid));
            CurrentDataTable.Columns.Add("WebGuid", typeof(System.Guid));
            CurrentDataTable.Columns.Add("WebTitle", typeof(string));
            CurrentDataTable.Columns.Add("WebUrl", typeof(string));
            CurrentDataTable.Columns.Add("Status", typeof(string));
            CurrentDataTable.Columns.Add("Message", typeof(string));

            // Targets whose web cannot be opened get no row, so Process never reaches them.
            foreach (NodeData oTargetWeb in this.TargetSites)
            {
                SPWeb web = oAppManager.GetCacheWeb(oTargetWeb.SiteGuid, oTargetWeb.WebGuid);

                if (web != null)
                {
                    DataRow dr = this.CurrentDataTable.NewRow();

                    dr["SiteGuid"] = oTargetWeb.SiteGuid;
                    dr["WebGuid"] = oTargetWeb.WebGuid;
                    dr["WebTitle"] = web.Title;
                    dr["WebUrl"] = web.Url;

                    // The icon shows whether the target currently has unique permissions or
                    // inherits them.
                    if (web.HasUniqueRoleAssignments)
                    {   dr["IconUrl"] = oAppManager.GetIconUniqueUrl(web);     }
                    else
                    {   dr["IconUrl"] = oAppManager.GetIconInheritedUrl(web);  }

                    this.CurrentDataTable.Rows.Add(dr);
                }
            }
        }

        #endregion Public Methods
    
        #region Protected Internal Methods

        /// <summary>
        /// Matches by WebGuid only. With a null SourceSite or an empty TargetSites list it returns
        /// false.
        /// </summary>
        protected internal bool IsSourceInTargets()
        {
            if (SourceSite != null)
            {   
                foreach (NodeData node in TargetSites)
                {
                    if (node.WebGuid == SourceSite.WebGuid) { return true; }
                }
            }

            return false;
        }

        #endregion Protected Internal Methods
    }
}
