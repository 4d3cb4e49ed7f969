/*
 * Drives the results and validation stages of a two-sided permission comparison wizard, then
 * exports one results grid on demand. Each validation method reads the user's choice for one side,
 * either one site from a web tree, one uploaded snapshot XML file or one item with unique
 * security, and writes it into the source or target permission set kept in the session object.
 * SetupResults later reads both permission sets and the comparison lists from that same session
 * object to fill headers, detail panels and seven grids. ExportReport hands the grid named by the
 * session's report name to an XtraReport generator, along with header lines built from both
 * permission sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using DevExpress.Web.ASPxTreeList;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SecurityCompare : FeatureBasePage
    {
        /// <summary>
        /// Builds the results view from session state alone, so both permission sets and the
        /// comparison lists must already be filled in before it runs. Each side's panels are
        /// cleared first and then filled according to its object type, so no text from an earlier
        /// comparison is left behind.
        /// </summary>
        private void SetupResults()
        {
            SessionDataObject.WizardStep = -1;
            DxLabelResultsName.Text = "Compare Permissions Results";

            #region "Source Object Set Up"

            // For the source, let's do the file stuff first.
            //
            PanelSourceFileDetails.Visible = false;
            // Blank placeholder image and empty strings are set first, so panels that the object
            // type leaves hidden hold no stale values from an earlier run.
            DxImagePanelSourceWebImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelSourceWebTitle.Text = "";
            DxLinkItemPanelSourceWebUrl.Text = "";
            DxLinkItemPanelSourceWebUrl.NavigateUrl = "";
            DxImagePanelSourceListImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelSourceListTitle.Text = "";
            DxTextPanelSourceListTitle.Text = "";
            DxLinkPanelSourceListUrl.NavigateUrl = "";
            DxImagePanelSourceItemImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelSourceItemTitle.Text = "";
            DxLinkPanelSourceItemUrl.Text = "";
            DxLinkPanelSourceItemUrl.NavigateUrl = "";
                
            // The file-name panel is shown only for snapshot imports; for a tree selection it
            // stays hidden from the reset above.
            if (SessionDataObject.SourceType == Core.SPEM.Data.SourceType.File)
            {
                PanelSourceFileDetails.Visible = true;
                DxTextPanelSourceFileName.Text = SessionDataObject.SourceFileName;
            }

            // Then, let's do the object type property stuff
            //
            if (SessionDataObject.SourcePermSet.ObjectType == Core.SPEM.Data.ObjectType.Web)
            {
                // The title label renders HTML, so URLs are attribute-encoded for href and titles
                // are HTML-encoded as text before they are placed into the markup.
                DxLabelResultsMainTitle.Text = string.Format("Site 1: <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.WebTitle));

                // For a web, only the web panel is filled and shown; the list and item panels keep
                // their blank values and are hidden.
                DxImagePanelSourceWebImage.ImageUrl = SessionDataObject.SourcePermSet.WebImageUrl;
                DxTextPanelSourceWebTitle.Text = SessionDataObject.SourcePermSet.WebTitle;
                DxLinkItemPanelSourceWebUrl.Text = SessionDataObject.SourcePermSet.WebUrl;
                DxLinkItemPanelSourceWebUrl.NavigateUrl = SessionDataObject.SourcePermSet.WebUrl;

                PanelSourceWebDetails.Visible = true;
                PanelSourceListDetails.Visible = false;
                PanelSourceItemDetails.Visible = false;
            } 
            else if (SessionDataObject.SourcePermSet.ObjectType == Core.SPEM.Data.ObjectType.List)
            {
                // The format arguments run web first ({0},{1}) and then list ({2},{3}), but the
                // sentence shows the list before the web it belongs to.
                DxLabelResultsMainTitle.Text = string.Format("Site 1 List: <i><a href='{2}' target='_blank'>{3}</a></i> In <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.WebTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.ListUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.ListTitle));

                DxImagePanelSourceWebImage.ImageUrl = SessionDataObject.SourcePermSet.WebImageUrl;
                DxTextPanelSourceWebTitle.Text = SessionDataObject.SourcePermSet.WebTitle;
                DxLinkItemPanelSourceWebUrl.Text = SessionDataObject.SourcePermSet.WebUrl;
                DxLinkItemPanelSourceWebUrl.NavigateUrl = SessionDataObject.SourcePermSet.WebUrl;

                DxImagePanelSourceListImage.ImageUrl = SessionDataObject.SourcePermSet.ListImageUrl;
                DxTextPanelSourceListTitle.Text = SessionDataObject.SourcePermSet.ListTitle;
                DxLinkPanelSourceListUrl.Text = SessionDataObject.SourcePermSet.ListUrl;
                DxLinkPanelSourceListUrl.NavigateUrl = SessionDataObject.SourcePermSet.ListUrl;

                PanelSourceWebDetails.Visible = true;
                PanelSourceListDetails.Visible = true;
                PanelSourceItemDetails.Visible = false;
            }
            else if (SessionDataObject.SourcePermSet.ObjectType == Core.SPEM.Data.ObjectType.Item)
            {
                // Item, list and web fill arguments {4}/{5}, {2}/{3} and {0}/{1}, so the sentence
                // reads item, then list, then web. All three detail panels are filled and shown.
                DxLabelResultsMainTitle.Text = string.Format("Site 1 Item: <i><a href='{4}' target='_blank'>{5}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i> On <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.WebTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.ListUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.ListTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.SourcePermSet.ItemUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.SourcePermSet.ItemDisplayText));

                DxImagePanelSourceWebImage.ImageUrl = SessionDataObject.SourcePermSet.WebImageUrl;
                DxTextPanelSourceWebTitle.Text = SessionDataObject.SourcePermSet.WebTitle;
                DxLinkItemPanelSourceWebUrl.Text = SessionDataObject.SourcePermSet.WebUrl;
                DxLinkItemPanelSourceWebUrl.NavigateUrl = SessionDataObject.SourcePermSet.WebUrl;

                DxImagePanelSourceListImage.ImageUrl = SessionDataObject.SourcePermSet.ListImageUrl;
                DxTextPanelSourceListTitle.Text = SessionDataObject.SourcePermSet.ListTitle;
                DxLinkPanelSourceListUrl.Text = SessionDataObject.SourcePermSet.ListUrl;
                DxLinkPanelSourceListUrl.NavigateUrl = SessionDataObject.SourcePermSet.ListUrl;

                DxImagePanelSourceItemImage.ImageUrl = SessionDataObject.SourcePermSet.ItemImageUrl;
                DxTextPanelSourceItemTitle.Text = SessionDataObject.SourcePermSet.ItemDisplayText;
                DxLinkPanelSourceItemUrl.Text = SessionDataObject.SourcePermSet.ItemUrl;
                DxLinkPanelSourceItemUrl.NavigateUrl = SessionDataObject.SourcePermSet.ItemUrl;

                PanelSourceWebDetails.Visible = true;
                PanelSourceListDetails.Visible = true;
                PanelSourceItemDetails.Visible = true;
            }

            #endregion

            #region "Target Object Set Up"

            // For the target, let's do the file stuff first.
            //
            PanelTargetFileDetails.Visible = false;
            // Same reset as the source side, applied to the target controls before the target
            // panels are filled.
            DxImagePanelTargetWebImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelTargetWebTitle.Text = "";
            DxLinkItemPanelTargetWebUrl.Text = "";
            DxLinkItemPanelTargetWebUrl.NavigateUrl = "";
            DxImagePanelTargetListImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelTargetListTitle.Text = "";
            DxTextPanelTargetListTitle.Text = "";
            DxLinkPanelTargetListUrl.NavigateUrl = "";
            DxImagePanelTargetItemImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
            DxTextPanelTargetItemTitle.Text = "";
            DxLinkPanelTargetItemUrl.Text = "";
            DxLinkPanelTargetItemUrl.NavigateUrl = "";

            // The target file-name panel appears only when the target came from an uploaded
            // snapshot.
            if (SessionDataObject.TargetType == Core.SPEM.Data.SourceType.File)
            {
                PanelTargetFileDetails.Visible = true;
                DxTextPanelTargetFileName.Text = SessionDataObject.TargetFileName;
            }

            // Then, let's do the object type property stuff
            //
            if (SessionDataObject.TargetPermSet.ObjectType == Core.SPEM.Data.ObjectType.Web)
            {
                // The target heading goes into the subtitle label, while the source heading goes
                // into the main title, with the same encoding rules.
                DxLabelResultsSubTitle.Text = string.Format("Site 2: <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.WebTitle));

                DxImagePanelTargetWebImage.ImageUrl = SessionDataObject.TargetPermSet.WebImageUrl;
                DxTextPanelTargetWebTitle.Text = SessionDataObject.TargetPermSet.WebTitle;
                DxLinkItemPanelTargetWebUrl.Text = SessionDataObject.TargetPermSet.WebUrl;
                DxLinkItemPanelTargetWebUrl.NavigateUrl = SessionDataObject.TargetPermSet.WebUrl;

                PanelTargetWebDetails.Visible = true;
                PanelTargetListDetails.Visible = false;
                PanelTargetItemDetails.Visible = false;
            }
            else if (SessionDataObject.TargetPermSet.ObjectType == Core.SPEM.Data.ObjectType.List)
            {
                // The target list heading uses the same argument order as the source: web in
                // {0},{1} and list in {2},{3}.
                DxLabelResultsSubTitle.Text = string.Format("Site 2 List: <i><a href='{2}' target='_blank'>{3}</a></i> In <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.WebTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.ListUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.ListTitle));

                DxImagePanelTargetWebImage.ImageUrl = SessionDataObject.TargetPermSet.WebImageUrl;
                DxTextPanelTargetWebTitle.Text = SessionDataObject.TargetPermSet.WebTitle;
                DxLinkItemPanelTargetWebUrl.Text = SessionDataObject.TargetPermSet.WebUrl;
                DxLinkItemPanelTargetWebUrl.NavigateUrl = SessionDataObject.TargetPermSet.WebUrl;

                DxImagePanelTargetListImage.ImageUrl = SessionDataObject.TargetPermSet.ListImageUrl;
                DxTextPanelTargetListTitle.Text = SessionDataObject.TargetPermSet.ListTitle;
                DxLinkPanelTargetListUrl.Text = SessionDataObject.TargetPermSet.ListUrl;
                DxLinkPanelTargetListUrl.NavigateUrl = SessionDataObject.TargetPermSet.ListUrl;

                PanelTargetWebDetails.Visible = true;
                PanelTargetListDetails.Visible = true;
                PanelTargetItemDetails.Visible = false;
            }
            else if (SessionDataObject.TargetPermSet.ObjectType == Core.SPEM.Data.ObjectType.Item)
            {
                // Target item heading and panels mirror the source item case, with all three
                // target detail panels made visible.
                DxLabelResultsSubTitle.Text = string.Format("Site 2 Item: <i><a href='{4}' target='_blank'>{5}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i> On <i><a href='{0}' target='_blank'>{1}</a></i>.",
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.WebUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.WebTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.ListUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.ListTitle),
                                                                 SPHttpUtility.HtmlUrlAttributeEncode(SessionDataObject.TargetPermSet.ItemUrl),
                                                                 SPHttpUtility.HtmlEncode(SessionDataObject.TargetPermSet.ItemDisplayText));

                DxImagePanelTargetWebImage.ImageUrl = SessionDataObject.TargetPermSet.WebImageUrl;
                DxTextPanelTargetWebTitle.Text = SessionDataObject.TargetPermSet.WebTitle;
                DxLinkItemPanelTargetWebUrl.Text = SessionDataObject.TargetPermSet.WebUrl;
                DxLinkItemPanelTargetWebUrl.NavigateUrl = SessionDataObject.TargetPermSet.WebUrl;

                DxImagePanelTargetListImage.ImageUrl = SessionDataObject.TargetPermSet.ListImageUrl;
                DxTextPanelTargetListTitle.Text = SessionDataObject.TargetPermSet.ListTitle;
                DxLinkPanelTargetListUrl.Text = SessionDataObject.TargetPermSet.ListUrl;
                DxLinkPanelTargetListUrl.NavigateUrl = SessionDataObject.TargetPermSet.ListUrl;

                DxImagePanelTargetItemImage.ImageUrl = SessionDataObject.TargetPermSet.ItemImageUrl;
                DxTextPanelTargetItemTitle.Text = SessionDataObject.TargetPermSet.ItemDisplayText;
                DxLinkPanelTargetItemUrl.Text = SessionDataObject.TargetPermSet.ItemUrl;
                DxLinkPanelTargetItemUrl.NavigateUrl = SessionDataObject.TargetPermSet.ItemUrl;

                PanelTargetWebDetails.Visible = true;
                PanelTargetListDetails.Visible = true;
                PanelTargetItemDetails.Visible = true;
            }

            #endregion

            // Each of the seven grids follows the same pattern: page size from the current user's
            // default, data source from the matching comparison list, DataBind, then a title
            // carrying the row count.
            DxGridViewWebAppPolicyRoles.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewWebAppPolicyRoles.DataSource = SessionDataObject.PermCompare.PolicyRoles;

            DxGridViewWebAppPolicyRoles.DataBind();

            // "N0" formats the count with group separators and no decimals, so 1234 rows shows as
            // "Web Application Policy Roles (1,234)" under a culture that uses commas.
            DxGridViewWebAppPolicyRoles.SettingsText.Title = string.Format("Web Application Policy Roles ({0})",
                SessionDataObject.PermCompare.PolicyRoles.Count.ToString("N0"));

            DxGridViewWebAppPolicies.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewWebAppPolicies.DataSource = SessionDataObject.PermCompare.Policies;

            DxGridViewWebAppPolicies.DataBind();

            DxGridViewWebAppPolicies.SettingsText.Title = string.Format("Web Application Policies ({0})",
                SessionDataObject.PermCompare.Policies.Count.ToString("N0"));

            DxGridViewSiteAdmins.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewSiteAdmins.DataSource = SessionDataObject.PermCompare.SiteAdministrators;

            DxGridViewSiteAdmins.DataBind();

            DxGridViewSiteAdmins.SettingsText.Title = string.Format("Site Collection Administrators ({0})",
                SessionDataObject.PermCompare.SiteAdministrators.Count.ToString("N0"));

            DxGridViewRoleDefs.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewRoleDefs.DataSource = SessionDataObject.PermCompare.RoleDefinitions;

            DxGridViewRoleDefs.DataBind();

            DxGridViewRoleDefs.SettingsText.Title = string.Format("Permission Levels ({0})",
                SessionDataObject.PermCompare.RoleDefinitions.Count.ToString("N0"));

            DxGridViewUsers.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewUsers.DataSource = SessionDataObject.PermCompare.Users;

            DxGridViewUsers.DataBind();

            DxGridViewUsers.SettingsText.Title = string.Format("Users ({0})",
                SessionDataObject.PermCompare.Users.Count.ToString("N0"));

            DxGridViewGroups.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewGroups.DataSource = SessionDataObject.PermCompare.Groups;

            DxGridViewGroups.DataBind();

            DxGridViewGroups.SettingsText.Title = string.Format("SharePoint Groups ({0})",
                SessionDataObject.PermCompare.Groups.Count.ToString("N0"));

            DxGridViewPermissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
            DxGridViewPermissions.DataSource = SessionDataObject.PermCompare.RoleAssignments;

            DxGridViewPermissions.DataBind();

            DxGridViewPermissions.SettingsText.Title = string.Format("Permissions ({0})",
                SessionDataObject.PermCompare.RoleAssignments.Count.ToString("N0"));

            // Runs after all the grids are bound, just before the results wizard panel becomes
            // visible.
            ResetControls();

            PanelResultsWizard.Visible = true;
        }

        /// <summary>
        /// Checks the source choice for the first step and records it in the session. The work runs
        /// in a delegate, so each return inside it leaves only the delegate; the result travels out
        /// through the captured isValid flag, which stays false on any early return.
        /// </summary>
        private bool ValidateStep1()
        {
            bool isValid = false;

            // Code inside the delegate runs with SharePoint elevated privileges. If neither radio
            // button is checked, no branch runs, no error text is set and false is returned.
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // If the source is from the Web Tree....
                //
                if (RadioSourceTree.Checked == true)
                {
                    // The file name is cleared before the selection is checked, so it is empty
                    // even when the tree selection then fails.
                    SessionDataObject.SourceFileName = "";

                    List<FENSAREX.SharePoint.Core.SPEM.Data.NodeData> lNode = DxTreeViewMainSource.GetSelectedWebs();

                    // Exactly one web must be selected: zero and more than one each set their own
                    // error message and leave the step invalid.
                    if (lNode.Count == 0)
                    {
                        DxLabelStep1Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonSiteSelectionNoInputErrorMessage;
                        return;
                    }
                    else if (lNode.Count > 1)
                    {
                        DxLabelStep1Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonSiteSelectionMultipleErrorMessage;
                        return;
                    }

                    // The three GUIDs of the single selected node are copied into the source set
                    // before processing, so the processing call can locate the web.
                    SessionDataObject.SourcePermSet.WebAppGuid = lNode[0].WebAppGuid;
                    SessionDataObject.SourcePermSet.SiteGuid = lNode[0].SiteGuid;
                    SessionDataObject.SourcePermSet.WebGuid = lNode[0].WebGuid;

                    // ObjectType and SourceType are set only after this call returns; if it
                    // throws, both keep their earlier values.
                    SessionDataObject.ProcessSourceWebSelection(CurrentUserFeature.Url, CurrentAppManager);

                    SessionDataObject.SourcePermSet.ObjectType = Core.SPEM.Data.ObjectType.Web;

                    SessionDataObject.SourceType = Core.SPEM.Data.SourceType.Tree;

                    isValid = true;

                    return;
                }

                // If the source is from a snapshot file....
                //
                if (RadioSourceImport.Checked == true)
                {
                    // The upload path reads the bytes first and records the file name even when
                    // the upload turns out to be empty.
                    byte[] bFile = FileSourceImport.FileBytes;

                    SessionDataObject.SourceFileName = FileSourceImport.FileName;

                    // An empty byte array, as when no file was chosen, stops here with the "no
                    // input" message instead of reaching the XML parser.
                    if (bFile.Length == 0)
                    {
                        DxLabelStep1Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                        return;
                    }

                    XmlDocument oSPReportXMLDoc = new XmlDocument();
                    // A null resolver stops the document from fetching external resources that the
                    // uploaded XML refers to while it loads.
                    oSPReportXMLDoc.XmlResolver = null;

                    try
                    {
                        UTF8Encoding oEncoding = new UTF8Encoding();

                        // Decoding the bytes can leave a byte-order mark as the first character;
                        // LoadXml rejects text that starts with it, so it is trimmed first.
                        string sSPReportPermissionsXML = oEncoding.GetString(bFile).TrimStart('\uFEFF');

                        // Parsing happens before the existing source set is replaced, so malformed
                        // XML leaves the current source permission set in place.
                        oSPReportXMLDoc.LoadXml(sSPReportPermissionsXML);

                        // A new set replaces any earlier source selection, including item fields
                        // set by a later step, before the snapshot contents are imported into it.
                        SessionDataObject.SourcePermSet = new FENSAREX.SharePoint.Core.SPEM.Data.PermissionSet();

                        SessionDataObject.SourcePermSet.Import(oSPReportXMLDoc);

                        SessionDataObject.SourceType = Core.SPEM.Data.SourceType.File;

                        isValid = true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from decoding, parsing or importing is caught, and its
                        // message is inserted into the "invalid file" error text; isValid stays
                        // false.
                        DxLabelStep1Error.Text = string.Format(FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.SnapshotFileSelectionInvalidFileErrorMessage, ex.Message);
                    }
                }

                // Reached only on the file path, whether it succeeded or failed, or when neither
                // radio button is checked.
                return;
            });

            // The flag is read after RunWithElevatedPrivileges returns, so it reflects whatever
            // the delegate set.
            return isValid;
        }

        /// <summary>
        /// Validates the source item chosen in the step 3 tree list and narrows the source
        /// permission set from its list to that single item.
        /// </summary>
        private bool ValidateStep3()
        {
            bool isValid = false;

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // As in the site steps, zero selected nodes and more than one selected node each
                // produce their own message.
                List<TreeListNode> lNode = DxTreeListStep3.GetSelectedNodes();

                if (lNode.Count == 0)
                {
                    DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonItemSelectionNoInputErrorMessage;
                    return;
                }
                else if (lNode.Count > 1)
                {
                    DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonItemSelectionMultipleErrorMessage;
                    return;
                }

                TreeListNode xNode = lNode[0];
                // The node's data item is cast straight to ItemData, so the tree list must be
                // bound to ItemData objects or the cast throws.
                ItemData xItem = (ItemData)xNode.DataItem;

                // Only items with their own role assignments are accepted; an item that inherits
                // its permissions is rejected with a message.
                if (!xItem.HasUniqueSecurity)
                {
                    DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.ItemHasNoUniqueSecurityErrorMessage;
                    return;
                }

                // Item fields are copied from the chosen ItemData, and the list fields from
                // earlier steps are kept, so the results page can show web, list and item
                // together.
                SessionDataObject.SourcePermSet.ItemID = xItem.ItemID;
                SessionDataObject.SourcePermSet.ItemDisplayText = xItem.DisplayText;
                SessionDataObject.SourcePermSet.ItemTitle = xItem.Title;
                SessionDataObject.SourcePermSet.ItemRelativeUrl = xItem.ViewLinkUrl;
                // Because of the check above, this value is always true at this point.
                SessionDataObject.SourcePermSet.ItemHasUniqueRoleAssignments = xItem.HasUniqueSecurity;
                SessionDataObject.SourcePermSet.ItemImageUrl = xItem.ImageUrl;
                SessionDataObject.SourcePermSet.ItemUrl = xItem.LinkUrl;

                // Setting ObjectType to Item switches both the results page and the export headers
                // to the three-level web, list and item form.
                SessionDataObject.SourcePermSet.ObjectType = Core.SPEM.Data.ObjectType.Item;

                isValid = true;

                return;
            });

            return isValid;
        }

        /// <summary>
        /// Mirrors ValidateStep1 for the target side, writing TargetPermSet, TargetFileName and
        /// TargetType, and showing its errors in the step 4 label.
        /// </summary>
        private bool ValidateStep4()
        {
            bool isValid = false;

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // If the target is from the Web Tree....
                //
                if (RadioTargetTree.Checked == true)
                {
                    SessionDataObject.TargetFileName = "";

                    // The target tree must also have exactly one web selected, and its node GUIDs
                    // feed the target processing call.
                    List<FENSAREX.SharePoint.Core.SPEM.Data.NodeData> lNode = DxTreeViewMainTarget.GetSelectedWebs();

                    if (lNode.Count == 0)
                    {
                        DxLabelStep4Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonSiteSelectionNoInputErrorMessage;
                        return;
                    }
                    else if (lNode.Count > 1)
                    {
                        DxLabelStep4Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonSiteSelectionMultipleErrorMessage;
                        return;
                    }

                    SessionDataObject.TargetPermSet.WebAppGuid = lNode[0].WebAppGuid;
                    SessionDataObject.TargetPermSet.SiteGuid = lNode[0].SiteGuid;
                    SessionDataObject.TargetPermSet.WebGuid = lNode[0].WebGuid;

                    // As on the source side, ObjectType Web and TargetType Tree are set only after
                    // this processing call completes.
                    SessionDataObject.ProcessTargetWebSelection(CurrentUserFeature.Url, CurrentAppManager);

                    SessionDataObject.TargetPermSet.ObjectType = Core.SPEM.Data.ObjectType.Web;

                    SessionDataObject.TargetType = Core.SPEM.Data.SourceType.Tree;

                    isValid = true;

                    return;
                }

                // If the target is from a snapshot file....
                //
                if (RadioTargetImport.Checked == true)
                {
                    byte[] bFile = FileTargetImport.FileBytes;

                    // The target file name is stored before the empty-upload check, in the same
                    // way as for the source.
                    SessionDataObject.TargetFileName = FileTargetImport.FileName;

                    if (bFile.Length == 0)
                    {
                        DxLabelStep4Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                        return;
                    }

                    XmlDocument oSPReportXMLDoc = new XmlDocument();
                    oSPReportXMLDoc.XmlResolver = null;

                    try
                    {
                        UTF8Encoding oEncoding = new UTF8Encoding();

                        // The byte-order mark is trimmed and the text parsed before the target set
                        // is replaced, so a parse failure keeps the earlier target set.
                        string sSPReportPermissionsXML = oEncoding.GetString(bFile).TrimStart('\uFEFF');

                        oSPReportXMLDoc.LoadXml(sSPReportPermissionsXML);

                        // A new PermissionSet receives the imported snapshot and replaces any
                        // earlier target selection.
                        SessionDataObject.TargetPermSet = new FENSAREX.SharePoint.Core.SPEM.Data.PermissionSet();

                        SessionDataObject.TargetPermSet.Import(oSPReportXMLDoc);

                        SessionDataObject.TargetType = Core.SPEM.Data.SourceType.File;

                        isValid = true;
                    }
                    catch (Exception ex)
                    {
                        // Import failures are shown in the step 4 label with the exception
                        // message, and the step stays invalid.
                        DxLabelStep4Error.Text = string.Format(FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.SnapshotFileSelectionInvalidFileErrorMessage, ex.Message);
                    }
                }
                return;
            });

            return isValid;
        }

        /// <summary>
        /// Mirrors ValidateStep3 for the target item picked in the step 6 tree list, narrowing
        /// TargetPermSet to that item.
        /// </summary>
        private bool ValidateStep6()
        {
            bool isValid = false;

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                List<TreeListNode> lNode = DxTreeListStep6.GetSelectedNodes();

                if (lNode.Count == 0)
                {
                    DxLabelStep6Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonItemSelectionNoInputErrorMessage;
                    return;
                }
                else if (lNode.Count > 1)
                {
                    DxLabelStep6Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.SecurityCompare.ComparisonItemSelectionMultipleErrorMessage;
                    return;
                }

                TreeListNode xNode = lNode[0];
                ItemData xItem = (ItemData)xNode.DataItem;

                // The target item must also have unique security; an inheriting item sets the step
                // 6 error and returns without changing the target set.
                if (!xItem.HasUniqueSecurity)
                {
                    DxLabelStep6Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.ItemHasNoUniqueSecurityErrorMessage;
                    return;
                }

                // These are the same seven item fields as on the source side, copied from the
                // selected ItemData into the target set.
                SessionDataObject.TargetPermSet.ItemID = xItem.ItemID;
                SessionDataObject.TargetPermSet.ItemDisplayText = xItem.DisplayText;
                SessionDataObject.TargetPermSet.ItemTitle = xItem.Title;
                SessionDataObject.TargetPermSet.ItemRelativeUrl = xItem.ViewLinkUrl;
                SessionDataObject.TargetPermSet.ItemHasUniqueRoleAssignments = xItem.HasUniqueSecurity;
                SessionDataObject.TargetPermSet.ItemImageUrl = xItem.ImageUrl;
                SessionDataObject.TargetPermSet.ItemUrl = xItem.LinkUrl;

                SessionDataObject.TargetPermSet.ObjectType = Core.SPEM.Data.ObjectType.Item;

                isValid = true;

                return;
            });

            return isValid;
        }
        
        /// <summary>
        /// Sends CSV, XLS and PDF requests to the XtraReport export path; every other format value
        /// throws.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            // XtraReport versions...
            //
            if ((exportFormat == ReportExportFormat.CSV) ||
                (exportFormat == ReportExportFormat.XLS) ||
                (exportFormat == ReportExportFormat.PDF) ||
                (exportFormat == ReportExportFormat.XLS))
            {
                ExportXtraReport(exportFormat);
            }
            else
            {
                // Any other format throws, with the format name in the message.
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        /// <summary>
        /// Adds label and value pairs describing one side of the comparison to a header list, with
        /// siteNumber inserted into each label.
        /// </summary>
        void SetHeaderData(PermissionSet permSet, List<KeyValuePair<string,string>> headerData, string siteNumber)
        {
            // Every object type gets the site line. For siteNumber "1" and a web, the list gets
            // the single pair ("Site 1 Name:", web title).
            headerData.Add("Site " + siteNumber + " Name:", permSet.WebTitle);
            
            // A list adds one more line, so siteNumber "2" for a list yields "Site 2 Name:" and
            // "List 2 Name:".
            if (permSet.ObjectType == ObjectType.List)
            {
                headerData.Add("List " + siteNumber + " Name:", permSet.ListTitle);
            }
            else if (permSet.ObjectType == ObjectType.Item)
            {
                // An item adds both the list line and an item line that shows the display text,
                // giving three lines in all.
                headerData.Add("List " + siteNumber + " Name:", permSet.ListTitle);
                headerData.Add("Item " + siteNumber + " Name:", permSet.ItemDisplayText);
            }
        }

        /// <summary>
        /// Sets widths for the added match column and the two site columns. The keys must match the
        /// column names used in ExportXtraReport's header table and added column.
        /// </summary>
        void SetCustomColumnWidths(XtraReports.XtraReportGenerator securityCompareXtraReport, int imageToolTipColumnWidth, int siteHeaderColumnWidth)
        {
            securityCompareXtraReport.CustomColumnWidths.Add("ImageToolTip", imageToolTipColumnWidth);
            securityCompareXtraReport.CustomColumnWidths.Add("Site1", siteHeaderColumnWidth);
            securityCompareXtraReport.CustomColumnWidths.Add("Site2", siteHeaderColumnWidth);
        }

        /// <summary>
        /// Builds a report from the grid for the current tab and generates it. The generator is
        /// configured with header data, hidden columns, an added column, a header row and column
        /// widths, all before Generate is called.
        /// </summary>
        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            // The generator takes the export format, the current feature's title and the report
            // title stored in the session.
            XtraReports.XtraReportGenerator securityCompareXtraReport = new XtraReports.XtraReportGenerator(exportFormat, CurrentUserFeature.Title, SessionDataObject.ReportTitle);

            // Source details go into the center header and target details into the right header,
            // labelled as sites 1 and 2 to match the page titles.
            SetHeaderData(SessionDataObject.SourcePermSet, securityCompareXtraReport.CenterHeaderData, "1");
            SetHeaderData(SessionDataObject.TargetPermSet, securityCompareXtraReport.RightHeaderData, "2");

            // These three image URL columns are hidden from the exported grid.
            securityCompareXtraReport.HiddenGridViewColumnNames.Add("ImageUrl");
            securityCompareXtraReport.HiddenGridViewColumnNames.Add("WebIconUrl");
            securityCompareXtraReport.HiddenGridViewColumnNames.Add("TypeIconUrl");

            // An "ImageToolTip" column is added to the export under the caption "Permission
            // Match".
            securityCompareXtraReport.AddedGridViewColumns.Add("ImageToolTip", "Permission Match", 0);

            // A one-row table supplies an extra header row above the exported columns: blank over
            // the match column, then "Site 1" and "Site 2" over the site columns.
            DataTable headerTable = new DataTable();
    
            headerTable.Columns.Add("ImageToolTip");
            headerTable.Columns.Add("Site1");
            headerTable.Columns.Add("Site2");

            securityCompareXtraReport.AddedGridViewTableHeaders.Add(headerTable.Rows.Add("", "Site 1", "Site 2"));

            // The session's report name holds a tab page ID, and each case exports the grid on
            // that tab. Match column width is always 100; site columns get 300, or 200 for
            // policies, groups and permissions.
            switch (SessionDataObject.ReportName)
            {
                case "DxTabPageWebAppPolicyRoles":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 300);
                    securityCompareXtraReport.SetExportGridView(DxGridViewWebAppPolicyRoles);
                    break;
                case "DxTabPageWebAppPolicies":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 200);
                    securityCompareXtraReport.SetExportGridView(DxGridViewWebAppPolicies);
                    break;
                case "DxTabPageSiteAdmins":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 300);
                    securityCompareXtraReport.SetExportGridView(DxGridViewSiteAdmins);
                    break;
                case "DxTabPageRoleDefs":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 300);
                    securityCompareXtraReport.SetExportGridView(DxGridViewRoleDefs);
                    break;
                case "DxTabPageUsers":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 300);
                    securityCompareXtraReport.SetExportGridView(DxGridViewUsers);
                    break;
                case "DxTabPageGroups":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 200);
                    securityCompareXtraReport.SetExportGridView(DxGridViewGroups);
                    break;
                case "DxTabPagePermissions":
                    SetCustomColumnWidths(securityCompareXtraReport, 100, 200);
                    securityCompareXtraReport.SetExportGridView(DxGridViewPermissions);
                    break;
                default:
                    // An unrecognised tab ID throws before Generate, so nothing is exported for
                    // it.
                    throw new NotImplementedException(string.Format("ReportName {0} is not implemented for export support.", SessionDataObject.ReportName));
            }

            // Runs only after every setting above is in place, since the generator reads them when
            // it builds the output.
            securityCompareXtraReport.Generate();
        }
    }
}
