using System;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data;
using Microsoft.SharePoint;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class SnapshotTests
    {
        private const string Library = "http://intranet.contoso.local/Snapshots";
        private readonly NodeData hr = new NodeData(Guid.Empty, Farm.IntranetApp, Farm.IntranetSite, Farm.HrWeb, "Human Resources", "/hr", NodeDataType.Web);

        public SnapshotTests()
        {
            Farm.Reset();
        }

        private static void ChangeHrPermissions()
        {
            SPWeb web = Farm.Web(Farm.HrWeb);
            web.RoleAssignments.Remove(web.SiteUsers[@"CONTOSO\bob"]);
            SPRoleAssignment carol = web.RoleAssignments.GetAssignmentByPrincipal(web.SiteUsers[@"CONTOSO\carol"]);
            carol.RoleDefinitionBindings.RemoveAll();
            carol.RoleDefinitionBindings.Add(web.RoleDefinitions["Full Control"]);
            carol.Update();
        }

        [Fact]
        public void RevertingASnapshotBringsBackTheChangedRoleAssignments()
        {
            string taken = Farm.Assignments(Farm.HrWeb);
            PermissionsSnapshotData.CreateSnapshot(Library, "hr.xml", hr, "Intranet > HR", true, true);
            ChangeHrPermissions();
            Assert.NotEqual(taken, Farm.Assignments(Farm.HrWeb));

            int reverted, failed;
            string report = PermissionsSnapshotData.RevertCompareSnapshot(Library + "/hr.xml", Library, hr, false, true, false, true, out reverted, out failed);

            Assert.Equal(taken, Farm.Assignments(Farm.HrWeb));
            Assert.Equal(1, reverted);
            Assert.Equal(0, failed);
            Assert.StartsWith(Library + "/RevertSummary - ", report);
        }

        [Fact]
        public void ComparingASnapshotReportsTheDifferenceAndChangesNothing()
        {
            PermissionsSnapshotData.CreateSnapshot(Library, "hr.xml", hr, "Intranet > HR", true, true);
            ChangeHrPermissions();
            string changed = Farm.Assignments(Farm.HrWeb);

            int different, same;
            string report = PermissionsSnapshotData.RevertCompareSnapshot(Library + "/hr.xml", Library, hr, true, true, false, true, out different, out same);

            Assert.True(different >= 1);
            Assert.Equal(changed, Farm.Assignments(Farm.HrWeb));
            string csv = new System.IO.StreamReader(Farm.Web(Farm.RootWeb).GetFile(report).OpenBinaryStream()).ReadToEnd();
            Assert.Contains("Number of objects with differences: " + different, csv);
        }

        [Fact]
        public void RevertingFromADocumentLibraryRestoresItsItems()
        {
            Guid sharedDocuments = new Guid("1c000000-0000-4000-8000-000000000001");
            NodeData intranet = new NodeData(Guid.Empty, Farm.IntranetApp, Farm.IntranetSite, Farm.RootWeb, "Intranet", "/", NodeDataType.Web);
            NodeData library = new NodeData(Guid.Empty, Farm.IntranetApp, Farm.IntranetSite, Farm.RootWeb, "Shared Documents", "/Shared Documents", NodeDataType.DocLib) { ListGuid = sharedDocuments };
            SPWeb web = Farm.Web(Farm.RootWeb);
            SPListItem budget = web.Lists[sharedDocuments].GetItemByUniqueId(new Guid("1d000000-0000-4000-8000-000000000003"));
            PermissionsSnapshotData.CreateSnapshot(Library, "intranet.xml", intranet, "Intranet", true, true);
            budget.RoleAssignments.Remove(web.SiteUsers[@"CONTOSO\carol"]);

            int reverted, failed;
            PermissionsSnapshotData.RevertCompareSnapshot(Library + "/intranet.xml", Library, library, false, true, false, true, out reverted, out failed);

            Assert.Contains(budget.RoleAssignments.Cast<SPRoleAssignment>(), a => a.Member.Name == "Carol Clark");
        }

        [Fact]
        public void AnXmlFileThatIsNoSnapshotIsRejected()
        {
            Farm.Web(Farm.RootWeb).GetFolder("Snapshots").Files.Add("other.xml", System.Text.Encoding.UTF8.GetBytes("<snapshot><Farm /></snapshot>"), true);

            Exception ex = Assert.Throws<Exception>(() => PermissionsSnapshotData.LoadSnapshot(Library + "/other.xml"));

            Assert.Equal("Not a valid snapshot file", ex.Message);
        }
    }
}
