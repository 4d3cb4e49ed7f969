/*
 * Compares one source policy role with one target policy role and turns the result into display
 * values for a tree view: colours, icon paths, a tooltip and true/false flags. Assigning
 * SourcePolicyRole or TargetPolicyRole sets HasSource or HasTarget, and every getter that reads
 * members of the roles first checks both flags, falling back to a "no match" result when a side is
 * missing. The per-right Color getters compare the deny and grant flag pair of one permission. The
 * group image getters fold all pairs of one permission group together, and the IsValid getters
 * compare single role fields. IsDifferent, IsPropertiesDifferent and IsPermissionsDifferent
 * combine the IsValid results, and ImageUrl and ImageToolTip pick one icon and one message from
 * them. Nothing is cached: each getter recomputes from the two roles on every read.
 */
using System;
using System.Linq;
using System.Drawing;
using FENSAREX.SharePoint.Core.SPEM.Resources;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// This class represents the data of a policy role that is used to do comparison with 
    /// other members of the same type of data class.
    /// </summary>
    [Serializable()]
    public class PolicyRoleCompareData
    {
        #region Properties
        /// <summary>
        /// Unique identifier used to set object references when using treeview. It is assign when the constructor is called.
        /// </summary>
        public Guid UniqueGuid { get; set; }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsAddItems
        {
            // Derived on each read from the two roles, so the colour follows any later
            // reassignment of SourcePolicyRole or TargetPolicyRole; nothing is stored between
            // reads.
            get
            {
                // Both sides must be present before either role is read. With only one side, or
                // none, the result is the no-match colour and neither role is dereferenced.
                if (HasSource && HasTarget)
                {
                    // A match needs both halves of the pair to agree: the deny flag and the grant
                    // flag are compared separately. A role that grants adding items on one side
                    // and denies it on the other therefore differs on both comparisons.
                    if ((SourcePolicyRole.HasListPermissionsDenyAddItems == TargetPolicyRole.HasListPermissionsDenyAddItems)
                        && (SourcePolicyRole.HasListPermissionsGrantAddItems == TargetPolicyRole.HasListPermissionsGrantAddItems))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Example: source grant true, deny false; target grant false, deny false.
                        // The deny flags agree but the grant flags do not, so this branch returns
                        // the different colour.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // A one-sided entry gets a third colour, neither match nor difference, so the
                    // tree can tell a missing counterpart from a changed right.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsApproveItems
        {
            get
            {
                // The presence check comes first because the comparison below reads members of
                // both roles, and those are only known to be assigned when both flags are true.
                if (HasSource && HasTarget)
                {
                    // The && evaluates the grant pair only when the deny pair already agrees; a
                    // mismatch in either pair is enough to leave this branch.
                    if ((SourcePolicyRole.HasListPermissionsDenyApproveItems == TargetPolicyRole.HasListPermissionsDenyApproveItems)
                        && (SourcePolicyRole.HasListPermissionsGrantApproveItems == TargetPolicyRole.HasListPermissionsGrantApproveItems))
                    {
                        // Reached only when source and target hold the same deny value and the
                        // same grant value, including the case where neither side denies or grants
                        // approval at all.
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsCreateAlerts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: deny true and grant false on both sides gives the match colour.
                    // Agreement is judged on the flags themselves, not on whether the right ends
                    // up held.
                    if ((SourcePolicyRole.HasListPermissionsDenyCreateAlerts == TargetPolicyRole.HasListPermissionsDenyCreateAlerts)
                        && (SourcePolicyRole.HasListPermissionsGrantCreateAlerts == TargetPolicyRole.HasListPermissionsGrantCreateAlerts))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Any one of the two flag comparisons failing lands here; the colour does
                        // not say which flag differed, so the caller cannot distinguish a deny
                        // change from a grant change.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Also returned when HasSource is true but HasTarget is false, and the other
                    // way round; the colour does not say which side is missing.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsDeleteItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Same four-flag test as the other per-right colours, applied to deleting
                    // items. ImageUrlListPermissions repeats this pair inside its larger
                    // condition, so a change to the flags compared here belongs in both places.
                    if ((SourcePolicyRole.HasListPermissionsDenyDeleteItems == TargetPolicyRole.HasListPermissionsDenyDeleteItems)
                        && (SourcePolicyRole.HasListPermissionsGrantDeleteItems == TargetPolicyRole.HasListPermissionsGrantDeleteItems))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Example: source deny true, grant false; target deny false, grant false.
                        // The deny comparison fails first, so the grant comparison is skipped and
                        // the different colour is returned.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsDeleteVersions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: source deny false, grant true; target deny false, grant true. Both
                    // comparisons hold, so the ok colour is returned.
                    if ((SourcePolicyRole.HasListPermissionsDenyDeleteVersions == TargetPolicyRole.HasListPermissionsDenyDeleteVersions)
                        && (SourcePolicyRole.HasListPermissionsGrantDeleteVersions == TargetPolicyRole.HasListPermissionsGrantDeleteVersions))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Returned without touching either role, so this getter can be read on an
                    // instance built with one or both roles null.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsEditItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Two booleans per side give four combinations each. Only identical
                    // combinations count as a match, so of the sixteen source/target pairings
                    // exactly four return the ok colour.
                    if ((SourcePolicyRole.HasListPermissionsDenyEditItems == TargetPolicyRole.HasListPermissionsDenyEditItems)
                        && (SourcePolicyRole.HasListPermissionsGrantEditItems == TargetPolicyRole.HasListPermissionsGrantEditItems))
                    {
                        // Here the deny and grant values for editing items are equal on both
                        // sides, whatever those values are.
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsManageLists
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ManageLists pair, one of the twelve list rights that
                    // ImageUrlListPermissions also combines for the list group node.
                    if ((SourcePolicyRole.HasListPermissionsDenyManageLists == TargetPolicyRole.HasListPermissionsDenyManageLists)
                        && (SourcePolicyRole.HasListPermissionsGrantManageLists == TargetPolicyRole.HasListPermissionsGrantManageLists))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // A difference in either flag of the pair is reported the same way as a
                        // difference in both.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsOpenItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: source deny false, grant false; target deny false, grant true. The
                    // deny flags agree, the grant flags differ, so the result is the different
                    // colour.
                    if ((SourcePolicyRole.HasListPermissionsDenyOpenItems == TargetPolicyRole.HasListPermissionsDenyOpenItems)
                        && (SourcePolicyRole.HasListPermissionsGrantOpenItems == TargetPolicyRole.HasListPermissionsGrantOpenItems))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Reached whenever HasSource or HasTarget is false, which includes a role that
                    // was assigned and later set back to null.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsOverrideCheckOut
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The OverrideCheckOut pair follows the same rule: equal deny flags and equal
                    // grant flags on both sides.
                    if ((SourcePolicyRole.HasListPermissionsDenyOverrideCheckOut == TargetPolicyRole.HasListPermissionsDenyOverrideCheckOut)
                        && (SourcePolicyRole.HasListPermissionsGrantOverrideCheckOut == TargetPolicyRole.HasListPermissionsGrantOverrideCheckOut))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Returned when the two roles disagree on either the deny or the grant
                        // flag for overriding check-out.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsViewApplicationPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ViewApplicationPages pair; the values are read through
                    // SourcePolicyRole and TargetPolicyRole, so the flags must be set consistently
                    // with those properties.
                    if ((SourcePolicyRole.HasListPermissionsDenyViewApplicationPages == TargetPolicyRole.HasListPermissionsDenyViewApplicationPages)
                        && (SourcePolicyRole.HasListPermissionsGrantViewApplicationPages == TargetPolicyRole.HasListPermissionsGrantViewApplicationPages))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // A single differing flag here is also enough to make
                        // ImageUrlListPermissions show the permissions image for the whole list
                        // group.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsViewItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: both sides deny viewing items and neither grants it. The deny flags
                    // and the grant flags each agree, so the ok colour is returned.
                    if ((SourcePolicyRole.HasListPermissionsDenyViewItems == TargetPolicyRole.HasListPermissionsDenyViewItems)
                        && (SourcePolicyRole.HasListPermissionsGrantViewItems == TargetPolicyRole.HasListPermissionsGrantViewItems))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // No-match colour; the same presence rule governs every Color getter in this
                    // class.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsListPermissionsViewVersions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The last of the twelve list-right colours. ImageUrlListPermissions ends with
                    // this same ViewVersions pair.
                    if ((SourcePolicyRole.HasListPermissionsDenyViewVersions == TargetPolicyRole.HasListPermissionsDenyViewVersions)
                        && (SourcePolicyRole.HasListPermissionsGrantViewVersions == TargetPolicyRole.HasListPermissionsGrantViewVersions))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Returned if the roles disagree on whether viewing versions is denied, or
                        // on whether it is granted.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsPersonalPermissionsAddRemovePersonalWebParts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The first of three personal-permission colours. ImageUrlPersonalPermissions
                    // combines exactly these three deny/grant pairs for its group node.
                    if ((SourcePolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Example: source grants adding or removing personal web parts and target
                        // does not. The grant comparison fails, so the different colour is
                        // returned.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsPersonalPermissionsManagePersonalViews
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ManagePersonalViews pair with the same two equality tests as
                    // the list rights.
                    if ((SourcePolicyRole.HasPersonalPermissionsDenyManagePersonalViews == TargetPolicyRole.HasPersonalPermissionsDenyManagePersonalViews)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantManagePersonalViews == TargetPolicyRole.HasPersonalPermissionsGrantManagePersonalViews))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // No-match colour when either role is absent; the personal rights use the same
                    // three colours as the list rights.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsPersonalPermissionsUpdatePersonalWebParts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The third personal right. A mismatch here also flips
                    // ImageUrlPersonalPermissions to the permissions image.
                    if ((SourcePolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Either flag of the UpdatePersonalWebParts pair differing leads here.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsAddEditPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The first of eighteen site-permission colours. ImageUrlSitePermissions folds
                    // all eighteen deny/grant pairs into its group node.
                    if ((SourcePolicyRole.HasSitePermissionsDenyAddEditPages == TargetPolicyRole.HasSitePermissionsDenyAddEditPages)
                        && (SourcePolicyRole.HasSitePermissionsGrantAddEditPages == TargetPolicyRole.HasSitePermissionsGrantAddEditPages))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Example: source deny true, grant false; target deny true, grant true.
                        // The deny flags match, the grant flags do not, so the different colour is
                        // returned.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsApplyStyleSheets
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ApplyStyleSheets pair; both equalities must hold for the ok
                    // colour.
                    if ((SourcePolicyRole.HasSitePermissionsDenyApplyStyleSheets == TargetPolicyRole.HasSitePermissionsDenyApplyStyleSheets)
                        && (SourcePolicyRole.HasSitePermissionsGrantApplyStyleSheets == TargetPolicyRole.HasSitePermissionsGrantApplyStyleSheets))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Returned for one-sided entries, before any flag of either role is read.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsApplyThemes
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Equality is checked on the raw flags, so a role that neither denies nor
                    // grants applying themes matches another role in the same state.
                    if ((SourcePolicyRole.HasSitePermissionsDenyApplyThemes == TargetPolicyRole.HasSitePermissionsDenyApplyThemes)
                        && (SourcePolicyRole.HasSitePermissionsGrantApplyThemes == TargetPolicyRole.HasSitePermissionsGrantApplyThemes))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Returned for any disagreement on the ApplyThemes deny or grant flag.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsBrowseDirectories
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The BrowseDirectories pair follows the same pattern: deny compared first,
                    // then grant.
                    if ((SourcePolicyRole.HasSitePermissionsDenyBrowseDirectories == TargetPolicyRole.HasSitePermissionsDenyBrowseDirectories)
                        && (SourcePolicyRole.HasSitePermissionsGrantBrowseDirectories == TargetPolicyRole.HasSitePermissionsGrantBrowseDirectories))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // A mismatch in the BrowseDirectories flags also causes
                        // ImageUrlSitePermissions to report the permissions image.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsBrowseUserInfo
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: both sides grant browsing user info and neither denies it. Both
                    // comparisons hold, so the ok colour is returned.
                    if ((SourcePolicyRole.HasSitePermissionsDenyBrowseUserInfo == TargetPolicyRole.HasSitePermissionsDenyBrowseUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsGrantBrowseUserInfo == TargetPolicyRole.HasSitePermissionsGrantBrowseUserInfo))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // No-match colour; whether HasSource or HasTarget is the missing one is not
                    // encoded in the colour.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsCreateGroups
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the CreateGroups deny and grant flags of the two roles.
                    if ((SourcePolicyRole.HasSitePermissionsDenyCreateGroups == TargetPolicyRole.HasSitePermissionsDenyCreateGroups)
                        && (SourcePolicyRole.HasSitePermissionsGrantCreateGroups == TargetPolicyRole.HasSitePermissionsGrantCreateGroups))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Either the CreateGroups deny flags or the grant flags differ between the
                        // two roles.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsCreateSubSites
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the CreateSubSites pair. The && stops at the deny comparison if it
                    // already fails.
                    if ((SourcePolicyRole.HasSitePermissionsDenyCreateSubSites == TargetPolicyRole.HasSitePermissionsDenyCreateSubSites)
                        && (SourcePolicyRole.HasSitePermissionsGrantCreateSubSites == TargetPolicyRole.HasSitePermissionsGrantCreateSubSites))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Returned with no role access, so a null role on one side cannot be reached
                    // from this getter while the flags follow the role setters.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsEditPersonalUserInfo
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: source deny false, grant true; target deny true, grant true. The
                    // deny comparison fails at once, so the different colour is returned without
                    // checking grant.
                    if ((SourcePolicyRole.HasSitePermissionsDenyEditPersonalUserInfo == TargetPolicyRole.HasSitePermissionsDenyEditPersonalUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsGrantEditPersonalUserInfo == TargetPolicyRole.HasSitePermissionsGrantEditPersonalUserInfo))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // The third colour marks an unmatched entry rather than a difference.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsEnumeratePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the EnumeratePermissions pair with the same two equality tests.
                    if ((SourcePolicyRole.HasSitePermissionsDenyEnumeratePermissions == TargetPolicyRole.HasSitePermissionsDenyEnumeratePermissions)
                        && (SourcePolicyRole.HasSitePermissionsGrantEnumeratePermissions == TargetPolicyRole.HasSitePermissionsGrantEnumeratePermissions))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Returned when the roles disagree on denying or granting
                        // EnumeratePermissions.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsManageAlerts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ManageAlerts pair of the site group, separate from the list
                    // right CreateAlerts above.
                    if ((SourcePolicyRole.HasSitePermissionsDenyManageAlerts == TargetPolicyRole.HasSitePermissionsDenyManageAlerts)
                        && (SourcePolicyRole.HasSitePermissionsGrantManageAlerts == TargetPolicyRole.HasSitePermissionsGrantManageAlerts))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // One-sided entry: no colour comparison is possible.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsManagePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ManagePermissions pair; both flags must be equal for the ok
                    // colour.
                    if ((SourcePolicyRole.HasSitePermissionsDenyManagePermissions == TargetPolicyRole.HasSitePermissionsDenyManagePermissions)
                        && (SourcePolicyRole.HasSitePermissionsGrantManagePermissions == TargetPolicyRole.HasSitePermissionsGrantManagePermissions))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Different colour for any disagreement in the ManagePermissions pair.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsManageWebSite
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Example: neither side denies or grants ManageWebSite. All four flags are
                    // false, both comparisons hold, and the ok colour is returned.
                    if ((SourcePolicyRole.HasSitePermissionsDenyManageWebSite == TargetPolicyRole.HasSitePermissionsDenyManageWebSite)
                        && (SourcePolicyRole.HasSitePermissionsGrantManageWebSite == TargetPolicyRole.HasSitePermissionsGrantManageWebSite))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Returned when either role is absent.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsOpen
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the Open pair of the site group.
                    if ((SourcePolicyRole.HasSitePermissionsDenyOpen == TargetPolicyRole.HasSitePermissionsDenyOpen)
                        && (SourcePolicyRole.HasSitePermissionsGrantOpen == TargetPolicyRole.HasSitePermissionsGrantOpen))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Either Open flag differs between source and target.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsUseClientIntegrationFeatures
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the UseClientIntegrationFeatures pair; the same two tests as every
                    // other right.
                    if ((SourcePolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures == TargetPolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures == TargetPolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // Returned without reading either role.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsUseRemoteInterfaces
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the UseRemoteInterfaces pair.
                    if ((SourcePolicyRole.HasSitePermissionsDenyUseRemoteInterfaces == TargetPolicyRole.HasSitePermissionsDenyUseRemoteInterfaces)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseRemoteInterfaces == TargetPolicyRole.HasSitePermissionsGrantUseRemoteInterfaces))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Example: source grants UseRemoteInterfaces and target only denies it.
                        // Both comparisons would fail; the first failure already decides this
                        // branch.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsUseSelfServiceSiteCreation
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the UseSelfServiceSiteCreation pair.
                    if ((SourcePolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation == TargetPolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation == TargetPolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // No-match colour for one-sided entries.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsViewPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compares the ViewPages pair of the site group.
                    if ((SourcePolicyRole.HasSitePermissionsDenyViewPages == TargetPolicyRole.HasSitePermissionsDenyViewPages)
                        && (SourcePolicyRole.HasSitePermissionsGrantViewPages == TargetPolicyRole.HasSitePermissionsGrantViewPages))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        // Different colour when the ViewPages deny or grant flags disagree.
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Get Color mask to highlight diferrences
        /// </summary>
        public Color ColorRightsSitePermissionsViewUsageData
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The last of the eighteen site-right colours; ImageUrlSitePermissions ends
                    // with this same ViewUsageData pair.
                    if ((SourcePolicyRole.HasSitePermissionsDenyViewUsageData == TargetPolicyRole.HasSitePermissionsDenyViewUsageData)
                        && (SourcePolicyRole.HasSitePermissionsGrantViewUsageData == TargetPolicyRole.HasSitePermissionsGrantViewUsageData))
                    {
                        return Common.CompareColorMatchOk;
                    }
                    else
                    {
                        return Common.CompareColorMatchDifferent;
                    }
                }
                else
                {
                    // No-match colour, as in every Color getter above.
                    return Common.CompareColorMatchNone;
                }
            }
        }

        /// <summary>
        /// Backing field for HasSource. The SourcePolicyRole setter writes it, and it stays false
        /// until a non-null source role is assigned.
        /// </summary>
        private bool propHasSource;
        /// <summary>
        /// Does object have a source to compare against?
        /// </summary>
        public bool HasSource
        {
            get { return propHasSource; }
            // The setter is public, so the flag can be changed without assigning a role. Every
            // comparison getter reads SourcePolicyRole whenever this flag and HasTarget are both
            // true, so the flag has to agree with SourcePolicyRole.
            set { propHasSource = value; }
        }

        /// <summary>
        /// Backing field for HasTarget. The TargetPolicyRole setter writes it, and it stays false
        /// until a non-null target role is assigned.
        /// </summary>
        private bool propHasTarget;
        /// <summary>
        /// Does object have a target to compare against?
        /// </summary>
        public bool HasTarget
        {
            get { return propHasTarget; }
            // Public like the HasSource setter; setting it directly bypasses the null check in
            // TargetPolicyRole, and the getters then read TargetPolicyRole on the strength of this
            // flag.
            set { propHasTarget = value; }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // Without both sides every IsValid getter returns false, so the one-sided case is
                // answered here with the no-match image before they are consulted.
                if (HasSource && HasTarget)
                {
                    // Permission differences are checked before property differences and win when
                    // both apply. Example: names differ and grant rights differ;
                    // IsPermissionsDifferent is true, so the permissions image is returned even
                    // though IsPropertiesDifferent is also true.
                    if (IsPermissionsDifferent)
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                    else if (IsPropertiesDifferent)
                    {
                        // Reached only when the four rights comparisons all match but at least one
                        // of the six property comparisons fails.
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                    else
                    {
                        // Both groups match. The per-right deny and grant flags are not consulted
                        // here; only the rights strings and masks feed IsPermissionsDifferent.
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                }
                else
                {
                    // One-sided or empty entry.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return tooltip string to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                // Uses the same branch order and conditions as ImageUrl, so the message matches
                // the icon; changing the order in one getter needs the same change in the other.
                if (HasSource && HasTarget)
                {
                    if (IsPermissionsDifferent)
                    {
                        // Rights differ; the text comes from a static member of
                        // SecurityCompareData, not from this class.
                        return SecurityCompareData.PermissionsAreDifferentMessage;
                    }
                    else if (IsPropertiesDifferent)
                    {
                        return SecurityCompareData.PropertiesAreDifferentMessage;
                    }
                    else
                    {
                        return SecurityCompareData.NoDifferencesMessage;
                    }
                }
                else
                {
                    // Shown when HasSource or HasTarget is false, paired with the no-match image.
                    return SecurityCompareData.NoMatchFoundMessage;
                }
            }
        }

        /// <summary>
        /// Return image url for list permissions grouping node to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlListPermissions
        {
            get
            {
                // The list group node uses the same presence rule as the per-right colours it
                // summarises.
                if (HasSource && HasTarget)
                {
                    // Twenty-four comparisons: the deny and grant flag of each of the twelve list
                    // rights that have their own Color getters above. The && stops at the first
                    // mismatch, so one differing flag is enough for the permissions image.
                    if ((SourcePolicyRole.HasListPermissionsDenyAddItems == TargetPolicyRole.HasListPermissionsDenyAddItems)
                        && (SourcePolicyRole.HasListPermissionsGrantAddItems == TargetPolicyRole.HasListPermissionsGrantAddItems)
                        && (SourcePolicyRole.HasListPermissionsDenyApproveItems == TargetPolicyRole.HasListPermissionsDenyApproveItems)
                        && (SourcePolicyRole.HasListPermissionsGrantApproveItems == TargetPolicyRole.HasListPermissionsGrantApproveItems)
                        && (SourcePolicyRole.HasListPermissionsDenyCreateAlerts == TargetPolicyRole.HasListPermissionsDenyCreateAlerts)
                        && (SourcePolicyRole.HasListPermissionsGrantCreateAlerts == TargetPolicyRole.HasListPermissionsGrantCreateAlerts)
                        && (SourcePolicyRole.HasListPermissionsDenyDeleteItems == TargetPolicyRole.HasListPermissionsDenyDeleteItems)
                        && (SourcePolicyRole.HasListPermissionsGrantDeleteItems == TargetPolicyRole.HasListPermissionsGrantDeleteItems)
                        && (SourcePolicyRole.HasListPermissionsDenyDeleteVersions == TargetPolicyRole.HasListPermissionsDenyDeleteVersions)
                        && (SourcePolicyRole.HasListPermissionsGrantDeleteVersions == TargetPolicyRole.HasListPermissionsGrantDeleteVersions)
                        && (SourcePolicyRole.HasListPermissionsDenyEditItems == TargetPolicyRole.HasListPermissionsDenyEditItems)
                        && (SourcePolicyRole.HasListPermissionsGrantEditItems == TargetPolicyRole.HasListPermissionsGrantEditItems)
                        && (SourcePolicyRole.HasListPermissionsDenyManageLists == TargetPolicyRole.HasListPermissionsDenyManageLists)
                        && (SourcePolicyRole.HasListPermissionsGrantManageLists == TargetPolicyRole.HasListPermissionsGrantManageLists)
                        && (SourcePolicyRole.HasListPermissionsDenyOpenItems == TargetPolicyRole.HasListPermissionsDenyOpenItems)
                        && (SourcePolicyRole.HasListPermissionsGrantOpenItems == TargetPolicyRole.HasListPermissionsGrantOpenItems)
                        && (SourcePolicyRole.HasListPermissionsDenyOverrideCheckOut == TargetPolicyRole.HasListPermissionsDenyOverrideCheckOut)
                        && (SourcePolicyRole.HasListPermissionsGrantOverrideCheckOut == TargetPolicyRole.HasListPermissionsGrantOverrideCheckOut)
                        && (SourcePolicyRole.HasListPermissionsDenyViewApplicationPages == TargetPolicyRole.HasListPermissionsDenyViewApplicationPages)
                        && (SourcePolicyRole.HasListPermissionsGrantViewApplicationPages == TargetPolicyRole.HasListPermissionsGrantViewApplicationPages)
                        && (SourcePolicyRole.HasListPermissionsDenyViewItems == TargetPolicyRole.HasListPermissionsDenyViewItems)
                        && (SourcePolicyRole.HasListPermissionsGrantViewItems == TargetPolicyRole.HasListPermissionsGrantViewItems)
                        && (SourcePolicyRole.HasListPermissionsDenyViewVersions == TargetPolicyRole.HasListPermissionsDenyViewVersions)
                        && (SourcePolicyRole.HasListPermissionsGrantViewVersions == TargetPolicyRole.HasListPermissionsGrantViewVersions))
                    {
                        // Every list-right pair agrees, which is the case where all twelve list
                        // Color getters return the ok colour.
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // This group node never shows the properties image; any list-right
                        // mismatch is reported as a permissions difference.
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // No-match image when either side is missing.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url for personal permissions grouping node to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlPersonalPermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Six comparisons: the deny and grant pair of each of the three personal
                    // rights, matching the three personal Color getters.
                    if ((SourcePolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts)
                        && (SourcePolicyRole.HasPersonalPermissionsDenyManagePersonalViews == TargetPolicyRole.HasPersonalPermissionsDenyManagePersonalViews)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantManagePersonalViews == TargetPolicyRole.HasPersonalPermissionsGrantManagePersonalViews)
                        && (SourcePolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts)
                        && (SourcePolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts == TargetPolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts))
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // At least one personal-right flag differs between the roles.
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // One-sided entry.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url for site permissions (child) grouping node to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlSitePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Thirty-six comparisons covering the deny and grant pair of each of the
                    // eighteen site rights, in the same order as the site Color getters.
                    if ((SourcePolicyRole.HasSitePermissionsDenyAddEditPages == TargetPolicyRole.HasSitePermissionsDenyAddEditPages)
                        && (SourcePolicyRole.HasSitePermissionsGrantAddEditPages == TargetPolicyRole.HasSitePermissionsGrantAddEditPages)
                        && (SourcePolicyRole.HasSitePermissionsDenyApplyStyleSheets == TargetPolicyRole.HasSitePermissionsDenyApplyStyleSheets)
                        && (SourcePolicyRole.HasSitePermissionsGrantApplyStyleSheets == TargetPolicyRole.HasSitePermissionsGrantApplyStyleSheets)
                        && (SourcePolicyRole.HasSitePermissionsDenyApplyThemes == TargetPolicyRole.HasSitePermissionsDenyApplyThemes)
                        && (SourcePolicyRole.HasSitePermissionsGrantApplyThemes == TargetPolicyRole.HasSitePermissionsGrantApplyThemes)
                        && (SourcePolicyRole.HasSitePermissionsDenyBrowseDirectories == TargetPolicyRole.HasSitePermissionsDenyBrowseDirectories)
                        && (SourcePolicyRole.HasSitePermissionsGrantBrowseDirectories == TargetPolicyRole.HasSitePermissionsGrantBrowseDirectories)
                        && (SourcePolicyRole.HasSitePermissionsDenyBrowseUserInfo == TargetPolicyRole.HasSitePermissionsDenyBrowseUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsGrantBrowseUserInfo == TargetPolicyRole.HasSitePermissionsGrantBrowseUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsDenyCreateGroups == TargetPolicyRole.HasSitePermissionsDenyCreateGroups)
                        && (SourcePolicyRole.HasSitePermissionsGrantCreateGroups == TargetPolicyRole.HasSitePermissionsGrantCreateGroups)
                        && (SourcePolicyRole.HasSitePermissionsDenyCreateSubSites == TargetPolicyRole.HasSitePermissionsDenyCreateSubSites)
                        && (SourcePolicyRole.HasSitePermissionsGrantCreateSubSites == TargetPolicyRole.HasSitePermissionsGrantCreateSubSites)
                        && (SourcePolicyRole.HasSitePermissionsDenyEditPersonalUserInfo == TargetPolicyRole.HasSitePermissionsDenyEditPersonalUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsGrantEditPersonalUserInfo == TargetPolicyRole.HasSitePermissionsGrantEditPersonalUserInfo)
                        && (SourcePolicyRole.HasSitePermissionsDenyEnumeratePermissions == TargetPolicyRole.HasSitePermissionsDenyEnumeratePermissions)
                        && (SourcePolicyRole.HasSitePermissionsGrantEnumeratePermissions == TargetPolicyRole.HasSitePermissionsGrantEnumeratePermissions)
                        && (SourcePolicyRole.HasSitePermissionsDenyManageAlerts == TargetPolicyRole.HasSitePermissionsDenyManageAlerts)
                        && (SourcePolicyRole.HasSitePermissionsGrantManageAlerts == TargetPolicyRole.HasSitePermissionsGrantManageAlerts)
                        && (SourcePolicyRole.HasSitePermissionsDenyManagePermissions == TargetPolicyRole.HasSitePermissionsDenyManagePermissions)
                        && (SourcePolicyRole.HasSitePermissionsGrantManagePermissions == TargetPolicyRole.HasSitePermissionsGrantManagePermissions)
                        && (SourcePolicyRole.HasSitePermissionsDenyManageWebSite == TargetPolicyRole.HasSitePermissionsDenyManageWebSite)
                        && (SourcePolicyRole.HasSitePermissionsGrantManageWebSite == TargetPolicyRole.HasSitePermissionsGrantManageWebSite)
                        && (SourcePolicyRole.HasSitePermissionsDenyOpen == TargetPolicyRole.HasSitePermissionsDenyOpen)
                        && (SourcePolicyRole.HasSitePermissionsGrantOpen == TargetPolicyRole.HasSitePermissionsGrantOpen)
                        && (SourcePolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures == TargetPolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures == TargetPolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures)
                        && (SourcePolicyRole.HasSitePermissionsDenyUseRemoteInterfaces == TargetPolicyRole.HasSitePermissionsDenyUseRemoteInterfaces)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseRemoteInterfaces == TargetPolicyRole.HasSitePermissionsGrantUseRemoteInterfaces)
                        && (SourcePolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation == TargetPolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation)
                        && (SourcePolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation == TargetPolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation)
                        && (SourcePolicyRole.HasSitePermissionsDenyViewPages == TargetPolicyRole.HasSitePermissionsDenyViewPages)
                        && (SourcePolicyRole.HasSitePermissionsGrantViewPages == TargetPolicyRole.HasSitePermissionsGrantViewPages)
                        && (SourcePolicyRole.HasSitePermissionsDenyViewUsageData == TargetPolicyRole.HasSitePermissionsDenyViewUsageData)
                        && (SourcePolicyRole.HasSitePermissionsGrantViewUsageData == TargetPolicyRole.HasSitePermissionsGrantViewUsageData))
                    {
                        // All thirty-six flags agree.
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // Returned at the first differing flag; the remaining comparisons are not
                        // evaluated.
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // No-match image for one-sided entries.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlDenyRights
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Both the DenyRights text and the DenyRightsMask value must agree. If the
                    // text matches ignoring case but the masks differ, the permissions image is
                    // still shown.
                    if (IsValidDenyRights && IsValidDenyRightsMask)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // No-match image; the two IsValid getters would already return false here, and
                    // this check keeps that case on its own image.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlDescription
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // A description mismatch is drawn with the properties image, not the
                    // permissions image, matching how IsPropertiesDifferent counts it.
                    if (IsValidDescription)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // Returned when the descriptions differ beyond letter case.
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlGrantRights
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The grant counterpart of ImageUrlDenyRights: text and mask must both match.
                    if (IsValidGrantRights && IsValidGrantRightsMask)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // Either the GrantRights text or the GrantRightsMask differs.
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlRights
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // All four rights checks, the negation of IsPermissionsDifferent evaluated
                    // inside the presence check. Example: deny text and mask match, grant mask
                    // differs, so the permissions image is returned.
                    if (IsValidDenyRights && IsValidDenyRightsMask && IsValidGrantRights && IsValidGrantRightsMask)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // No-match image when a side is missing.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlIsSiteAdmin
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // A mismatch here is drawn with the permissions image; in the aggregate
                    // ImageUrl the same mismatch is counted by IsPropertiesDifferent, not
                    // IsPermissionsDifferent.
                    if (IsValidIsSiteAdmin)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // One-sided entry.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlIsSiteAuditor
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // An auditor-flag mismatch uses the properties image, unlike the admin flag
                    // above.
                    if (IsValidIsSiteAuditor)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // The IsSiteAuditor values of the two roles differ.
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The name comparison ignores case, so names differing only in capitals show
                    // the ok image.
                    if (IsValidName)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        // Properties image for a name difference.
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Return image url to be used in UI depending on result of comaparison
        /// </summary>
        public string ImageUrlPolicyRoleType
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The type value and the type name must both match; either mismatch yields the
                    // permissions image, while the aggregate ImageUrl counts these two under
                    // IsPropertiesDifferent.
                    if (IsValidPolicyRoleType && IsValidPolicyRoleTypeName)
                    {
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    }
                }
                else
                {
                    // No-match image when either role is absent.
                    return "/_layouts/spem/assets/images/comparematchnone.png";
                }
            }
        }

        /// <summary>
        /// Quick way to determine overall result of comparison
        /// </summary>
        public bool IsDifferent
        {
            get
            {
                // All ten IsValid checks must pass for false. Each IsValid returns false when a
                // side is missing, so a one-sided entry always reports true here. Example: source
                // only, so IsValidDenyRights is false and the result is true.
                if (IsValidDenyRights && IsValidDenyRightsMask && IsValidDescription && IsValidGrantRights && IsValidGrantRightsMask
                    && IsValidIsSiteAdmin && IsValidIsSiteAuditor && IsValidName && IsValidPolicyRoleType && IsValidPolicyRoleTypeName)
                {
                    // Every compared field agrees between source and target.
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Quick way to determine if only properties are different
        /// </summary>
        public bool IsPropertiesDifferent
        {
            get
            {
                // Six checks: description, admin and auditor flags, name, and policy role type and
                // type name. Rights are not examined, so this can be false while
                // IsPermissionsDifferent is true; ImageUrl depends on checking permissions first.
                if (IsValidDescription 
                    && IsValidIsSiteAdmin && IsValidIsSiteAuditor && IsValidName && IsValidPolicyRoleType && IsValidPolicyRoleTypeName)
                {
                    return false;
                }
                else
                {
                    // Also returned for one-sided entries, since every IsValid is false then.
                    return true;
                }
            }
        }

        /// <summary>
        /// Quick way to determine if only compared values for rights are different
        /// </summary>
        public bool IsPermissionsDifferent
        {
            get
            {
                // The rights strings and masks only; the per-right deny and grant flags behind the
                // Color getters are not part of this result.
                if ( IsValidDenyRights && IsValidDenyRightsMask && IsValidGrantRights && IsValidGrantRightsMask)
                {
                    return false;
                }
                else
                {
                    // True when any rights check fails, and also whenever a side is missing.
                    return true;
                }
            }
        }

        /// <summary>
        /// Is DenyRights value valid when compared against target?
        /// </summary>
        public bool IsValidDenyRights
        {
            get
            {
                // Absent sides make the value invalid rather than equal; that is how IsDifferent
                // becomes true for one-sided entries.
                if (HasSource && HasTarget)
                {
                    // Compared as text ignoring case under the current culture, so values
                    // differing only in letter case count as equal, and the outcome can depend on
                    // the thread's culture settings.
                    if (SourcePolicyRole.DenyRights.Equals(TargetPolicyRole.DenyRights, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Missing side; reported the same as an actual mismatch.
                    return false;
                }
            }
        }

        /// <summary>
        /// Is DenyRightsMask value valid when compared against target?
        /// </summary>
        public bool IsValidDenyRightsMask
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Exact equality of the two mask values, with no case folding; the text form
                    // is checked separately by IsValidDenyRights.
                    if (SourcePolicyRole.DenyRightsMask == TargetPolicyRole.DenyRightsMask)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is Description value valid when compared against target?
        /// </summary>
        public bool IsValidDescription
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Case-insensitive text comparison under the current culture, like the name
                    // and rights strings.
                    if (SourcePolicyRole.Description.Equals(TargetPolicyRole.Description, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is GrantRights value valid when compared against target?
        /// </summary>
        public bool IsValidGrantRights
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Same culture-aware, case-insensitive rule as IsValidDenyRights, applied to
                    // the grant text.
                    if (SourcePolicyRole.GrantRights.Equals(TargetPolicyRole.GrantRights, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is GrantRightsMask value valid when compared against target?
        /// </summary>
        public bool IsValidGrantRightsMask
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Exact equality of the grant masks.
                    if (SourcePolicyRole.GrantRightsMask == TargetPolicyRole.GrantRightsMask)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is IsSiteAdmin value valid when compared against target?
        /// </summary>
        public bool IsValidIsSiteAdmin
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Plain equality of the IsSiteAdmin values of the two roles.
                    if (SourcePolicyRole.IsSiteAdmin == TargetPolicyRole.IsSiteAdmin)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is IsSiteAuditor value valid when compared against target?
        /// </summary>
        public bool IsValidIsSiteAuditor
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Plain equality of the IsSiteAuditor values.
                    if (SourcePolicyRole.IsSiteAuditor == TargetPolicyRole.IsSiteAuditor)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is Name value valid when compared against target?
        /// </summary>
        public bool IsValidName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Case-insensitive: a role renamed only by letter case counts as the same
                    // name.
                    if (SourcePolicyRole.Name.Equals(TargetPolicyRole.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is PolicyRoleType value valid when compared against target?
        /// </summary>
        public bool IsValidPolicyRoleType
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Compared with ==, so exact equality of the type values; the type name is
                    // compared separately and case-insensitively.
                    if (SourcePolicyRole.PolicyRoleType == TargetPolicyRole.PolicyRoleType)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Is PolicyRoleTypeName value valid when compared against target?
        /// </summary>
        public bool IsValidPolicyRoleTypeName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // Case-insensitive comparison of the type names under the current culture.
                    if (SourcePolicyRole.PolicyRoleTypeName.Equals(TargetPolicyRole.PolicyRoleTypeName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Backing field for the source role. The Serializable attribute makes runtime
        /// serialization include this field, so the referenced PolicyRoleData must itself be
        /// serializable for that to succeed.
        /// </summary>
        private PolicyRoleData propSourcePolicyRole;
        /// <summary>
        /// Return policy role based data from source.
        /// </summary>
        public PolicyRoleData SourcePolicyRole
        {
            get { return propSourcePolicyRole; }
            set
            {
                // The value is stored first, then HasSource is derived from it, so the flag always
                // describes the role just assigned.
                propSourcePolicyRole = value;

                // Assigning null clears HasSource, and every comparison getter then reports no
                // match.
                if (propSourcePolicyRole != null)
                {
                    HasSource = true;
                }
                else
                {
                    HasSource = false;
                }
            }
        }

        /// <summary>
        /// Backing field for the target role; serialized with the object like the source field.
        /// </summary>
        private PolicyRoleData propTargetPolicyRole;
        /// <summary>
        /// Return policy role based data from Target.
        /// </summary>
        public PolicyRoleData TargetPolicyRole
        {
            get { return propTargetPolicyRole; }
            set
            {
                // The value is stored before HasTarget is updated, mirroring the source setter.
                propTargetPolicyRole = value;

                // A non-null target sets HasTarget; null clears it.
                if (propTargetPolicyRole != null)
                {
                    HasTarget = true;
                }
                else
                {
                    HasTarget = false;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor - raw.
        /// </summary>
        public PolicyRoleCompareData()
        {
            // Set unique identifier to new value
            this.UniqueGuid = Guid.NewGuid();
        }

        /// <summary>
        /// Constructor full.
        /// </summary>
        /// <param name="source">Source PolicyRoleData object</param>
        /// <param name="target">Target PolicyRoleData object</param>
        protected internal PolicyRoleCompareData(PolicyRoleData source, PolicyRoleData target)
        {
            // Set unique identifier to new value
            this.UniqueGuid = Guid.NewGuid();

            // Set data objects with objects passed in
            this.SourcePolicyRole = source;
            // Assigning through the properties rather than the fields makes the setters fill in
            // HasSource and HasTarget; passing null for either leaves that flag false and produces
            // a one-sided entry.
            this.TargetPolicyRole = target;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Override toString to display policy role name
        /// </summary>
        /// <returns>PolicyRole Name</returns>
        public override string ToString()
        {
            // The four branches cover every combination of the two flags, and a name is read only
            // from a side whose flag is set.
            if (HasSource && HasTarget)
            {
                // Both sides present: both names are shown even when they are equal.
                return string.Format("Source: {0} -> Target: {1}", this.SourcePolicyRole.Name, this.TargetPolicyRole.Name);
            }
            else if (HasSource && !HasTarget)
            {
                // Only the source exists; the target is not read.
                return string.Format("Source Only: {0}", this.SourcePolicyRole.Name);
            }
            else if (!HasSource && HasTarget)
            {
                // Only the target exists; the source is not read.
                return string.Format("Target Only: {0}", this.TargetPolicyRole.Name);
            }
            else
            {
                // Neither flag is set, as on an instance built with the parameterless constructor
                // and no roles assigned yet.
                return "No Source Or Target Specified.";
            }
        }
        #endregion
    }


}
