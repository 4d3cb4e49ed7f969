using System;
using System.Data;
using System.Reflection;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxTreeList;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using Xunit;

namespace FENSAREX.SharePoint.WebApp.SPEM.Tests
{
    /// <summary>
    /// Wizard steps of the pages, run on their own controls (the repository database is not needed for them).
    /// </summary>
    public class WizardPageTests
    {
        /// <summary>
        /// Step 3 of the item permission replicator with one item that has its own permissions and one that
        /// inherits them; the rows are prepared as the tree list shows them.
        /// </summary>
        private sealed class ItemReplicator : ItemPermReplicator
        {
            public static ASPxTreeList StepThree(Guid unique, Guid inherited)
            {
                Guid list = Guid.NewGuid();
                DataTable items = new DataTable();
                items.Columns.Add("DocGuid", typeof(Guid));
                items.Columns.Add("ParentGuid", typeof(Guid));
                items.Columns.Add("DocScopeGuid", typeof(Guid));
                items.Columns.Add("ParentDocScopeGuid", typeof(Guid));
                items.Rows.Add(unique, Guid.Empty, Guid.NewGuid(), list);
                items.Rows.Add(inherited, Guid.Empty, list, list);

                ItemReplicator page = new ItemReplicator();
                page.DxTreeListStep3 = new ASPxTreeList { KeyFieldName = "DocGuid", ParentFieldName = "ParentGuid", DataSource = items };
                page.DxTreeListStep3.DataBind();
                foreach (TreeListNode node in page.DxTreeListStep3.Nodes)
                {
                    page.DxTreeListStep3_HtmlRowPrepared(page.DxTreeListStep3, new TreeListHtmlRowEventArgs(node, new TableRow()));
                }
                return page.DxTreeListStep3;
            }
        }

        /// <summary>
        /// The permissions snapshot page when step 3 of a revert has been passed and step 4 is set up.
        /// </summary>
        private sealed class Snapshot : PermissionsSnapshot
        {
            public static Snapshot RevertStepFour()
            {
                Snapshot page = new Snapshot();
                PermissionsSnapshotSessionData data = new PermissionsSnapshotSessionData("Permissions Snapshot");
                data.SnapshotAction = SnapshotActionType.Revert;
                data.SelectedNodeType = "Site";
                data.SelectedNodeName = "Team Site";
                data.SelectedNodeUrl = "http://127.0.0.1/sites/team";
                typeof(PermissionsSnapshot).GetField("propSessionDataObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, data);

                page.PanelStep1Wizard = new Panel();
                page.PanelCreateStep2 = new Panel();
                page.PanelCreateStep3 = new Panel();
                page.PanelRevertStep2 = new Panel();
                page.PanelRevertStep3 = new Panel();
                page.PanelRevertStep4 = new Panel();
                page.PanelResultsWizard = new Panel();
                page.DxLabelRevertStep4MainTitle = new ASPxLabel();
                page.DxLabelRevertStep4Name = new ASPxLabel();
                page.DxLabelRevertStep4SubTitle = new ASPxLabel();
                page.RevertStep4InfoHeading = new HtmlGenericControl("h3");
                page.RevertStep4InfoSpan = new HtmlGenericControl("span");
                page.DxLabelRevertSelectedObject = new ASPxLabel();
                page.DxLinkRevertSelectedObjectUrl = new DevExpress.Web.ASPxEditors.ASPxHyperLink();
                page.CheckIncludeChildObjectsRevert = new ASPxCheckBox { Checked = true };
                page.DxLabelRevertIncludeChildObjects = new ASPxLabel();

                typeof(PermissionsSnapshot).GetMethod("SetupStep4", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
                return page;
            }

            public bool StepThreeShown { get { return PanelRevertStep3.Visible; } }
            public bool StepFourShown { get { return PanelRevertStep4.Visible; } }
            public string SelectedObject { get { return DxLabelRevertSelectedObject.Text; } }
        }

        [Fact]
        public void ItemReplicatorLetsStepThreeSelectOnlyTheItemWithItsOwnPermissions()
        {
            Guid unique = Guid.NewGuid();
            Guid inherited = Guid.NewGuid();

            ASPxTreeList tree = ItemReplicator.StepThree(unique, inherited);

            // Step 3 goes on only with an item that has unique permissions, so that item must be selectable.
            Assert.True(tree.FindNodesByFieldValue("DocGuid", unique)[0].AllowSelect);
            Assert.False(tree.FindNodesByFieldValue("DocGuid", inherited)[0].AllowSelect);
        }

        [Fact]
        public void SnapshotRevertStepFourShowsItsPanelWithTheRevertButton()
        {
            Snapshot page = Snapshot.RevertStepFour();

            Assert.True(page.StepFourShown);
            Assert.False(page.StepThreeShown);
            Assert.Equal("Site - Team Site", page.SelectedObject);
        }
    }
}
