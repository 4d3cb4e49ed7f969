using System;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace FENSAREX.SharePoint.WebApp.SPEM.Tests
{
    /// <summary>
    /// Session classes run on the sample farm of examples/spem-core (intranet root web with the "Shared Documents"
    /// library, the "Human Resources" sub-web at /hr, the "Projects" site collection).
    /// </summary>
    public class SessionDataTests
    {
        private static readonly Guid IntranetSite = new Guid("5a000000-0000-4000-8000-000000000001");
        private static readonly Guid RootWeb = new Guid("5b000000-0000-4000-8000-000000000001");
        private static readonly Guid HrWeb = new Guid("5b000000-0000-4000-8000-000000000002");
        private static readonly Guid ProjectsSite = new Guid("5a000000-0000-4000-8000-000000000002");
        private static readonly Guid ProjectsWeb = new Guid("5b000000-0000-4000-8000-000000000004");
        private static readonly Guid SharedDocuments = new Guid("1c000000-0000-4000-8000-000000000001");
        private static readonly Guid Announcements = new Guid("1c000000-0000-4000-8000-000000000003");
        private const int Budget = 3;

        public SessionDataTests()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spem-core");
            SPFarm.Reload(Path.Combine(dir, "farm.xml"));
            PrincipalContext.ReloadDirectory(Path.Combine(dir, "directory.xml"));
        }

        private static SPListItem BudgetItem()
        {
            return new SPSite(IntranetSite).OpenWeb(RootWeb).Lists[SharedDocuments].GetItemById(Budget);
        }

        private static string Assignments(SPRoleAssignmentCollection assignments)
        {
            return string.Join(", ", assignments.Cast<SPRoleAssignment>()
                .Select(a => a.Member.Name + "=" + string.Join("+", a.RoleDefinitionBindings.Cast<SPRoleDefinition>().Select(d => d.Name)))
                .OrderBy(s => s));
        }

        private sealed class ItemReplication : ItemPermReplicatorData
        {
            public void Run()
            {
                Process(new ApplicationManager(), null);
            }
        }

        private sealed class Audit : SecurityAuditData
        {
            public Audit(Guid web, Guid list, int item)
            {
                SiteGuid = IntranetSite;
                WebGuid = web;
                ListGuid = list;
                ItemID = item;
                ShowSecurityGroups = true;
                ProcessItemAudit(new SecurityManager((XmlDocument)null), new ApplicationManager());
            }

            public string ListUrl { get { return ListDefaultViewUrl; } }

            public string SecurityGroups
            {
                get { return string.Join(", ", SecurityGroupsMembers.Select(g => g.Name + "=" + g.Permissions)); }
            }
        }

        [Fact]
        public void ItemReplicationReplacesThePermissionsOfAnItemThatAlreadyHasItsOwn()
        {
            // Budget.xlsx has its own permissions (Intranet Owners, Carol); the permissions of the Projects web are
            // copied onto it, of which Bob's Read is found in the intranet.
            ItemReplication replication = new ItemReplication();
            replication.CurrentPermissionSet = new PermSet(new SPSite(ProjectsSite).OpenWeb(ProjectsWeb).RoleAssignments);
            replication.TargetSite = new NodeData(Guid.Empty, Guid.Empty, IntranetSite, RootWeb, "Intranet", "", NodeDataType.Web);
            replication.TargetListGuid = SharedDocuments;
            replication.TargetItemsDataTable = new DataTable();
            replication.ResultsItemsDataTable = new DataTable();
            foreach (string column in new[] { "ItemID", "Active", "SecurityImageUrl", "Status", "Message" })
            {
                replication.ResultsItemsDataTable.Columns.Add(column, column == "ItemID" ? typeof(int) : column == "Active" ? typeof(bool) : typeof(string));
            }
            replication.ResultsItemsDataTable.Rows.Add(Budget, true);

            replication.Run();

            Assert.Equal(Common.GridCompleted, replication.ResultsItemsDataTable.Rows[0]["Status"]);
            Assert.Equal("Bob Brown=Read", Assignments(BudgetItem().RoleAssignments));
        }

        [Fact]
        public void ItemAuditShowsTheDomainGroupWithThePermissionsGrantedOnTheItem()
        {
            // The Sales Team domain group reaches the intranet web only through the Intranet Visitors group.
            SPListItem item = BudgetItem();
            SPRoleAssignment sales = new SPRoleAssignment(item.ParentList.ParentWeb.SiteUsers[@"CONTOSO\sales"]);
            sales.RoleDefinitionBindings.Add(item.ParentList.ParentWeb.RoleDefinitions["Contribute"]);
            item.RoleAssignments.Add(sales);

            Audit audit = new Audit(RootWeb, SharedDocuments, Budget);

            Assert.Equal("Sales Team=Contribute", audit.SecurityGroups);
        }

        [Fact]
        public void ItemAuditOnASubWebLinksToTheListOnce()
        {
            Audit audit = new Audit(HrWeb, Announcements, 1);

            Assert.Equal("http://intranet.contoso.local/hr/Lists/Announcements/AllItems.aspx", audit.ListUrl);
        }
    }
}
