/*
 * Checks which web applications ApplicationManager places under the single farm node of its
 * hierarchy tree. This depends on the caller's UserFeature rights and on whether the content
 * databases could be verified.
 */
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data;
using Xunit;

namespace FENSAREX.SharePoint.Core.SPEM.Tests
{
    public class HierarchyTests
    {
        public HierarchyTests()
        {
            Farm.Reset();
        }

        [Fact]
        public void FarmHierarchyListsTheContentWebApplicationsAndHidesCentralAdministration()
        {
            ApplicationManager manager = new ApplicationManager();

            // FullExecute grants every right. The test expects the farm node to hold only the
            // Intranet application, so Central Administration is left out.
            NodeDataCollection tree = manager.GetFarmHierarchyWebApps(new UserFeature { FullExecute = true });

            NodeData farm = tree.Cast<NodeData>().Single();
            Assert.Equal(NodeDataType.Farm, farm.Type);
            NodeData webApp = farm.Children.Cast<NodeData>().Single();
            Assert.Equal("Intranet", webApp.Title);
            Assert.Equal(Farm.IntranetApp, webApp.WebAppGuid);
        }

        [Fact]
        public void UserWithoutRightsOnAWebApplicationDoesNotSeeIt()
        {
            ApplicationManager manager = new ApplicationManager();

            // A UserFeature with no rights set still gets the farm node, but no web application
            // under it.
            NodeDataCollection tree = manager.GetFarmHierarchyWebApps(new UserFeature());

            Assert.Empty(tree.Cast<NodeData>().Single().Children.Cast<NodeData>());
        }

        [Fact]
        public void WebApplicationsWhoseContentDatabasesCannotBeVerifiedAreLeftOut()
        {
            ApplicationManager manager = new ApplicationManager();
            UserFeature everything = new UserFeature { FullExecute = true };

            // No SQL Server answers for the content databases, so none verifies.
            manager.InitDatabaseManager(true, everything);

            // Once verification has run and failed, the intranet application is listed in
            // NonVerifiedWebApps, and GetFarmHierarchySites leaves it out.
            Assert.Contains(Farm.IntranetApp, manager.NonVerifiedWebApps);
            Assert.Empty(manager.GetFarmHierarchySites(everything).Cast<NodeData>().Single().Children.Cast<NodeData>());
        }
    }
}
