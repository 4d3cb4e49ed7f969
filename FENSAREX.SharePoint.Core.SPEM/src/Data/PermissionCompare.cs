/*
 * Pairs the permission entries of two PermissionSet snapshots, a source and a target, category by
 * category, and stores each pairing as a compare-data object whose IsDifferent flag drives the
 * difference counts and the Has...Differences flags. Process runs seven compare passes, one per
 * category. Each pass walks the source items and claims the first unclaimed target item with the
 * same key (name, user name, login name or member login name). It then appends every target item
 * left unclaimed, paired with null. Claiming works through the IsSelected flag on the data items,
 * which the passes set on both snapshots and never clear, so the snapshots themselves are changed
 * by Process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// All seven result lists start empty and are filled only by Process, so a freshly constructed
    /// instance reports zero differences and false for every Has...Differences flag.
    /// </summary>
    [Serializable]
    public class PermissionCompare
    {
        /// <summary>
        /// Backing lists for the result properties. Their setters can swap them out, and a null
        /// list makes the matching difference count throw, because Enumerable.Count rejects a null
        /// source.
        /// </summary>
        private List<GroupCompareData> propGroups = new List<GroupCompareData>(0);
        private List<PolicyCompareData> propPolicies = new List<PolicyCompareData>(0);
        private List<PolicyRoleCompareData> propPolicyRoles = new List<PolicyRoleCompareData>(0);
        private List<RoleAssignmentCompareData> propRoleAssignments = new List<RoleAssignmentCompareData>(0);
        private List<RoleDefinitionCompareData> propRoleDefinitions = new List<RoleDefinitionCompareData>(0);
        /// <summary>
        /// Site administrators and ordinary users share the UserCompareData type but are kept in
        /// separate lists, filled by separate passes.
        /// </summary>
        private List<UserCompareData> propSiteAdministrators = new List<UserCompareData>(0);
        private List<UserCompareData> propUsers = new List<UserCompareData>(0);

        /// <summary>
        /// Stored by the constructor and dereferenced by every compare pass, so Process throws if
        /// either set is null. The IsSelected flags of the items in both sets are written during
        /// Process.
        /// </summary>
        public PermissionSet SourcePermissionSet { get; set; }
        public PermissionSet TargetPermissionSet { get; set; }

        /// <summary>
        /// True when at least one group pair reports IsDifferent. The six flags below work the same
        /// way for their own lists, and each read recounts the list.
        /// </summary>
        public bool HasGroupDifferences
        {
            get
            {
                Int32 iDiff = GroupDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasPolicyDifferences
        {
            get
            {
                Int32 iDiff = PolicyDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasPolicyRoleDifferences
        {
            get
            {
                Int32 iDiff = PolicyRoleDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasRoleAssignmentDifferences
        {
            get
            {
                Int32 iDiff = RoleAssignmentDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasRoleDefinitionDifferences
        {
            get
            {
                Int32 iDiff = RoleDefinitionDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasSiteAdministratorDifferences
        {
            get
            {
                Int32 iDiff = SiteAdministratorDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool HasUserDifferences
        {
            get
            {
                Int32 iDiff = UserDifferenceCount;
                if (iDiff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Scans the whole list on every read and counts pairs whose IsDifferent is true. For
        /// example, three pairs with one differing gives 1. What counts as different is decided
        /// inside the compare-data type.
        /// </summary>
        public int GroupDifferenceCount
        {
            get
            {
                return Groups.Count(o => o.IsDifferent);
            }
        }
        public int PolicyDifferenceCount
        {
            get
            {
                return Policies.Count(o => o.IsDifferent);
            }
        }
        public int PolicyRoleDifferenceCount
        {
            get
            {
                return PolicyRoles.Count(o => o.IsDifferent);
            }
        }
        public int RoleAssignmentDifferenceCount
        {
            get
            {
                return RoleAssignments.Count(o => o.IsDifferent);
            }
        }
        public int RoleDefinitionDifferenceCount
        {
            get
            {
                return RoleDefinitions.Count(o => o.IsDifferent);
            }
        }
        public int SiteAdministratorDifferenceCount
        {
            get
            {
                return SiteAdministrators.Count(o => o.IsDifferent);
            }
        }
        public int UserDifferenceCount
        {
            get
            {
                return Users.Count(o => o.IsDifferent);
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so entries added by callers change the counts.
        /// Process appends to whatever list is assigned here at the time it runs.
        /// </summary>
        public List<GroupCompareData> Groups
        {
            get
            {
                return propGroups;
            }
            set
            {
                propGroups = value;
            }
        }
        public List<PolicyCompareData> Policies
        {
            get
            {
                return propPolicies;
            }
            set
            {
                propPolicies = value;
            }
        }
        public List<PolicyRoleCompareData> PolicyRoles
        {
            get
            {
                return propPolicyRoles;
            }
            set
            {
                propPolicyRoles = value;
            }
        }
        public List<RoleAssignmentCompareData> RoleAssignments
        {
            get
            {
                return propRoleAssignments;
            }
            set
            {
                propRoleAssignments = value;
            }
        }
        public List<RoleDefinitionCompareData> RoleDefinitions
        {
            get
            {
                return propRoleDefinitions;
            }
            set
            {
                propRoleDefinitions = value;
            }
        }
        public List<UserCompareData> SiteAdministrators
        {
            get
            {
                return propSiteAdministrators;
            }
            set
            {
                propSiteAdministrators = value;
            }
        }
        public List<UserCompareData> Users
        {
            get
            {
                return propUsers;
            }
            set
            {
                propUsers = value;
            }
        }

        /// <summary>
        /// Only stores the two sets; no comparison happens until Process is called.
        /// </summary>
        public PermissionCompare(PermissionSet permSetSource, PermissionSet permSetTarget)
        {
            SourcePermissionSet = permSetSource;
            TargetPermissionSet = permSetTarget;
        }

        /// <summary>
        /// Pairs policy roles by Name. Example: source [A, A, B] and target [A, C]. The first A
        /// claims target A. The second A finds no unclaimed A and pairs with null, and B also pairs
        /// with null. The leftover loop then adds (null, C), giving four pairs in total.
        /// </summary>
        private void ComparePolicyRoles()
        {
            foreach (PolicyRoleData policyRoleSource in SourcePermissionSet.PolicyRoles)
            {
                // Only target flags are read by the lookups in this class; the source flag is set
                // so both sides of each processed entry end up marked.
                policyRoleSource.IsSelected = true;

                // The !IsSelected condition lets each target item be claimed by at most one source
                // item, so duplicate names pair one-to-one in list order. A target item already
                // flagged before Process is never matched.
                PolicyRoleData policyRoleTarget = TargetPermissionSet.PolicyRoles.FirstOrDefault(o => o.Name == policyRoleSource.Name && !o.IsSelected);
                if (policyRoleTarget != null)
                {
                    policyRoleTarget.IsSelected = true;
                }

                PolicyRoleCompareData compareData = new PolicyRoleCompareData(policyRoleSource, policyRoleTarget);
                PolicyRoles.Add(compareData);
            }
            // The query is lazy and its predicate is checked as each item is reached in the loop
            // below. Flagging the current item inside the loop therefore does not hide the items
            // after it. Target items flagged before Process are skipped here too, so they appear
            // in no pair at all.
            IEnumerable<PolicyRoleData> roleTargetNotSelected = TargetPermissionSet.PolicyRoles.Where(o => !o.IsSelected);
            foreach (PolicyRoleData policyRoleTarget in roleTargetNotSelected)
            {
                policyRoleTarget.IsSelected = true;
                // A null source marks an entry that exists only in the target set.
                PolicyRoleCompareData compareData = new PolicyRoleCompareData(null, policyRoleTarget);
                PolicyRoles.Add(compareData);
            }
        }
        /// <summary>
        /// Same claim-then-leftover algorithm as the policy-role pass, keyed on UserName. Several
        /// source policies for one user each claim a separate target policy in order.
        /// </summary>
        private void ComparePolicies()
        {
            foreach (PolicyData policySource in SourcePermissionSet.Policies)
            {
                policySource.IsSelected = true;

                PolicyData policyTarget = TargetPermissionSet.Policies.FirstOrDefault(o => o.UserName == policySource.UserName && !o.IsSelected);
                if (policyTarget != null)
                {
                    policyTarget.IsSelected = true;
                }

                PolicyCompareData compareData = new PolicyCompareData(policySource, policyTarget);
                Policies.Add(compareData);
            }
            // Everything the source loop did not claim, including unmatched duplicates, is added
            // as a target-only pair.
            IEnumerable<PolicyData> roleTargetNotSelected = TargetPermissionSet.Policies.Where(o => !o.IsSelected);
            foreach (PolicyData policyTarget in roleTargetNotSelected)
            {
                policyTarget.IsSelected = true;
                PolicyCompareData compareData = new PolicyCompareData(null, policyTarget);
                Policies.Add(compareData);
            }
        }
        /// <summary>
        /// Same algorithm over the SiteAdministrators collections, keyed on LoginName, and the
        /// results go to the SiteAdministrators list.
        /// </summary>
        private void CompareSiteAdmins()
        {
            foreach (UserData userDataSource in SourcePermissionSet.SiteAdministrators)
            {
                userDataSource.IsSelected = true;

                UserData userDataTarget = TargetPermissionSet.SiteAdministrators.FirstOrDefault(o => o.LoginName == userDataSource.LoginName && !o.IsSelected);
                if (userDataTarget != null)
                {
                    userDataTarget.IsSelected = true;
                }

                UserCompareData compareData = new UserCompareData(userDataSource, userDataTarget);
                SiteAdministrators.Add(compareData);
            }
            // Target administrators with no matching login in the source set become (null, target)
            // pairs.
            IEnumerable<UserData> roleTargetNotSelected = TargetPermissionSet.SiteAdministrators.Where(o => !o.IsSelected);
            foreach (UserData userDataTarget in roleTargetNotSelected)
            {
                userDataTarget.IsSelected = true;
                UserCompareData compareData = new UserCompareData(null, userDataTarget);
                SiteAdministrators.Add(compareData);
            }
        }
        /// <summary>
        /// Same algorithm keyed on Name. The lookup below spells the unclaimed test as IsSelected
        /// == false, which has the same meaning as !IsSelected in the other passes.
        /// </summary>
        private void CompareRoleDefinitions()
        {
            foreach (RoleDefinitionData roleDefSource in SourcePermissionSet.RoleDefinitions)
            {
                roleDefSource.IsSelected = true;

                RoleDefinitionData roleDefTarget = TargetPermissionSet.RoleDefinitions.FirstOrDefault(o => o.Name == roleDefSource.Name && o.IsSelected == false);
                if (roleDefTarget != null)
                {
                    roleDefTarget.IsSelected = true;
                }

                RoleDefinitionCompareData compareData = new RoleDefinitionCompareData(roleDefSource, roleDefTarget);
                RoleDefinitions.Add(compareData);
            }
            // Role definitions present only in the target set are appended as pairs with a null
            // source.
            IEnumerable<RoleDefinitionData> roleTargetNotSelected = TargetPermissionSet.RoleDefinitions.Where(o => !o.IsSelected);
            foreach (RoleDefinitionData roleDefTarget in roleTargetNotSelected)
            {
                roleDefTarget.IsSelected = true;
                RoleDefinitionCompareData compareData = new RoleDefinitionCompareData(null, roleDefTarget);
                RoleDefinitions.Add(compareData);
            }
        }
        /// <summary>
        /// Same algorithm over the Users collections, keyed on LoginName, with results going to the
        /// Users list rather than SiteAdministrators.
        /// </summary>
        private void CompareUsers()
        {
            foreach (UserData userDataSource in SourcePermissionSet.Users)
            {
                userDataSource.IsSelected = true;

                UserData userDataTarget = TargetPermissionSet.Users.FirstOrDefault(o => o.LoginName == userDataSource.LoginName && !o.IsSelected);
                if (userDataTarget != null)
                {
                    userDataTarget.IsSelected = true;
                }

                UserCompareData compareData = new UserCompareData(userDataSource, userDataTarget);
                Users.Add(compareData);
            }
            // Unclaimed target users are appended after all source-driven pairs, so list order is
            // source order followed by target-only entries.
            IEnumerable<UserData> roleTargetNotSelected = TargetPermissionSet.Users.Where(o => !o.IsSelected);
            foreach (UserData userDataTarget in roleTargetNotSelected)
            {
                userDataTarget.IsSelected = true;
                UserCompareData compareData = new UserCompareData(null, userDataTarget);
                Users.Add(compareData);
            }
        }
        /// <summary>
        /// Same algorithm keyed on the group Name.
        /// </summary>
        private void CompareGroups()
        {
            foreach (GroupData groupSource in SourcePermissionSet.Groups)
            {
                groupSource.IsSelected = true;

                GroupData groupTarget = TargetPermissionSet.Groups.FirstOrDefault(o => o.Name == groupSource.Name && !o.IsSelected);
                if (groupTarget != null)
                {
                    groupTarget.IsSelected = true;
                }

                GroupCompareData compareData = new GroupCompareData(groupSource, groupTarget);
                Groups.Add(compareData);
            }
            // Groups found only in the target set are paired with null.
            IEnumerable<GroupData> roleTargetNotSelected = TargetPermissionSet.Groups.Where(o => !o.IsSelected);
            foreach (GroupData groupTarget in roleTargetNotSelected)
            {
                groupTarget.IsSelected = true;
                GroupCompareData compareData = new GroupCompareData(null, groupTarget);
                Groups.Add(compareData);
            }
        }
        /// <summary>
        /// Pairs role assignments by MemberLoginName only. When a member has several assignments,
        /// they pair in list order: the second source assignment claims the second unclaimed target
        /// assignment for that member, whatever roles each one carries.
        /// </summary>
        private void CompareRoleAssignments()
        {
            foreach (RoleAssignmentData roleAssignmentSource in SourcePermissionSet.RoleAssignments)
            {
                roleAssignmentSource.IsSelected = true;

                RoleAssignmentData roleAssignmentTarget = TargetPermissionSet.RoleAssignments.FirstOrDefault(o => o.MemberLoginName == roleAssignmentSource.MemberLoginName && !o.IsSelected);
                if (roleAssignmentTarget != null)
                {
                    roleAssignmentTarget.IsSelected = true;
                }

                RoleAssignmentCompareData compareData = new RoleAssignmentCompareData(roleAssignmentSource, roleAssignmentTarget);
                RoleAssignments.Add(compareData);
            }
            // Assignments left unclaimed in the target set are added as target-only pairs.
            IEnumerable<RoleAssignmentData> roleTargetNotSelected = TargetPermissionSet.RoleAssignments.Where(o => !o.IsSelected);
            foreach (RoleAssignmentData roleAssignmentTarget in roleTargetNotSelected)
            {
                roleAssignmentTarget.IsSelected = true;
                RoleAssignmentCompareData compareData = new RoleAssignmentCompareData(null, roleAssignmentTarget);
                RoleAssignments.Add(compareData);
            }
        }

        /// <summary>
        /// Linear search of the policy-role results by UniqueGuid, which comes from the
        /// compare-data object. Returns null when nothing matches, including before Process has
        /// run. The other Get methods below work the same way on their own lists.
        /// </summary>
        public PolicyRoleCompareData GetPolicyRole(Guid guid)
        {
            return PolicyRoles.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public PolicyCompareData GetPolicy(Guid guid)
        {
            return Policies.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public UserCompareData GetSiteAdministrator(Guid guid)
        {
            return SiteAdministrators.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public RoleDefinitionCompareData GetRoleDefinition(Guid guid)
        {
            return RoleDefinitions.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public UserCompareData GetUser(Guid guid)
        {
            return Users.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public GroupCompareData GetGroup(Guid guid)
        {
            return Groups.FirstOrDefault(o => o.UniqueGuid == guid);
        }
        public RoleAssignmentCompareData GetRoleAssignment(Guid guid)
        {
            return RoleAssignments.FirstOrDefault(o => o.UniqueGuid == guid);
        }

        /// <summary>
        /// Runs the seven passes in a fixed order, each appending to its own result list. A second
        /// call on the same instance appends again rather than rebuilding. On that second run every
        /// target item is already flagged, so every source item pairs with null and no target-only
        /// pairs are added.
        /// </summary>
        public void Process()
        {
            ComparePolicyRoles();
            ComparePolicies();
            CompareSiteAdmins();
            CompareRoleDefinitions();
            CompareUsers();
            CompareGroups();
            CompareRoleAssignments();
        }
    }
}
