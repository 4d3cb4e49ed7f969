using System;
using System.Data;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class PermissionTests
    {
        public PermissionTests()
        {
            Farm.Reset();
        }

        private static PermissionSet WebPermissions(Guid webGuid)
        {
            PermissionSet set = new PermissionSet
            {
                ObjectType = ObjectType.Web, SiteGuid = Farm.IntranetSite, WebGuid = webGuid,
                IncludeWebAppPolicyRoles = true, IncludeWebAppPolicies = true, IncludeSiteAdministrators = true,
                IncludeRoleDefinitions = true, IncludeUsers = true, IncludeGroups = true, IncludeRoleAssignments = true
            };
            set.Process();
            return set;
        }

        [Fact]
        public void ComparingTwoWebsFindsTheMembersOnlyOneSideHas()
        {
            PermissionCompare compare = new PermissionCompare(WebPermissions(Farm.RootWeb), WebPermissions(Farm.HrWeb));
            compare.Process();

            Assert.Equal(4, compare.RoleAssignmentDifferenceCount);
            string[] onlyInSource = compare.RoleAssignments.Where(r => r.HasSource && !r.HasTarget).Select(r => r.SourceRoleAssignment.MemberName).OrderBy(n => n).ToArray();
            string[] onlyInTarget = compare.RoleAssignments.Where(r => r.HasTarget && !r.HasSource).Select(r => r.TargetRoleAssignment.MemberName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "Intranet Members", "Intranet Visitors" }, onlyInSource);
            Assert.Equal(new[] { "Bob Brown", "Carol Clark" }, onlyInTarget);
            Assert.Equal(0, compare.RoleDefinitionDifferenceCount);
        }

        [Fact]
        public void AWebThatInheritsHasTheSamePermissionsAsItsParent()
        {
            PermissionCompare compare = new PermissionCompare(WebPermissions(Farm.RootWeb), WebPermissions(Farm.FinanceWeb));
            compare.Process();

            Assert.False(compare.HasRoleAssignmentDifferences);
            Assert.False(WebPermissions(Farm.FinanceWeb).WebHasUniqueRoleAssignments);
        }

        [Fact]
        public void ChangedPermissionLevelOfTheSameMemberIsADifference()
        {
            var web = Farm.Web(Farm.HrWeb);
            PermissionSet before = WebPermissions(Farm.HrWeb);
            var bob = web.RoleAssignments.GetAssignmentByPrincipal(web.SiteUsers[@"CONTOSO\bob"]);
            bob.RoleDefinitionBindings.RemoveAll();
            bob.RoleDefinitionBindings.Add(web.RoleDefinitions["Read"]);
            bob.Update();

            PermissionCompare compare = new PermissionCompare(before, WebPermissions(Farm.HrWeb));
            compare.Process();

            RoleAssignmentCompareData row = compare.RoleAssignments.Single(r => r.IsDifferent);
            Assert.True(row.IsPermissionsDifferent);
            Assert.Equal("Bob Brown", row.SourceRoleAssignment.MemberName);
        }

        [Fact]
        public void MembersWithAccessOnlyThroughAGroupAreListed()
        {
            var web = Farm.Web(Farm.RootWeb);

            DataTable users = web.SiteUsers.GetDataTableSiteSecurityUsers();
            AuditSharePointGroup members = new AuditSharePointGroup(web.SiteGroups["Intranet Members"]);
            AuditSharePointGroup visitors = new AuditSharePointGroup(web.SiteGroups["Intranet Visitors"]);

            Assert.Equal(3, users.Rows.Count);
            Assert.Equal(2, members.MembersCount);
            Assert.False((bool)members.DataTableMembers.Rows[0]["IsSecurityGroup"]);
            Assert.True((bool)visitors.DataTableMembers.Rows[0]["IsSecurityGroup"]);
        }
    }
}
