/*
 * Fills three DevExpress callback panels with source-versus-target details for one user, group or
 * role assignment, picked by the client through the callback parameter. Each handler parses that
 * parameter as a Guid and looks the item up in the session's PermCompare data. It then sets the
 * per-field comparison images, and fills label and hyperlink controls only for the sides the item
 * has. The three handlers share nothing but the session object, so they can run in any order. Any
 * exception is swallowed, so a failed callback returns without error and no later controls are
 * set.
 */
using System;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SecurityCompare : FeatureBasePage
    {
        /// <summary>
        /// Handles a callback from the user-details panel, using e.Parameter as the user's Guid.
        /// The Guid(string) constructor throws ArgumentNullException on null and FormatException on
        /// a malformed string; both are caught by the empty catch below, so the panel simply gets
        /// no new values.
        /// </summary>
        protected void DxCallbackPanelUserDetails_Callback(object source, CallbackEventArgsBase e)
        {
            // The try covers parsing, the lookup and every control update. An exception partway
            // through leaves the controls set before it in place and the rest untouched.
            try
            {
                Guid id = new Guid(e.Parameter);
                // Lookup is by Guid in the session-held comparison data. The null check below
                // shows that an unknown id can come back as null rather than throwing.
                UserCompareData user = 
                    this.SessionDataObject.PermCompare.GetUser(id);

                // When the id matches no user, the callback ends without writing any control.
                if (user != null)
                {
                    // The seven image indicators are set before, and apart from, the HasSource and
                    // HasTarget checks. They show even when only one side of the comparison
                    // exists.
                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserLoginName",
                        user.ImageUrlLoginName);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserName",
                        user.ImageUrlName);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserEmail",
                        user.ImageUrlEmail);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserIsDomainGroup",
                        user.ImageUrlIsDomainGroup);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserIsSiteAdmin",
                        user.ImageUrlIsSiteAdmin);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserIsSiteAuditor",
                        user.ImageUrlIsSiteAuditor);

                    this.DxCallbackPanelUserDetails.SetImageValue(
                        "DxImageUserNotes",
                        user.ImageUrlNotes);

                    // HasSource guards every read of SourceUser. When it is false the source
                    // labels get no values in this callback.
                    if (user.HasSource)
                    {
                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceLoginName",
                            user.SourceUser.LoginName);

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceName",
                            user.SourceUser.Name);

                        this.DxCallbackPanelUserDetails.SetHyperLinkValue(
                            "DxLinkUserSourceEmail",
                            user.SourceUser.Email,
                            string.Format("mailto:{0}", user.SourceUser.Email));

                        // Bool.ToString gives "True" or "False", so the three flag labels show
                        // those words rather than a localized or custom text.
                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceIsDomainGroup",
                            user.SourceUser.IsDomainGroup.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceIsSiteAdmin",
                            user.SourceUser.IsSiteAdmin.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceIsSiteAuditor",
                            user.SourceUser.IsSiteAuditor.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserSourceNotes",
                            user.SourceUser.Notes);
                    }

                    // Mirrors the source block with Target control IDs. Both blocks run when a
                    // user exists on both sides, so the two columns can be read next to each
                    // other.
                    if (user.HasTarget)
                    {
                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetLoginName",
                            user.TargetUser.LoginName);

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetName",
                            user.TargetUser.Name);

                        this.DxCallbackPanelUserDetails.SetHyperLinkValue(
                            "DxLinkUserTargetEmail",
                            user.TargetUser.Email,
                            string.Format("mailto:{0}", user.TargetUser.Email));

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetIsDomainGroup",
                            user.TargetUser.IsDomainGroup.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetIsSiteAdmin",
                            user.TargetUser.IsSiteAdmin.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetIsSiteAuditor",
                            user.TargetUser.IsSiteAuditor.ToString());

                        this.DxCallbackPanelUserDetails.SetLabelValue(
                            "DxTextUserTargetNotes",
                            user.TargetUser.Notes);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the group-details panel in the same way as the user handler: parse the Guid,
        /// look the group up, set the images, then fill each side that exists. A bad parameter or a
        /// failed lookup is swallowed by the empty catch.
        /// </summary>
        protected void DxCallbackPanelGroupDetails_Callback(object source, CallbackEventArgsBase e)
        {
            try
            {
                // Throws on a null or malformed parameter; control passes straight to the empty
                // catch, and no group control is changed.
                Guid id = new Guid(e.Parameter);
                GroupCompareData group = 
                    this.SessionDataObject.PermCompare.GetGroup(id);

                // A null group means the id was not found; the panel is left as the lookup found
                // it.
                if (group != null)
                {
                    // The six comparison images cover the name, the owner fields and the
                    // description. They are set whether or not each side is present.
                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupName",
                        group.ImageUrlName);

                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupOwnerName",
                        group.ImageUrlOwnerName);

                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupOwnerLoginName",
                        group.ImageUrlOwnerLoginName);

                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupOwnerEmail",
                        group.ImageUrlOwnerEmail);

                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupOwnerType",
                        group.ImageUrlOwnerType);

                    this.DxCallbackPanelGroupDetails.SetImageValue(
                        "DxImageGroupDescription",
                        group.ImageUrlDescription);

                    // Only this guard protects the SourceGroup reads below. Without it, a group
                    // that exists only on the target side would throw, and the empty catch would
                    // swallow the exception.
                    if (group.HasSource)
                    {
                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupSourceName",
                            group.SourceGroup.Name);

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupSourceOwnerName",
                            group.SourceGroup.OwnerName);

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupSourceOwnerLoginName",
                            group.SourceGroup.OwnerLoginName);

                        // The owner's email is used both as the visible text and, behind
                        // "mailto:", as the link target, the same as for user emails.
                        this.DxCallbackPanelGroupDetails.SetHyperLinkValue(
                            "DxLinkGroupSourceOwnerEmail",
                            group.SourceGroup.OwnerEmail,
                            string.Format("mailto:{0}", group.SourceGroup.OwnerEmail));

                        // OwnerType is turned into text with ToString before it reaches the label
                        // setter.
                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupSourceOwnerType",
                            group.SourceGroup.OwnerType.ToString());

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupSourceDescription",
                            group.SourceGroup.Description);
                    }

                    // Fills the target column with the same fields as the source column. Target
                    // controls are written only when HasTarget is true.
                    if (group.HasTarget)
                    {
                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupTargetName",
                            group.TargetGroup.Name);

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupTargetOwnerName",
                            group.TargetGroup.OwnerName);

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupTargetOwnerLoginName",
                            group.TargetGroup.OwnerLoginName);

                        this.DxCallbackPanelGroupDetails.SetHyperLinkValue(
                            "DxLinkGroupTargetOwnerEmail",
                            group.TargetGroup.OwnerEmail,
                            string.Format("mailto:{0}", group.TargetGroup.OwnerEmail));

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupTargetOwnerType",
                            group.TargetGroup.OwnerType.ToString());

                        this.DxCallbackPanelGroupDetails.SetLabelValue(
                            "DxTextGroupTargetDescription",
                            group.TargetGroup.Description);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the role-assignment-details panel in the same way as the other two handlers. The
        /// parameter is the Guid of a role assignment in the session comparison data.
        /// </summary>
        protected void DxCallbackPanelRoleAssignmentDetails_Callback(object source, CallbackEventArgsBase e)
        {
            try
            {
                // A parameter that is not a valid Guid string throws here, and nothing on the
                // panel is set.
                Guid id = new Guid(e.Parameter);
                RoleAssignmentCompareData roleAssignment = 
                    this.SessionDataObject.PermCompare.GetRoleAssignment(id);

                // A null result stops the callback before any image or label is written.
                if (roleAssignment != null)
                {
                    // Five comparison images are set for the member's name, login name, email and
                    // type, and for the permissions. They do not depend on which sides exist.
                    this.DxCallbackPanelRoleAssignmentDetails.SetImageValue(
                        "DxImageRoleAssignmentMemberName",
                        roleAssignment.ImageUrlMemberName);

                    this.DxCallbackPanelRoleAssignmentDetails.SetImageValue(
                        "DxImageRoleAssignmentMemberLoginName",
                        roleAssignment.ImageUrlMemberLoginName);

                    this.DxCallbackPanelRoleAssignmentDetails.SetImageValue(
                        "DxImageRoleAssignmentMemberEmail",
                        roleAssignment.ImageUrlMemberEmail);

                    this.DxCallbackPanelRoleAssignmentDetails.SetImageValue(
                        "DxImageRoleAssignmentMemberType",
                        roleAssignment.ImageUrlMemberType);

                    this.DxCallbackPanelRoleAssignmentDetails.SetImageValue(
                        "DxImageRoleAssignmentPermissions",
                        roleAssignment.ImageUrlPermissions);

                    // HasSource guards every access to SourceRoleAssignment. When it is false, the
                    // source member and permission labels are not written.
                    if (roleAssignment.HasSource)
                    {
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentSourceMemberName",
                            roleAssignment.SourceRoleAssignment.MemberName);

                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentSourceMemberLoginName",
                            roleAssignment.SourceRoleAssignment.MemberLoginName);

                        this.DxCallbackPanelRoleAssignmentDetails.SetHyperLinkValue(
                            "DxLinkRoleAssignmentSourceMemberEmail",
                            roleAssignment.SourceRoleAssignment.MemberEmail,
                            string.Format("mailto:{0}", roleAssignment.SourceRoleAssignment.MemberEmail));

                        // MemberType is turned into text with ToString before it is shown.
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentSourceMemberType",
                            roleAssignment.SourceRoleAssignment.MemberType.ToString());

                        // Permissions goes to the label as it is, without a ToString call, unlike
                        // MemberType above it.
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentSourcePermissions",
                            roleAssignment.SourceRoleAssignment.Permissions);
                    }

                    // Target side of the role assignment, written only when HasTarget is true.
                    // When both sides exist, both columns are filled in the same callback.
                    if (roleAssignment.HasTarget)
                    {
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentTargetMemberName",
                            roleAssignment.TargetRoleAssignment.MemberName);

                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentTargetMemberLoginName",
                            roleAssignment.TargetRoleAssignment.MemberLoginName);

                        this.DxCallbackPanelRoleAssignmentDetails.SetHyperLinkValue(
                            "DxLinkRoleAssignmentTargetMemberEmail",
                            roleAssignment.TargetRoleAssignment.MemberEmail,
                            string.Format("mailto:{0}", roleAssignment.TargetRoleAssignment.MemberEmail));

                        // Same ToString conversion as on the source side, so the two columns show
                        // member types in the same form.
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentTargetMemberType",
                            roleAssignment.TargetRoleAssignment.MemberType.ToString());

                        // This is the last control the handler writes. An exception in any earlier
                        // call skips it, along with everything else after the failing call.
                        this.DxCallbackPanelRoleAssignmentDetails.SetLabelValue(
                            "DxTextRoleAssignmentTargetPermissions",
                            roleAssignment.TargetRoleAssignment.Permissions);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
