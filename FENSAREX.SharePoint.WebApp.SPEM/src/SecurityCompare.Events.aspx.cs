/*
 * Handles the events of a multi-step wizard that compares the security of a source with a target,
 * and lets the user export reports and download permission snapshots. Steps 1 to 3 choose the
 * source: an audit file or a site, then a list, then items. Steps 4 to 6 do the same for the
 * target. Next buttons move one step ahead, while Run buttons skip ahead: on the source side they
 * jump to step 4, and on the target side they start the comparison as a long-running operation.
 * Every handler reads and writes the shared SessionDataObject, which is usually passed to
 * SaveSessionState after a step changes. Cancel and Exit clear the session state and redirect to
 * Default.aspx.
 */
using System;
using System.Linq;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTreeView;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using Resources = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SecurityCompare : FeatureBasePage
    {
        #region Events

        /// <summary>
        /// Maps the four export toolbar items to a ReportExportFormat, and other item names do
        /// nothing. The outer test ignores case but the switch compares exactly, so an item named
        /// "exportpdf" passes the if, hits the default case and returns without exporting.
        /// </summary>
        protected void DxToolbarResults_ItemClick(object source, MenuItemEventArgs e)
        {
            String name = e.Item.Name;

            if (name.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase) ||
                name.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase) ||
                name.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase) ||
                name.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase))
            {
                // Every switch case either assigns format or returns, so format is always assigned
                // when it is used below.
                ReportExportFormat format;

                switch (name)
                {
                    case "ExportCSV":
                        format = ReportExportFormat.CSV;
                        break;
                    case "ExportPDF":
                        format = ReportExportFormat.PDF;
                        break;
                    case "ExportRTF":
                        format = ReportExportFormat.RTF;
                        break;
                    case "ExportXLS":
                        format = ReportExportFormat.XLS;
                        break;
                    default:
                        return;
                }

                // The active results tab is written to the session object before ExportReport is
                // called with the chosen format.
                this.SetSessionReportValues();
                this.ExportReport(format);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the active results tab's Name into ReportName and its Text into ReportTitle on
        /// the session object, for use by the export that follows.
        /// </summary>
        private void SetSessionReportValues()
        {
            this.SessionDataObject.ReportName = this.DxPageControlResults.ActiveTabPage.Name;
            this.SessionDataObject.ReportTitle = this.DxPageControlResults.ActiveTabPage.Text;
        }
        #endregion
        #region Events

        /// <summary>
        /// A checked import radio shows the import panel and hides both the tree panel and the step
        /// 1 Next button, and an unchecked one does the reverse. RadioSourceTree_CheckedChanged
        /// applies the mirror rule, so the same layout results whichever of the two radios raises
        /// the event.
        /// </summary>
        protected void RadioSourceImport_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioSourceImport.Checked)
            {
                PanelSourceImport.Visible = true;
                PanelSourceTree.Visible = false;
                DxButtonStep1Next.Visible = false;
            }
            else
            {
                PanelSourceImport.Visible = false;
                PanelSourceTree.Visible = true;
                DxButtonStep1Next.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of RadioSourceImport_CheckedChanged: choosing the tree shows the tree panel and
        /// the step 1 Next button and hides the import panel.
        /// </summary>
        protected void RadioSourceTree_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioSourceTree.Checked)
            {
                PanelSourceImport.Visible = false;
                PanelSourceTree.Visible = true;
                DxButtonStep1Next.Visible = true;
            }
            else
            {
                PanelSourceImport.Visible = true;
                PanelSourceTree.Visible = false;
                DxButtonStep1Next.Visible = false;
            }
        }

        /// <summary>
        /// Same rule as the source radios, applied to the target panels and the step 4 Next button.
        /// </summary>
        protected void RadioTargetImport_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioTargetImport.Checked)
            {
                PanelTargetImport.Visible = true;
                PanelTargetTree.Visible = false;
                DxButtonStep4Next.Visible = false;
            }
            else
            {
                PanelTargetImport.Visible = false;
                PanelTargetTree.Visible = true;
                DxButtonStep4Next.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of RadioTargetImport_CheckedChanged for the target tree panel.
        /// </summary>
        protected void RadioTargetTree_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioTargetTree.Checked)
            {
                PanelTargetImport.Visible = false;
                PanelTargetTree.Visible = true;
                DxButtonStep4Next.Visible = true;
            }
            else
            {
                PanelTargetImport.Visible = true;
                PanelTargetTree.Visible = false;
                DxButtonStep4Next.Visible = false;
            }
        }

        /// <summary>
        /// Clears the session state before leaving, so the wizard does not keep the abandoned
        /// choices.
        /// </summary>
        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Step 2 is set up only if step 1 validates, but the session object is saved in both
        /// cases.
        /// </summary>
        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep1())
            {
                this.SetupStep2();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        /// <summary>
        /// Run on step 1 skips list and item selection and goes to target selection. An audit-file
        /// source goes on at once, but a site source must have unique role assignments. Otherwise
        /// an error is shown and the page stays on step 1, though the state is still saved.
        /// </summary>
        protected void DxButtonStep1Run_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep1())
            {
                bool proceed = true;

                if (this.SessionDataObject.SourceType == SourceType.AuditFile)
                {
                    this.SetupStep4();
                }
                else
                {
                    if (!this.SessionDataObject.SourcePermSet.WebHasUniqueRoleAssignments)
                    {
                        proceed = false;
                        this.DxLabelStep1Error.Text = Resources.Global.SiteHasNoUniqueSecurityErrorMessage;
                    }

                    if (proceed)
                    {
                        this.SetupStep4();
                    }
                }
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Previous buttons only rebuild the earlier step and do not call SaveSessionState, unlike
        /// the Next and Run handlers.
        /// </summary>
        protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep1();
        }

        /// <summary>
        /// Exactly one list must be selected in the grid. Zero or several rows set an error and
        /// return without saving state; for example, two selected rows give Count 2 and the
        /// multiple-selection message.
        /// </summary>
        protected void DxButtonStep2Next_Click(object sender, EventArgs e)
        {
            var guids = this.DxGridViewStep2.GetSelectedFieldValues("ListGuid");
            if (guids.Count == 0)
            {
                this.DxLabelStep2Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionNoInputErrorMessage;
                return;
            }

            if (guids.Count > 1)
            {
                this.DxLabelStep2Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionMultipleErrorMessage;
                return;
            }

            // The grid value is converted through its string form. The Guid(string) constructor
            // throws FormatException if that text is not in a GUID format.
            this.SessionDataObject.SourcePermSet.ListGuid = new Guid(guids[0].ToString());
            // ListGuid must be set before this call, and SourceItems is read right after it.
            this.SessionDataObject.ProcessSourceListSelection(this.CurrentAppManager);

            // Counts the items with unique security. For example, a list of five items where none
            // has unique security gives 0, so the error is shown and step 3 is never reached.
            if (this.SessionDataObject.SourceItems.Count(o => o.HasUniqueSecurity) == 0)
            {
                this.DxLabelStep2Error.Text = Resources.Global.ListHasNoItemsWithUniqueSecurityErrorMessage;
                return;
            }

            // ObjectType becomes List only after every check has passed, just before moving to
            // step 3.
            this.SessionDataObject.SourcePermSet.ObjectType = ObjectType.List;
            this.SetupStep3();

            this.SaveSessionState(this.SessionDataObject);
        }

        /// <summary>
        /// Run on step 2 checks that the list itself has unique role assignments, not its items,
        /// and then jumps to target selection. Unlike Next, every branch falls through to the save
        /// at the end.
        /// </summary>
        protected void DxButtonStep2Run_Click(object sender, EventArgs e)
        {
            var guids = this.DxGridViewStep2.GetSelectedFieldValues("ListGuid");
            if (guids.Count == 0)
            {
                this.DxLabelStep2Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionNoInputErrorMessage;
            }
            else if (guids.Count > 1)
            {
                this.DxLabelStep2Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionMultipleErrorMessage;
            }
            else
            {
                this.SessionDataObject.SourcePermSet.ListGuid = new Guid(guids[0].ToString());
                this.SessionDataObject.ProcessSourceListSelection(this.CurrentAppManager);
                // ObjectType is set before the unique-assignment check, so it stays List and is
                // saved even when the error is shown.
                this.SessionDataObject.SourcePermSet.ObjectType = ObjectType.List;

                if (!this.SessionDataObject.SourcePermSet.ListHasUniqueRoleAssignments)
                {
                    this.DxLabelStep2Error.Text = Resources.Global.ListHasNoUniqueSecurityErrorMessage;
                }
                else
                {
                    this.SetupStep4();
                }
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep2();
        }

        /// <summary>
        /// Step 4 is set up only when step 3 validates, and the state is saved either way.
        /// </summary>
        protected void DxButtonStep3Next_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep3())
            {
                this.SetupStep4();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep3();
        }

        /// <summary>
        /// Step 5 is set up only when step 4 validates, and the state is saved either way.
        /// </summary>
        protected void DxButtonStep4Next_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep4())
            {
                this.SetupStep5();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        /// <summary>
        /// Run on step 4 starts the comparison. An audit-file target starts it at once, while a
        /// site target must first have unique role assignments. On success nothing is saved here,
        /// because saving happens inside the delegate after Process. If ValidateStep4 fails, this
        /// handler does not save at all.
        /// </summary>
        protected void DxButtonStep4Run_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep4())
            {
                bool proceed = true;

                if (this.SessionDataObject.TargetType == SourceType.AuditFile)
                {
                    // The leading HTML is built from the feature title and stored on the session
                    // object. It is then passed to DoLongRunningOperation together with
                    // ProcessTrailingHtml and the feature URL.
                    this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                    base.DoLongRunningOperation(
                        this.SessionDataObject.ProcessLeadingHtml,
                        this.SessionDataObject.ProcessTrailingHtml,
                        this.CurrentUserFeature.Url,
                        true,
                        delegate
                        {
                            // Process runs inside the delegate, and the session object is saved
                            // only after it returns, so the saved state includes whatever Process
                            // wrote.
                            this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                            this.SaveSessionState(this.SessionDataObject);
                        });
                }
                else 
                {
                    // A target site without unique role assignments shows the error and saves
                    // state, and proceed stays false so no operation starts.
                    if (!this.SessionDataObject.TargetPermSet.WebHasUniqueRoleAssignments)
                    {
                        proceed = false;
                        this.DxLabelStep4Error.Text = Resources.Global.SiteHasNoUniqueSecurityErrorMessage;
                        this.SaveSessionState(this.SessionDataObject);
                    }
                    if (proceed)
                    {
                        this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                        base.DoLongRunningOperation(
                            this.SessionDataObject.ProcessLeadingHtml,
                            this.SessionDataObject.ProcessTrailingHtml,
                            this.CurrentUserFeature.Url,
                            true,
                            delegate
                            {
                                this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                                this.SaveSessionState(this.SessionDataObject);
                            });
                    }
                }
            }
        }

        protected void DxButtonStep5Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep5Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep4();
        }

        /// <summary>
        /// Target-side mirror of DxButtonStep2Next_Click. It uses grid 5, TargetPermSet and
        /// TargetItems, and advances to step 6 when at least one target item has unique security.
        /// </summary>
        protected void DxButtonStep5Next_Click(object sender, EventArgs e)
        {
            var guids = this.DxGridViewStep5.GetSelectedFieldValues("ListGuid");
            if (guids.Count == 0)
            {
                this.DxLabelStep5Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionNoInputErrorMessage;
                return;
            }

            if (guids.Count > 1)
            {
                this.DxLabelStep5Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionMultipleErrorMessage;
                return;
            }

            // As on the source side, ListGuid must be set before ProcessTargetListSelection, and
            // TargetItems is read right after it.
            this.SessionDataObject.TargetPermSet.ListGuid = new Guid(guids[0].ToString());
            this.SessionDataObject.ProcessTargetListSelection(this.CurrentAppManager);

            if (this.SessionDataObject.TargetItems.Count(o => o.HasUniqueSecurity) == 0)
            {
                this.DxLabelStep5Error.Text = Resources.Global.ListHasNoItemsWithUniqueSecurityErrorMessage;
                return;
            }

            this.SessionDataObject.TargetPermSet.ObjectType = ObjectType.List;
            this.SetupStep6();

            this.SaveSessionState(this.SessionDataObject);
        }

        /// <summary>
        /// Target-side mirror of DxButtonStep2Run_Click, except that success starts the comparison
        /// instead of moving to another step. Because there is no common save at the end, each
        /// error branch saves the state itself.
        /// </summary>
        protected void DxButtonStep5Run_Click(object sender, EventArgs e)
        {
            var guids = this.DxGridViewStep5.GetSelectedFieldValues("ListGuid");
            if (guids.Count == 0)
            {
                this.DxLabelStep5Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionNoInputErrorMessage;
                this.SaveSessionState(this.SessionDataObject);
            }
            else if (guids.Count > 1)
            {
                this.DxLabelStep5Error.Text = Resources.SecurityCompare.ComparisonListLibrarySelectionMultipleErrorMessage;
                this.SaveSessionState(this.SessionDataObject);
            }
            else
            {
                this.SessionDataObject.TargetPermSet.ListGuid = new Guid(guids[0].ToString());
                this.SessionDataObject.ProcessTargetListSelection(this.CurrentAppManager);
                // ObjectType is set to List before the unique-assignment check, so it is saved
                // even when the error branch runs.
                this.SessionDataObject.TargetPermSet.ObjectType = ObjectType.List;

                if (!this.SessionDataObject.TargetPermSet.ListHasUniqueRoleAssignments)
                {
                    this.DxLabelStep5Error.Text = Resources.Global.ListHasNoUniqueSecurityErrorMessage;
                    this.SaveSessionState(this.SessionDataObject);
                }
                else
                {
                    // Same launch sequence as in step 4: store the leading HTML, then run Process
                    // and save the state inside the delegate.
                    this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                    base.DoLongRunningOperation(
                        this.SessionDataObject.ProcessLeadingHtml,
                        this.SessionDataObject.ProcessTrailingHtml,
                        this.CurrentUserFeature.Url,
                        true,
                        delegate
                        {
                            this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                            this.SaveSessionState(this.SessionDataObject);
                        });
                }
            }
        }

        protected void DxButtonStep6Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep6Previous_Click(object sender, EventArgs e)
        {
            this.SetupStep5();
        }

        /// <summary>
        /// Run on step 6 starts the comparison only when ValidateStep6 passes; a failed validation
        /// just saves the state.
        /// </summary>
        protected void DxButtonStep6Run_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep6())
            {
                this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                base.DoLongRunningOperation(
                    this.SessionDataObject.ProcessLeadingHtml,
                    this.SessionDataObject.ProcessTrailingHtml,
                    this.CurrentUserFeature.Url,
                    true,
                    delegate
                    {
                        this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                        this.SaveSessionState(this.SessionDataObject);
                    });
            }
            else
            {
                this.SaveSessionState(this.SessionDataObject);
            }
        }

        /// <summary>
        /// New clears the state and reopens the feature's own URL, whereas Exit goes to
        /// Default.aspx.
        /// </summary>
        protected void DxButtonResultsNew_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl(this.CurrentUserFeature.Url);
        }

        protected void DxButtonResultsExit_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        /// <summary>
        /// Only site and list nodes whose HasUniqueRoleAssignments is true remain checkable in the
        /// source tree, and every other node type loses its checkbox. For example, a List node with
        /// no unique assignments gets AllowCheck false. Nodes whose DataItem is not a NodeData are
        /// left unchanged.
        /// </summary>
        protected void DxTreeViewFarmSource_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode item = e.Node;

            if (item.DataItem != null && item.DataItem is NodeData)
            {
                var nodeData = (NodeData) item.DataItem;

                if (nodeData.Type == NodeDataType.Site || nodeData.Type == NodeDataType.List)
                {
                    if (!nodeData.HasUniqueRoleAssignments)
                    {
                        item.AllowCheck = false;
                    }
                }
                else
                {
                    item.AllowCheck = false;
                }
            }
        }

        protected void DxTreeListStep3_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
        {
        }

        /// <summary>
        /// Applies the same checkability rule as the source tree to the target tree.
        /// </summary>
        protected void DxTreeViewFarmTarget_NodeDataBound(object source, TreeViewNodeEventArgs e)
        {
            TreeViewNode item = e.Node;

            if (item.DataItem != null && item.DataItem is NodeData)
            {
                var nodeData = (NodeData) item.DataItem;

                if (nodeData.Type == NodeDataType.Site || nodeData.Type == NodeDataType.List)
                {
                    if (!nodeData.HasUniqueRoleAssignments)
                    {
                        item.AllowCheck = false;
                    }
                }
                else
                {
                    item.AllowCheck = false;
                }
            }
        }

        protected void DxTreeListStep6_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
        {
        }

        #endregion

        #region Snapshots Protected Methods

        /// <summary>
        /// Downloads the source permission set as an XML file. The name gets a prefix from
        /// ObjectType, so ExportFileName "perms.xml" for a list becomes "List_perms.xml", and other
        /// object types keep the name unprefixed.
        /// </summary>
        protected void DxButtonSaveSourceSnapshot_Click(object sender, EventArgs e)
        {
            var file = this.ExportFileName;

            if (this.SessionDataObject.SourcePermSet.ObjectType == ObjectType.Site)
            {
                file = "Site_" + file;
            }
            else if (this.SessionDataObject.SourcePermSet.ObjectType == ObjectType.List)
            {
                file = "List_" + file;
            }
            else if (this.SessionDataObject.SourcePermSet.ObjectType == ObjectType.Item)
            {
                file = "Item_" + file;
            }

            // The seven Include flags are copied from the checkboxes before Export, so the XML
            // reflects the options ticked at the moment of download.
            this.SessionDataObject.SourcePermSet.IncludeWebAppPolicyRoles = this.DxCheckSourcePolicyRoles.Checked;
            this.SessionDataObject.SourcePermSet.IncludeWebAppPolicies = this.DxCheckSourcePolicies.Checked;
            this.SessionDataObject.SourcePermSet.IncludeSiteAdministrators = this.DxCheckSourceSiteAdmins.Checked;
            this.SessionDataObject.SourcePermSet.IncludeRoleDefinitions = this.DxCheckSourceRoleDefs.Checked;
            this.SessionDataObject.SourcePermSet.IncludeUsers = this.DxCheckSourceUsers.Checked;
            this.SessionDataObject.SourcePermSet.IncludeGroups = this.DxCheckSourceGroups.Checked;
            this.SessionDataObject.SourcePermSet.IncludeRoleAssignments = this.DxCheckSourcePermissions.Checked;

            var doc = this.SessionDataObject.SourcePermSet.Export();
            // The XML text is encoded as UTF-8 bytes and written as an attachment. Flush and Close
            // then end the output for this request.
            var content = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);

            Response.ContentType = "application/xml";
            Response.AppendHeader("content-disposition", "attachment; filename=" + file);
            Response.BinaryWrite(content);
            Response.Flush();
            Response.Close();
        }

        /// <summary>
        /// Target-side mirror of DxButtonSaveSourceSnapshot_Click, using TargetPermSet and the
        /// target checkboxes.
        /// </summary>
        protected void DxButtonSaveTargetSnapshot_Click(object sender, EventArgs e)
        {
            var file = this.ExportFileName;

            if (this.SessionDataObject.TargetPermSet.ObjectType == ObjectType.Site)
            {
                file = "Site_" + file;
            }
            else if (this.SessionDataObject.TargetPermSet.ObjectType == ObjectType.List)
            {
                file = "List_" + file;
            }
            else if (this.SessionDataObject.TargetPermSet.ObjectType == ObjectType.Item)
            {
                file = "Item_" + file;
            }

            this.SessionDataObject.TargetPermSet.IncludeWebAppPolicyRoles = this.DxCheckTargetPolicyRoles.Checked;
            this.SessionDataObject.TargetPermSet.IncludeWebAppPolicies = this.DxCheckTargetPolicies.Checked;
            this.SessionDataObject.TargetPermSet.IncludeSiteAdministrators = this.DxCheckTargetSiteAdmins.Checked;
            this.SessionDataObject.TargetPermSet.IncludeRoleDefinitions = this.DxCheckTargetRoleDefs.Checked;
            this.SessionDataObject.TargetPermSet.IncludeUsers = this.DxCheckTargetUsers.Checked;
            this.SessionDataObject.TargetPermSet.IncludeGroups = this.DxCheckTargetGroups.Checked;
            this.SessionDataObject.TargetPermSet.IncludeRoleAssignments = this.DxCheckTargetPermissions.Checked;

            var doc = this.SessionDataObject.TargetPermSet.Export();
            var content = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);

            Response.ContentType = "application/xml";
            Response.AppendHeader("content-disposition", "attachment; filename=" + file);
            Response.BinaryWrite(content);
            Response.Flush();
            Response.Close();
        }

        #endregion
    }
}
