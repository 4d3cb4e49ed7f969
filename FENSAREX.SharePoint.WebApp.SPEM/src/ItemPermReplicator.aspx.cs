/*
 * Runs a nine-step wizard page that takes the role assignments of one SharePoint list item, or a
 * permission set read back from an uploaded file, and applies them to chosen items of a target
 * list. All wizard state lives in one ItemPermReplicatorData object, which is keyed by the user's
 * login and the page, loaded from the SPEM database at the start of every request, changed by the
 * button handlers and written back with SaveSessionState after each step change. Each SetupStepN
 * method records its step number, binds that step's grid or tree list and shows only that step's
 * panel. On a postback, BasePageLoad rebinds the control for the stored step so paging and
 * selection callbacks have rows to work on. Steps 1 to 4 pick the source site, list, item and
 * permissions, steps 5 to 7 pick the target site, list and items, step 8 runs the copy as a
 * long-running operation, and step 9 shows the results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxTreeList;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
  /// <summary>
  /// Wizard page for this feature. Between requests, state survives only through the session object
  /// stored in the SPEM database, not through fields of this class.
  /// </summary>
  public class ItemPermReplicator : FeatureBasePage
  {
    // general
    public override string FeatureKey { get { return "ItemPermReplicator"; } }
    /// <summary>
    /// Stays null until BasePageLoad assigns it. Every handler and template helper below reads it,
    /// so they all depend on BasePageLoad having run earlier in the same request.
    /// </summary>
    private ItemPermReplicatorData propSessionDataObject = null;
    /// <summary>
    /// Read-only access for markup and template helpers. Callers change the object's members, and
    /// the reference itself never changes after load.
    /// </summary>
    protected internal ItemPermReplicatorData SessionDataObject { get { return propSessionDataObject; } }

    // step 1 controls
    protected Panel PanelStep1Wizard;
    protected ASPxLabel DxLabelStep1MainTitle;
    protected ASPxLabel DxLabelStep1MainName;
    protected ASPxLabel DxLabelStep1SubTitle;
    protected ASPxLabel DxLabelStep1SubName;
    protected RadioButton RadioSourceImport;
    protected Panel PanelSourceImport;
    /// <summary>
    /// Receives the permission-set file that DxButtonStep1Next_Click decodes, decrypts and parses
    /// when the import option is chosen.
    /// </summary>
    protected FileUpload FileImport;
    protected RadioButton RadioSourceTree;
    protected Panel PanelSourceTree;
    /// <summary>
    /// Source farm tree. Step 1 accepts only a selection that yields exactly one web from
    /// GetSelectedWebs.
    /// </summary>
    protected ASPxTreeView DxTreeViewMainSource;
    protected ASPxLabel DxLabelStep1Error;
    protected ASPxButton DxButtonStep1Cancel;
    protected ASPxButton DxButtonStep1Next;

    // step 2 controls
    protected Panel PanelStep2Wizard;
    protected ASPxLabel DxLabelStep2MainTitle;
    protected ASPxLabel DxLabelStep2MainName;
    protected ASPxLabel DxLabelStep2SubTitle;
    protected ASPxLabel DxLabelStep2SubName;
    /// <summary>
    /// Lists of the source site. Rows are identified by the ListGuid field, which step 2 reads back
    /// from the selection.
    /// </summary>
    protected ASPxGridView DxGridViewStep2;
    protected ASPxLabel DxLabelStep2Error;
    protected ASPxButton DxButtonStep2Cancel;
    protected ASPxButton DxButtonStep2Previous;
    protected ASPxButton DxButtonStep2Next;

    // step 3 controls
    protected Panel PanelStep3Wizard;
    protected ASPxLabel DxLabelStep3MainTitle;
    protected ASPxLabel DxLabelStep3MainName;
    protected ASPxLabel DxLabelStep3SubTitle;
    protected ASPxLabel DxLabelStep3SubName;
    /// <summary>
    /// Items of the source list, nested through the DocGuid and ParentGuid fields. Only rows with
    /// their own permission scope can be selected.
    /// </summary>
    protected ASPxTreeList DxTreeListStep3;
    protected ASPxLabel DxLabelStep3Error;
    protected ASPxButton DxButtonStep3Cancel;
    protected ASPxButton DxButtonStep3Previous;
    protected ASPxButton DxButtonStep3Next;

    // step 4 controls
    protected Panel PanelStep4Wizard;
    protected ASPxLabel DxLabelStep4MainTitle;
    protected ASPxLabel DxLabelStep4MainName;
    protected ASPxLabel DxLabelStep4SubTitle;
    protected ASPxLabel DxLabelStep4SubName;
    /// <summary>
    /// Marks the checked rows of DxGridViewStep4 inactive in the current permission set, so those
    /// rows drop out of the grid.
    /// </summary>
    protected ASPxButton DxButtonRemoveSelectedPermissions;
    /// <summary>
    /// Sends the current permission set to the browser as a downloadable XML file.
    /// </summary>
    protected ASPxButton DxButtonSavePermissionsSet;
    /// <summary>
    /// Lists only the active assignments of the current permission set, with one row per assignment
    /// and MemberID as the key.
    /// </summary>
    protected ASPxGridView DxGridViewStep4;
    protected ASPxLabel DxLabelStep4Error;
    protected ASPxButton DxButtonStep4Cancel;
    protected ASPxButton DxButtonStep4Previous;
    protected ASPxButton DxButtonStep4Next;

    // step 5 controls
    protected Panel PanelStep5Wizard;
    protected ASPxLabel DxLabelStep5MainTitle;
    protected ASPxLabel DxLabelStep5MainName;
    protected ASPxLabel DxLabelStep5SubTitle;
    protected ASPxLabel DxLabelStep5SubName;
    /// <summary>
    /// Target farm tree. Its node binding handler marks the web that the permission set came from.
    /// </summary>
    protected ASPxTreeView DxTreeViewMainTarget;
    protected ASPxLabel DxLabelStep5Error;
    protected ASPxButton DxButtonStep5Cancel;
    protected ASPxButton DxButtonStep5Previous;
    protected ASPxButton DxButtonStep5Next;

    // step 6 controls
    protected Panel PanelStep6Wizard;
    protected ASPxLabel DxLabelStep6MainTitle;
    protected ASPxLabel DxLabelStep6MainName;
    protected ASPxLabel DxLabelStep6SubTitle;
    protected ASPxLabel DxLabelStep6SubName;
    protected ASPxGridView DxGridViewStep6;
    protected ASPxLabel DxLabelStep6Error;
    protected ASPxButton DxButtonStep6Cancel;
    protected ASPxButton DxButtonStep6Previous;
    protected ASPxButton DxButtonStep6Next;

    // step 7 controls
    protected Panel PanelStep7Wizard;
    protected ASPxLabel DxLabelStep7MainTitle;
    protected ASPxLabel DxLabelStep7MainName;
    protected ASPxLabel DxLabelStep7SubTitle;
    protected ASPxLabel DxLabelStep7SubName;
    /// <summary>
    /// Items of the target list. Selected rows are flagged Active in TargetItemsDataTable before
    /// the results table is built.
    /// </summary>
    protected ASPxTreeList DxTreeListStep7;
    protected ASPxLabel DxLabelStep7Error;
    protected ASPxButton DxButtonStep7Cancel;
    protected ASPxButton DxButtonStep7Previous;
    protected ASPxButton DxButtonStep7Next;

    // step 8 controls
    protected Panel PanelStep8Wizard;
    protected ASPxLabel DxLabelStep8MainTitle;
    protected ASPxLabel DxLabelStep8MainName;
    protected ASPxLabel DxLabelStep8SubTitle;
    protected ASPxLabel DxLabelStep8SubName;
    /// <summary>
    /// Holds the step 8 summary: the permission grid and the tree list of target items.
    /// </summary>
    protected ASPxPageControl DxPageControlStep8;
    protected ASPxGridView DxGridViewStep8Permissions;
    protected ASPxTreeList DxTreeListStep8;
    protected ASPxButton DxButtonStep8Cancel;
    protected ASPxButton DxButtonStep8Previous;
    /// <summary>
    /// Starts the replication. It is the only control on the page that calls
    /// SessionDataObject.Process.
    /// </summary>
    protected ASPxButton DxButtonStep8Run;

    // step 9 controls
    protected Panel PanelStep9Wizard;
    protected ASPxLabel DxLabelStep9MainTitle;
    protected ASPxLabel DxLabelStep9MainName;
    protected ASPxLabel DxLabelStep9SubTitle;
    protected ASPxLabel DxLabelStep9SubName;
    /// <summary>
    /// Shows ResultsItemsDataTable after processing, fully expanded.
    /// </summary>
    protected ASPxTreeList DxTreeListStep9;
    protected ASPxButton DxButtonStep9New;
    protected ASPxButton DxButtonStep9Exit;
    
    /// <summary>
    /// Passes three fixed flags to FeatureBasePage. Nothing page-specific is prepared here, because
    /// all state is loaded in BasePageLoad.
    /// </summary>
    public ItemPermReplicator()
      : base(false, true, true)
    {
    }

    //---------------------------------
    // base page method overrides
    //---------------------------------

    public override void BasePageLoad()
    {
      // get the session data
      propSessionDataObject = GetSessionData();

      // On a first request the wizard always starts at step 1. A postback instead rebinds
      // whichever step was stored, and the event handlers that run later decide where the wizard
      // goes next.
      if (!IsPostBack)
      {
        // setup wizard step 1
        SetupStep1();

        // check if we have completed
        if (SessionDataObject.Completed)
        {
          // When a stored run is marked Completed, a fresh request lands on the results.
          // SetupStep1 has already run, but SetupStep9 replaces its panel layout with the step 9
          // panel.
          SetupStep9();
          // Persists WizardStep = 9, so postbacks from the results page rebind the step 9 tree
          // list.
          SaveSessionState(SessionDataObject);
        }
      }
      else
      {
        // handle postbacks

        // step 2
        if (SessionDataObject.WizardStep == 2)
        {
          // update the source lists grid
          DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          // A data source set in code is not kept between requests, so the grid is bound again on
          // every postback. Without this, grid callbacks such as paging or row selection would run
          // against an empty grid.
          DxGridViewStep2.DataSource = SessionDataObject.SourceListsDataTable;
          DxGridViewStep2.DataBind();
          // Each branch returns because only one step is live at a time. The button handler that
          // fires afterwards may then move to a different step.
          return;
        }
        // step 3
        else if (SessionDataObject.WizardStep == 3)
        {
          // update the source items grid
          DxTreeListStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          // Builds the hierarchy: a row whose ParentGuid equals another row's DocGuid is shown
          // nested under that row. The same pair of field names is used for every tree list on the
          // page.
          DxTreeListStep3.KeyFieldName = "DocGuid";
          DxTreeListStep3.ParentFieldName = "ParentGuid";
          DxTreeListStep3.DataSource = SessionDataObject.SourceItemsDataTable;
          DxTreeListStep3.DataBind();
          return;
        }
        // step 4
        else if (SessionDataObject.WizardStep == 4)
        {
          // update the source permissions grid
          List<PermAssignment> assignment_collection = SessionDataObject.CurrentPermissionSet.AssignmentsActive;

          DxGridViewStep4.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          // Binds AssignmentsActive rather than all assignments, so rows removed with
          // DxButtonRemoveSelectedPermissions stay hidden after a postback.
          DxGridViewStep4.DataSource = assignment_collection;
          DxGridViewStep4.DataBind();
          return;
        }
        // step 6
        else if (SessionDataObject.WizardStep == 6)
        {
          // update the source lists grid
          DxGridViewStep6.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          // Same rebinding as step 2, applied to the lists of the target site.
          DxGridViewStep6.DataSource = SessionDataObject.TargetListsDataTable;
          DxGridViewStep6.DataBind();
          return;
        }
        // step 7
        else if (SessionDataObject.WizardStep == 7)
        {
          // update the target items grid
          DxTreeListStep7.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          DxTreeListStep7.KeyFieldName = "DocGuid";
          DxTreeListStep7.ParentFieldName = "ParentGuid";
          // Rebinding keeps the rows' Active column in step with what DxButtonStep7Next_Click last
          // wrote.
          DxTreeListStep7.DataSource = SessionDataObject.TargetItemsDataTable;
          DxTreeListStep7.DataBind();
          return;
        }
        // step 8
        else if (SessionDataObject.WizardStep == 8)
        {
          // update the summary grids
          List<PermAssignment> assignment_collection = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
          
          DxGridViewStep8Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          // Step 8 shows two summaries together: the active permissions and the items that will
          // receive them.
          DxGridViewStep8Permissions.DataSource = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
          DxGridViewStep8Permissions.DataBind();

          DxTreeListStep8.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          DxTreeListStep8.KeyFieldName = "DocGuid";
          DxTreeListStep8.ParentFieldName = "ParentGuid";
          // ResultsItemsDataTable is created in DxButtonStep7Next_Click from the selected target
          // rows.
          DxTreeListStep8.DataSource = SessionDataObject.ResultsItemsDataTable;
          DxTreeListStep8.DataBind();
          return;
        }
        // step 9
        else if (SessionDataObject.WizardStep == 9)
        {
          DxTreeListStep9.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
          DxTreeListStep9.KeyFieldName = "DocGuid";
          DxTreeListStep9.ParentFieldName = "ParentGuid";
          // Step 9 rebinds the same results table that step 8 showed; by this point processing has
          // run on it.
          DxTreeListStep9.DataSource = SessionDataObject.ResultsItemsDataTable;
          DxTreeListStep9.DataBind();
          return;
        }
      }
    }

    /// <summary>
    /// Always returns a usable object. A stored object of the right type is reused. If nothing is
    /// stored, the stored object has another type, or reading it throws, a new empty object is
    /// created and written under the same key, which sends the wizard back to its starting state.
    /// </summary>
    private ItemPermReplicatorData GetSessionData()
    {
      ItemPermReplicatorData thedata = null;

      try
      {
        // The session key combines the user's login with the page object's string form; with the
        // default ToString that string is the page's runtime type name.
        Object sessionDataObject = CurrentAppManager.SPEMDatabaseManager.GetSessionData(CurrentUser.Login, this.Page.ToString());

        if (sessionDataObject == null)
        {
          // First visit for this user and page: a blank object is stored at once, so later saves
          // in this request have a record to update.
          thedata = new ItemPermReplicatorData();
          CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), thedata);
        }
        else if (sessionDataObject is ItemPermReplicatorData)
        {
          thedata = (ItemPermReplicatorData)sessionDataObject;
        }
        else
        {
          // A leftover object of some other type under this key is replaced rather than cast,
          // because casting it would throw.
          thedata = new ItemPermReplicatorData();
          CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), thedata);
        }

        return thedata;
      }
      catch (Exception)
      {
        // A read failure is treated like a missing session: the wizard restarts and the page still
        // loads. UpdateSession is called again here, so a failure inside it propagates to the
        // caller.
        thedata = new ItemPermReplicatorData();
        CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, this.Page.ToString(), thedata);

        return thedata;
      }
    }
    
    //---------------------------------
    // protected form methods
    //---------------------------------

    protected string GetItemDisplayIconUrl(TreeListDataCellTemplateContainer container)
    {
      // use this if the icon is a member of the source list
      string leaf_name = String.Empty;

      // A null-valued field cannot be cast to string, so the cast may throw. The error is
      // swallowed and leaf_name stays empty.
      try
      {
        leaf_name = (string)container.GetValue("LeafName");
      }
      catch
      {
      }

      Int32 item_type = Convert.ToInt32(container.GetValue("ItemType"));

      // Folders get a fixed icon. Every other item is mapped by SPUtility.MapToIcon from its leaf
      // name, which in practice means its file extension.
      if (item_type == (Int32)DocType.Folder)
      {
        return "/_layouts/spem/assets/images/folder.png";
      }

      // MapToIcon returns an image file name, which is appended to the shared layouts images path.
      return "/_layouts/images/" + SPUtility.MapToIcon(CurrentAppManager.HostWeb, leaf_name, String.Empty);
    }

    protected string GetItemViewLinkUrl(TreeListDataCellTemplateContainer container)
    {
      Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
      // Item view link built from the source web URL, the list's display form URL and the item ID.
      // For example, web W, form F and ItemID 7 give W/F?ID=7.
      return SessionDataObject.SourceWebUrl + "/" + SessionDataObject.SourceListDisplayFormUrl + "?ID=" + item_id.ToString();
    }
    
    protected string GetTargetItemViewLinkUrl(TreeListDataCellTemplateContainer container)
    {
      Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
      // Same pattern as GetItemViewLinkUrl, but with the target web URL and target display form.
      return SessionDataObject.TargetWebUrl + "/" + SessionDataObject.TargetListDisplayFormUrl + "?ID=" + item_id.ToString();
    }
    
    /// <summary>
    /// Picks the security icon for a row. Comparing DocScopeGuid with ParentDocScopeGuid tells
    /// apart an item that uses its parent's permission scope (inherited) from one that has its own
    /// scope (unique).
    /// </summary>
    protected string GetItemSecurityIconUrl(TreeListDataCellTemplateContainer container)
    {
      // new Guid(string) throws on an empty or malformed value, so every row bound to this
      // template must carry both scope GUIDs.
      Guid doc_guid = new Guid( Convert.ToString(container.GetValue("DocScopeGuid")));
      Guid parent_doc_guid = new Guid( Convert.ToString(container.GetValue("ParentDocScopeGuid")));
      Boolean item_active = Convert.ToBoolean(container.GetValue("Active"));

      // While the stored step is 5, an active row shows its own SecurityImageUrl. In every other
      // case the icon comes from the scope comparison below.
      if (SessionDataObject.WizardStep == 5)
      {
        if (item_active)
        {
          return Convert.ToString(container.GetValue("SecurityImageUrl"));
        }
      }

      // Equal scope GUIDs mean the item shares its parent's scope, that is, its permissions are
      // inherited.
      if (doc_guid.Equals(parent_doc_guid))
      {
        return "/_layouts/spem/assets/images/Inherit.png";
      }

      return "/_layouts/spem/assets/images/unique.png";
    }
    
    protected string GetItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
    {
      Guid doc_guid = new Guid( Convert.ToString(container.GetValue("DocGuid")));
      Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
      // Link to SharePoint's item permissions page. The obj parameter is the list GUID in braces
      // ("B" format), the item ID and LISTITEM, and the List parameter repeats the GUID. For
      // example, ItemID 12 gives User.aspx?obj={list},12,LISTITEM&List={list}.
      return SessionDataObject.SourceWebUrl + "/_layouts/User.aspx?obj=" + SessionDataObject.SourceListGuid.ToString("B") + "," + item_id + ",LISTITEM&List=" + SessionDataObject.SourceListGuid.ToString("B");
    }
    
    protected string GetTargetItemPermissionsLinkUrl(TreeListDataCellTemplateContainer container)
    {
      Guid doc_guid = new Guid( Convert.ToString(container.GetValue("DocGuid")));
      Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
      // Same link as GetItemPermissionsLinkUrl, but for the target web and target list.
      return SessionDataObject.TargetWebUrl + "/_layouts/User.aspx?obj=" + SessionDataObject.TargetListGuid.ToString("B") + "," + item_id + ",LISTITEM&List=" + SessionDataObject.TargetListGuid.ToString("B");
    }
    
    /// <summary>
    /// Chooses the label shown for a row. Folders always show their leaf name. Other items show
    /// their title when it is non-empty, and otherwise fall back to the leaf name, so an untitled
    /// file "a.docx" shows as "a.docx".
    /// </summary>
    protected string GetItemDisplayText(TreeListDataCellTemplateContainer container)
    {
      // name of the item
      string leaf_name = "";
      string item_title = "";

      try
      {
        leaf_name = (string)container.GetValue("LeafName");
      }
      catch
      {
      }

      // The title is read in its own try block, so a failed title read leaves the leaf name
      // already read intact.
      try
      {
        item_title = (string)container.GetValue("ItemTitle");
      }
      catch
      {
      }
      
      Int32 doc_type = Convert.ToInt32(container.GetValue("ItemType"));

      if (doc_type == (Int32)DocType.Folder)
      {
        return leaf_name;
      }

      // Covers both a null title and an empty title. Either one makes the item fall back to its
      // leaf name.
      if ((item_title != null) && (item_title.Length > 0))
      {
        return item_title;
      }
      else
      {
        return leaf_name;
      }
    }

    /// <summary>
    /// Builds the link for a source row. In a library, every row links to its file or folder path.
    /// In a list, folders link to their path and items link to the display form.
    /// </summary>
    protected string GetItemLinkUrl(TreeListDataCellTemplateContainer container)
    {
      if (SessionDataObject.SourceListIsLibrary)
      {
        string leaf_name = Convert.ToString(container.GetValue("LeafName"));
        string doc_path = Convert.ToString(container.GetValue("DocPath"));

        // Joins DocPath and LeafName, for example "Shared Documents/A" and "x.docx" give "Shared
        // Documents/A/x.docx". CleanUrl then combines this with the source web URL.
        string url_to_clean = String.Format("{0}/{1}", doc_path, leaf_name);
        string cleaned_url = StringExtensions.CleanUrl(SessionDataObject.SourceWebUrl, url_to_clean);
        // SPEncode.UrlEncodeAsUrl escapes characters such as spaces while keeping the slashes, so
        // the path stays a usable URL.
        return SPEncode.UrlEncodeAsUrl(cleaned_url);
      }
      else
      {
        Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
        Int32 item_type = Convert.ToInt32(container.GetValue("ItemType"));

        if (item_type == (Int32)DocType.Folder)
        {
          string leaf_name = Convert.ToString(container.GetValue("LeafName"));
          string doc_path = Convert.ToString(container.GetValue("DocPath"));

          string url_to_clean = String.Format("{0}/{1}", doc_path, leaf_name);
          string cleaned_url = StringExtensions.CleanUrl(SessionDataObject.SourceWebUrl, url_to_clean);
          return SPEncode.UrlEncodeAsUrl(cleaned_url);
        }
        else
        {
          // List items link to the display form with their ID. This branch returns the CleanUrl
          // result without running it through UrlEncodeAsUrl.
          return StringExtensions.CleanUrl(SessionDataObject.SourceWebUrl, String.Format("/{0}?ID={1}", SessionDataObject.SourceListDisplayFormUrl, item_id));
        }
      }
    }

    /// <summary>
    /// Mirrors GetItemLinkUrl, reading the library flag, web URL and display form of the target
    /// list instead of the source.
    /// </summary>
    protected string GetTargetItemLinkUrl(TreeListDataCellTemplateContainer container)
    {
      if (SessionDataObject.TargetListIsLibrary)
      {
        string leaf_name = Convert.ToString(container.GetValue("LeafName"));
        string doc_path = Convert.ToString(container.GetValue("DocPath"));

        string url_to_clean = String.Format("{0}/{1}", doc_path, leaf_name);
        string cleaned_url = StringExtensions.CleanUrl(SessionDataObject.TargetWebUrl, url_to_clean);
        return SPEncode.UrlEncodeAsUrl(cleaned_url);
      }
      else
      {
        Int32 item_id = Convert.ToInt32(container.GetValue("ItemID"));
        Int32 item_type = Convert.ToInt32(container.GetValue("ItemType"));

        if (item_type == (Int32)DocType.Folder)
        {
          string leaf_name = Convert.ToString(container.GetValue("LeafName"));
          string doc_path = Convert.ToString(container.GetValue("DocPath"));

          string url_to_clean = String.Format("{0}/{1}", doc_path, leaf_name);
          string cleaned_url = StringExtensions.CleanUrl(SessionDataObject.TargetWebUrl, url_to_clean);
          return SPEncode.UrlEncodeAsUrl(cleaned_url);
        }
        else
        {
          return StringExtensions.CleanUrl(SessionDataObject.TargetWebUrl, String.Format("/{0}?ID={1}", SessionDataObject.TargetListDisplayFormUrl, item_id));
        }
      }
    }

    //---------------------------------
    // private form methods
    //---------------------------------
    
    private void SetupStep1()
    {
      // WizardStep is set before any save, because BasePageLoad reads the stored value to choose
      // which control to rebind on the next postback.
      SessionDataObject.WizardStep = 1;
      DxLabelStep1MainTitle.Text = "Source Site Selection";

      // Every SetupStepN method sets all nine panels, so exactly one panel is visible whichever
      // step was shown before.
      PanelStep1Wizard.Visible = true;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep2()
    {
      SessionDataObject.WizardStep = 2;
      DxLabelStep2MainTitle.Text = "Source List Selection";
      // Clears any error left from an earlier failed attempt at moving past step 2.
      DxLabelStep2Error.Text = "";

      // update the list grid
      DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxGridViewStep2.DataSource = SessionDataObject.SourceListsDataTable;
      DxGridViewStep2.DataBind();
      // The "N0" format adds group separators and no decimals; in an en-US culture, 1234 lists
      // show as "Source Lists (1,234)".
      DxGridViewStep2.SettingsText.Title = "Source Lists (" + SessionDataObject.SourceListsDataTable.Rows.Count.ToString("N0") + ")";
      
      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = true;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep3()
    {
      SessionDataObject.WizardStep = 3;
      DxLabelStep3MainTitle.Text = "Source Item Selection";

      // update the list grid
      DxTreeListStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxTreeListStep3.KeyFieldName = "DocGuid";
      DxTreeListStep3.ParentFieldName = "ParentGuid";
      DxTreeListStep3.DataSource = SessionDataObject.SourceItemsDataTable;
      DxTreeListStep3.DataBind();
      DxTreeListStep3.Caption = String.Format("{0} - Folders & Items ({1})", SessionDataObject.SourceListTitle, SessionDataObject.SourceItemsDataTable.Rows.Count.ToString("N0"));

      // With no rows, Next is disabled. This matters when the wizard returns to step 3 through
      // Previous.
      if (SessionDataObject.SourceItemsDataTable.Rows.Count > 0)
      {
        DxButtonStep3Next.Enabled = true;
      }
      else
      {
        DxButtonStep3Next.Enabled = false;
      }

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = true;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep4()
    {
      SessionDataObject.WizardStep = 4;
      DxLabelStep4MainTitle.Text = "Source Permission Selection";

      // update the permission grid
      List<PermAssignment> assignment_collection = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
      
      DxGridViewStep4.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxGridViewStep4.DataSource = assignment_collection;
      DxGridViewStep4.DataBind();
      DxGridViewStep4.SettingsText.Title = "Source Permissions (" + assignment_collection.Count.ToString("N0") + ")";

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = true;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep5()
    {
      // Step 5 binds no grid. The target site tree is the only input on this panel.
      SessionDataObject.WizardStep = 5;
      DxLabelStep5MainTitle.Text = "Target Site Selection";

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = true;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep6()
    {
      SessionDataObject.WizardStep = 6;
      DxLabelStep6MainTitle.Text = "Target List Selection";

      // update the list grid
      DxGridViewStep6.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxGridViewStep6.DataSource = SessionDataObject.TargetListsDataTable;
      DxGridViewStep6.DataBind();
      DxGridViewStep6.SettingsText.Title = "Target Lists (" + SessionDataObject.TargetListsDataTable.Rows.Count.ToString("N0") + ")";

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = true;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep7()
    {
      SessionDataObject.WizardStep = 7;
      DxLabelStep7MainTitle.Text = "Target Items Selection";

      // update the list grid
      DxTreeListStep7.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxTreeListStep7.KeyFieldName = "DocGuid";
      DxTreeListStep7.ParentFieldName = "ParentGuid";
      DxTreeListStep7.DataSource = SessionDataObject.TargetItemsDataTable;
      DxTreeListStep7.DataBind();
      DxTreeListStep7.Caption = SessionDataObject.TargetListTitle + " - Folders & Items (" + SessionDataObject.TargetItemsDataTable.Rows.Count.ToString("N0") + ")";

      // As in step 3, an empty item table leaves no way forward from step 7.
      if (SessionDataObject.TargetItemsDataTable.Rows.Count > 0)
      {
        DxButtonStep7Next.Enabled = true;
      }
      else
      {
        DxButtonStep7Next.Enabled = false;
      }

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = true;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep8()
    {
      SessionDataObject.WizardStep = 8;
      DxLabelStep8MainTitle.Text = "Pre-Process Summary";

      // update the summary grids
      List<PermAssignment> temp = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
      
      DxGridViewStep8Permissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxGridViewStep8Permissions.DataSource = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
      DxGridViewStep8Permissions.DataBind();
      DxGridViewStep8Permissions.SettingsText.Title = "Source Permissions (" + temp.Count.ToString("N0") + ")";

      DxTreeListStep8.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxTreeListStep8.KeyFieldName = "DocGuid";
      DxTreeListStep8.ParentFieldName = "ParentGuid";
      DxTreeListStep8.DataSource = SessionDataObject.ResultsItemsDataTable;
      DxTreeListStep8.DataBind();
      // Expanding every node shows all items selected for processing, with their folders, without
      // the user having to click.
      DxTreeListStep8.ExpandAll();
      DxTreeListStep8.Caption = SessionDataObject.TargetListTitle + " - Folders & Items (" + SessionDataObject.ResultsItemsDataTable.Rows.Count.ToString("N0") + ")";

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = true;
      PanelStep9Wizard.Visible = false;
    }

    private void SetupStep9()
    {
      SessionDataObject.WizardStep = 9;
      DxLabelStep9MainTitle.Text = "Post-Process Summary";

      DxTreeListStep9.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
      DxTreeListStep9.KeyFieldName = "DocGuid";
      DxTreeListStep9.ParentFieldName = "ParentGuid";
      DxTreeListStep9.DataSource = SessionDataObject.ResultsItemsDataTable;
      DxTreeListStep9.DataBind();
      DxTreeListStep9.ExpandAll();
      // The caption counts the rows of the results table, not only the top-level nodes.
      DxTreeListStep9.Caption = SessionDataObject.TargetListTitle + " - Folders & Items (" + SessionDataObject.ResultsItemsDataTable.Rows.Count.ToString("N0") + ")";

      PanelStep1Wizard.Visible = false;
      PanelStep2Wizard.Visible = false;
      PanelStep3Wizard.Visible = false;
      PanelStep4Wizard.Visible = false;
      PanelStep5Wizard.Visible = false;
      PanelStep6Wizard.Visible = false;
      PanelStep7Wizard.Visible = false;
      PanelStep8Wizard.Visible = false;
      PanelStep9Wizard.Visible = true;
    }

    /// <summary>
    /// The two radio handlers are mirror images, so whichever one fires leaves exactly one of the
    /// tree panel or import panel visible.
    /// </summary>
    protected void RadioSourceTree_CheckedChanged(object sender, EventArgs e)
    {
      if (RadioSourceTree.Checked)
      {
        PanelSourceTree.Visible = true;
        PanelSourceImport.Visible = false;
      }
      else
      {
        PanelSourceTree.Visible = false;
        PanelSourceImport.Visible = true;
      }
    }

    protected void RadioSourceImport_CheckedChanged(object sender, EventArgs e)
    {
      if (RadioSourceImport.Checked)
      {
        PanelSourceTree.Visible = false;
        PanelSourceImport.Visible = true;
      }
      else
      {
        PanelSourceTree.Visible = true;
        PanelSourceImport.Visible = false;
      }
    }

    protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
    {
      // The stored session is cleared before leaving, so the next visit does not carry over this
      // run's selections.
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep1Next_Click(object sender, EventArgs e)
    {
      // The handler body runs with elevated SharePoint privileges. A return inside the delegate
      // only ends the delegate, and the button handler then finishes normally.
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // Defaults to "Tree" and is overwritten below for an import. DxButtonStep4Previous_Click
        // later reads this value to decide which step to go back to.
        SessionDataObject.SourceType = "Tree";

        // step 1 configure site
        if (RadioSourceTree.Checked)
        {
          // make sure we have only one source site checked
          List<NodeData> sites = DxTreeViewMainSource.GetSelectedWebs();
          // Exactly one web must be selected. Zero or several webs show an error and keep the
          // wizard on step 1 without saving.
          if (sites.Count == 0)
          {
            DxLabelStep1Error.Text = Assets.Resources.Global.NoSourceSiteSelectedErrorMessage;
            return;
          }
          else if (sites.Count > 1)
          {
            DxLabelStep1Error.Text = Assets.Resources.Global.MultipleSourceSitesSelectedErrorMessage;
            return;
          }
          else
          {
            // get the source site
            SessionDataObject.SourceSite = sites[0];

            // get the source lists
            SessionDataObject.CreateSourceListsDataTable(CurrentUserFeature.Url, CurrentAppManager);

            // update the display
            SetupStep2();

            // save the session state
            SaveSessionState(SessionDataObject);
          }
        }
        else if (RadioSourceImport.Checked)
        {
          // Import skips steps 2 and 3, because the permission set comes from the file rather than
          // from a source item.
          SessionDataObject.SourceType = "Import";

          XmlDocument xmlDoc = new XmlDocument();
          try
          {
            byte[] data = FileImport.FileBytes;

            // decode byte array to string
            var enc = new UTF8Encoding();
            string encryptedText = enc.GetString(data);

            // The uploaded file is expected to hold encrypted text encoded as UTF-8. It is
            // decrypted to XML before parsing.
            string xmlText = CryptoUtils.Decrypt(encryptedText);

            xmlDoc.LoadXml(xmlText);
          }
          catch (Exception ex)
          {
            // Any failure in reading, decrypting or parsing the upload shows the exception message
            // and keeps the wizard on step 1, with nothing saved.
            DxLabelStep1Error.Text = ex.Message;
            return;
          }

          // The imported set carries its own SiteGuid. That value becomes the source site, so the
          // target tree can still relate to where the set came from.
          SessionDataObject.CurrentPermissionSet = new PermSet(xmlDoc);
          SessionDataObject.SourceSite = new NodeData(SessionDataObject.CurrentPermissionSet.SiteGuid);
          SessionDataObject.SourceSiteGuid = SessionDataObject.CurrentPermissionSet.SiteGuid;

          // update the display
          SetupStep4();

          // save the session state
          SaveSessionState(SessionDataObject);
        }
      });
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
    {
      // Going back re-shows step 1 and saves WizardStep = 1. The tree and import panels keep their
      // state from the markup.
      SetupStep1();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep2Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // step 2 configure list
        var selectedItemKeys = DxGridViewStep2.GetSelectedFieldValues("ListGuid");
        // As on step 1, exactly one list must be chosen before the wizard moves on.
        if (selectedItemKeys.Count == 0)
        {
          DxLabelStep2Error.Text = Assets.Resources.Global.NoSourceListSelectedErrorMessage;
          return;
        }
        else if (selectedItemKeys.Count > 1)
        {
          DxLabelStep2Error.Text = Assets.Resources.Global.MultipleSourceListsSelectedErrorMessage;
          return;
        }
        else
        {
          Object itemKeyValue = selectedItemKeys[0];
          // The key value is converted through its string form, which works whether the grid
          // returns a Guid or a string.
          SessionDataObject.SourceListGuid = new Guid(itemKeyValue.ToString());

          // When the item table is empty, the wizard stays on step 2 with the message about no
          // items having unique security. The chosen list is still saved.
          SessionDataObject.CreateSourceItemsDataTable(CurrentAppManager);
          if (SessionDataObject.SourceItemsDataTable.Rows.Count > 0)
          {
            DxLabelStep2Error.Text = "";
            SetupStep3();
          }
          else
          {
            DxLabelStep2Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.ListHasNoItemsWithUniqueSecurityErrorMessage;
          }

          // save the session state
          SaveSessionState(SessionDataObject);
        }
      });
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
    {
      SetupStep2();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep3Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // Exactly one tree node must be selected; zero or several nodes show an error.
        List<TreeListNode> selectedItemKeys = DxTreeListStep3.GetSelectedNodes();
        
        // verify we have 1 selected
        if (selectedItemKeys.Count == 0)
        {
          DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.NoSourceItemSelectedErrorMessage;
          return;
        }
        else if (selectedItemKeys.Count > 1)
        {
          DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.MultipleSourceItemsSelectedErrorMessage;
          return;
        }

        // verify that the selected source item has unique permissions
        DataRow source_item_data_row = null;

        TreeListNode theNode = selectedItemKeys[0];

        Guid source_item_guid = (Guid)theNode.GetValue("DocGuid");
        Guid source_item_doc_scope_guid = (Guid)theNode.GetValue("DocScopeGuid");
        Guid source_item_parent_doc_scope_guid = (Guid)theNode.GetValue("ParentDocScopeGuid");
        // Only an item with its own scope, one that differs from its parent's, can serve as a
        // source. An inherited item leaves source_item_data_row null.
        if (!source_item_doc_scope_guid.Equals(source_item_parent_doc_scope_guid))
        {
          // Looks up the row through a DataTable filter on the quoted GUID string, and accepts it
          // only if exactly one row matches.
          DataRow[] dr = SessionDataObject.SourceItemsDataTable.Select("DocGuid = '" + source_item_guid.ToString() + "'");

          if (dr.Length == 1)
          {
            source_item_data_row = dr[0];
          }
        }

        // Reached for an inherited item or when no single matching row exists. In both cases the
        // wizard stays on step 3.
        if (source_item_data_row == null)
        {
          DxLabelStep3Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global.NoItemWithUniqueSecuritySelectedErrorMessage;
          return;
        }

        // get the source item
        Int32 source_item_id = source_item_data_row.GetIntValue("ItemID");
        // Opens the source list item through the app manager's cached web, using the stored site,
        // web and list GUIDs and the item ID from the chosen row.
        SPWeb source_web = CurrentAppManager.GetCacheWeb(SessionDataObject.SourceSiteGuid, SessionDataObject.SourceWebGuid);
        SPList source_list = source_web.Lists[SessionDataObject.SourceListGuid];
        SPListItem source_item = source_list.GetItemById(source_item_id);

        // get the permission set
        SessionDataObject.SourceItemID = source_item.ID; // item id defines the source
        // Captures the item's role assignments as the permission set, then stamps it with the site
        // and web IDs. DxTreeViewFarmTarget_NodeDataBound later compares the web ID with the nodes
        // of the target tree.
        SessionDataObject.CurrentPermissionSet = new PermSet(source_item.RoleAssignments);
        SessionDataObject.CurrentPermissionSet.SiteGuid = source_web.Site.ID;
        SessionDataObject.CurrentPermissionSet.WebGuid = source_web.ID;

        // update the display
        SetupStep4();

        // save the session state
        SaveSessionState(SessionDataObject);
      });
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep4Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep4Previous_Click(object sender, EventArgs e)
    {
      // An imported set never visited steps 2 and 3, so Previous returns to step 1. A set taken
      // from the tree returns to item selection.
      if (SessionDataObject.SourceType.Equals("Import"))
      {
        SetupStep1();
      }
      else
      {
        SetupStep3();
      }

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep4Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // Moving to step 5 only changes the display. Nothing is collected from the permission
        // grid, because removals were already applied when they were made.
        SetupStep5();

        // save the session state
        SaveSessionState(SessionDataObject);
      });
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep5Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep5Previous_Click(object sender, EventArgs e)
    {
      SetupStep4();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep5Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // make sure we have only one target site checked
        List<NodeData> sites = DxTreeViewMainTarget.GetSelectedWebs();
        // As on the source side, exactly one target web is required.
        if (sites.Count == 0)
        {
          DxLabelStep5Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.NoTargetSiteSelectedErrorMessage;
          return;
        }
        else if (sites.Count > 1)
        {
          DxLabelStep5Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.MultipleTargetSitesSelectedErrorMessage;
          return;
        }
        else
        {
          // get the target site
          SessionDataObject.TargetSite = sites[0];

          // get the target lists
          SessionDataObject.CreateTargetListsDataTable(CurrentUserFeature.Url, CurrentAppManager);

          // update the display
          SetupStep6();

          // save the session state
          SaveSessionState(SessionDataObject);
        }
      });
    }

    //---------------------------------
    // step 6 wizard events

    protected void DxButtonStep6Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep6Previous_Click(object sender, EventArgs e)
    {
      SetupStep5();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep6Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // configure target list
        var selectedItemKeys = DxGridViewStep6.GetSelectedFieldValues("ListGuid");
        // Exactly one target list is required, identified by its ListGuid value.
        if (selectedItemKeys.Count == 0)
        {
          DxLabelStep6Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.NoTargetListSelectedErrorMessage;
          return;
        }
        else if (selectedItemKeys.Count > 1)
        {
          DxLabelStep6Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.MultipleTargetListsSelectedErrorMessage;
          return;
        }
        else
        {
          Object itemKeyValue = selectedItemKeys[0];
          SessionDataObject.TargetListGuid = new Guid(itemKeyValue.ToString());

          // get the target items
          SessionDataObject.CreateTargetItemsDataTable(CurrentAppManager);

          // update the display
          SetupStep7();

          // save the session state
          SaveSessionState(SessionDataObject);
        }
      });
    }

    //---------------------------------
    // step 7 wizard events

    protected void DxButtonStep7Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep7Previous_Click(object sender, EventArgs e)
    {
      SetupStep6();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep7Next_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // configure target items
        List<TreeListNode> selectedItemKeys = DxTreeListStep7.GetSelectedNodes();

        // Every row is reset first, so rows chosen on an earlier pass through step 7 but not
        // chosen now do not stay Active.
        foreach (DataRow row in SessionDataObject.TargetItemsDataTable.Rows)
        {
          row["Active"] = false;
        }

        // handle the check events
        foreach (TreeListNode node in selectedItemKeys)
        {
          Guid doc_guid = (Guid)node.GetValue("DocGuid");

          // Each selected node is matched back to its table row by DocGuid. A node without exactly
          // one matching row is skipped.
          DataRow[] dr = SessionDataObject.TargetItemsDataTable.Select("DocGuid = '" + doc_guid.ToString() + "'");
          if (dr.Length == 1)
          {
            DataRow target_data_row = dr[0];
            target_data_row["Active"] = true;
          }
        }

        // The results table is built after the Active flags are set. If it comes out empty, the
        // wizard stays on step 7 with an error and nothing is saved.
        SessionDataObject.CreateResultsItemsDataTable(CurrentAppManager);
        if (SessionDataObject.ResultsItemsDataTable.Rows.Count == 0)
        {
          DxLabelStep7Error.Text = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ItemPermReplicator.NoTargetItemSelectedErrorMessage;
          return;
        }

        // update the display
        SetupStep8();

        // save the session state
        SaveSessionState(SessionDataObject);
      });
    }

    //---------------------------------
    // step 8 wizard events

    protected void DxButtonStep8Cancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep8Previous_Click(object sender, EventArgs e)
    {
      SetupStep7();

      // save the session state
      SaveSessionState(SessionDataObject);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep8Run_Click(object sender, EventArgs e)
    {
      // The progress message is built from the feature title and stored in the session, together
      // with the trailing HTML that is passed along as it stands.
      SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);

      // The work runs inside DoLongRunningOperation, which is given the feature URL. When the page
      // is later requested without a postback, a session marked Completed opens at step 9.
      DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true,
      delegate()
      {
        SessionDataObject.Process(CurrentAppManager, null);
        // Saving inside the delegate persists whatever Process wrote to the session object, which
        // step 9 then displays.
        SaveSessionState(SessionDataObject);
      });
    }

    //---------------------------------
    // step 9 wizard events

    protected void DxButtonStep9New_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      // Starts a fresh run by clearing the session and reopening this feature's URL. Exit instead
      // returns to Default.aspx.
      RedirectToUrl(CurrentUserFeature.Url);
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonStep9Exit_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }
    
    //---------------------------------
    // non-validating button handlers
    
    protected void DxButtonRemoveSelectedPermissions_Click(object sender, EventArgs e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        // Reads the MemberID of every checked row in the step 4 grid.
        var selectedItemKeys = DxGridViewStep4.GetSelectedFieldValues("MemberID");
        
        foreach (object itemKeyValue in selectedItemKeys)
        {
          Int32 member_id = Convert.ToInt32(itemKeyValue);
          // Assignments are marked inactive rather than deleted, so AssignmentsActive leaves them
          // out. For example, with 5 active rows, removing 2 members that each have one assignment
          // leaves "Source Permissions (3)".
          SessionDataObject.CurrentPermissionSet.SetActiveState(false, member_id);
        }

        // refresh the permissions grid
        List<PermAssignment> assignment_collection = SessionDataObject.CurrentPermissionSet.AssignmentsActive;
        
        // The grid is rebound in the same request, so the removed rows disappear at once and the
        // title count drops.
        DxGridViewStep4.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewStep4.DataSource = assignment_collection;
        DxGridViewStep4.DataBind();
        DxGridViewStep4.SettingsText.Title = "Source Permissions (" + assignment_collection.Count.ToString("N0") + ")";

        // save the session state
        SaveSessionState(SessionDataObject);
      });
    }

    //------------------------------------------------------------------------------------

    protected void DxButtonSavePermissionsSet_Click(object sender, EventArgs e)
    {
      // Serializes the current permission set to XML and sends it as UTF-8 bytes in an attachment
      // named ItemPermissionsSet.spem.
      string permset_xml = SessionDataObject.CurrentPermissionSet.GetXmlString();
      byte[] bytes = System.Text.Encoding.UTF8.GetBytes(permset_xml);
      Response.ContentType = "application/spem";
      Response.AppendHeader("content-disposition", "attachment; filename=ItemPermissionsSet.spem");
      Response.BinaryWrite(bytes);
      Response.Flush();
      // Closing the response ends output after the file, so no page markup follows the downloaded
      // bytes.
      Response.Close();
    }
    
    //---------------------------------
    // tree view events

    protected void DxTreeViewFarmSource_NodeDataBound(object source, TreeViewNodeEventArgs e)
    {
      TreeViewNode tvn = e.Node;

      if (tvn.DataItem != null)
      {
        if (tvn.DataItem is NodeData)
        {
          NodeData nd = (NodeData)tvn.DataItem;

          // Only site and web nodes can be checked in the source tree; every other kind of node is
          // left without a checkbox.
          if ((nd.Type != NodeDataType.Site) && (nd.Type != NodeDataType.Web))
          {
            tvn.AllowCheck = false;
          }
        }
      }
    }

    protected void DxTreeViewFarmTarget_NodeDataBound(object source, TreeViewNodeEventArgs e)
    {
      TreeViewNode tvn = e.Node;

      if (tvn.DataItem != null)
      {
        if (tvn.DataItem is NodeData)
        {
          NodeData nd = (NodeData)tvn.DataItem;

          if ((nd.Type == NodeDataType.Site) || (nd.Type == NodeDataType.Web))
          {
            // The target web that matches the permission set's source web is marked with
            // SetSourceTreeNode, so the user can see where the permissions came from.
            if (SessionDataObject.CurrentPermissionSet.WebGuid.Equals(nd.WebGuid))
            {
              tvn.SetSourceTreeNode();
            }
          }
          else
          {
            // As in the source tree, only site and web nodes can be checked.
            tvn.AllowCheck = false;
          }
        }
      }
    }
    
    //---------------------------------
    // tree list events

    protected void DxTreeListStep3_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
    {
      // Runs for each rendered row. Inherited rows, whose scope equals their parent's, are made
      // unselectable, so only items with unique permissions can be picked as the source.
      Guid doc_guid = (Guid)e.GetValue("DocGuid");
      Guid doc_scope_guid = (Guid)e.GetValue("DocScopeGuid");
      Guid parent_doc_scope_guid = (Guid)e.GetValue("ParentDocScopeGuid");
      if (doc_scope_guid.Equals(parent_doc_scope_guid))
      {
        // FindNodesByFieldValue locates the node for this row by DocGuid, and AllowSelect is
        // changed only when exactly one node matches.
        List<TreeListNode> nodes = DxTreeListStep3.FindNodesByFieldValue("DocGuid", doc_guid);
        if (nodes.Count == 1)
        {
          TreeListNode node = nodes[0];
          node.AllowSelect = false;
        }
      }
    }
    
    //---------------------------------

    protected void DxTreeListStep7_HtmlRowPrepared(object sender, TreeListHtmlRowEventArgs e)
    {
      Guid doc_guid = (Guid)e.GetValue("DocGuid");
      Guid doc_scope_guid = (Guid)e.GetValue("DocScopeGuid");
      Guid parent_doc_scope_guid = (Guid)e.GetValue("ParentDocScopeGuid");
      // This is the opposite test to step 3: rows whose scope differs from their parent's, meaning
      // rows with unique permissions, are the ones made unselectable.
      if (!doc_scope_guid.Equals(parent_doc_scope_guid))
      {
        List<TreeListNode> nodes = DxTreeListStep3.FindNodesByFieldValue("DocGuid", doc_guid);
        if (nodes.Count == 1)
        {
          TreeListNode node = nodes[0];
          node.AllowSelect = false;
        }
      }
    }

    //---------------------------------
    // grid view events

    protected void DxGridViewStep6_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
    {
      // Only the ListTemplateName cell is touched. On the row whose list GUID equals the source
      // list, it is marked with SetSourceTableCell and the list's display name.
      if (e.DataColumn.FieldName.Equals("ListTemplateName"))
      {
        var list_guid = (Guid)e.GetValue("ListGuid");
        var display_name = (string)e.GetValue("DisplayName");

        if (list_guid.Equals(SessionDataObject.SourceListGuid))
        {
          e.Cell.SetSourceTableCell(display_name);
        }
      }
    }

    //---------------------------------

    protected void DxTreeViewVirtualModeCreateChildrenTrimmed(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
    {
      // Wraps the shared child-node builder and then trims its output, so the tree offers only the
      // path to the source site. The farm shows only the source web application, that application
      // shows only the source managed path, and the path shows only the source site collection.
      var tv = source as ASPxTreeView;

      if ((tv == null) || (e == null))
        return;

      // The untrimmed children are created first, and the rest of this method only removes entries
      // from e.Children.
      DxTreeViewVirtualModeCreateChildren(source, e);

      // When NodeName is null, the generated children are kept as they are.
      if (e.NodeName != null)
      {
        if (e.NodeName.StartsWith("Farm"))
        {
          List<TreeViewVirtualNode> webappCollection = new List<TreeViewVirtualNode>();
          
          // look for and remove all but the selected web app
          foreach (TreeViewVirtualNode a_webapp in e.Children)
          {
            // Children are matched by name prefix. A web application stays only if its name
            // contains the source WebAppGuid string.
            if (a_webapp.Name.StartsWith("WebApplication"))
            {
              if (!a_webapp.Name.Contains(SessionDataObject.SourceSite.WebAppGuid.ToString()))
              {
                webappCollection.Add(a_webapp);
              }
            }
          }

          // Removals are collected first and applied in a second loop, so e.Children is not
          // changed while the foreach above walks it.
          foreach (TreeViewVirtualNode a_webapp in webappCollection)
          {
            e.Children.Remove(a_webapp);
          }
        }
        else if (e.NodeName.StartsWith("WebApplication"))
        {
          // get the managed path for the source site
          SPPrefix source_prefix;
          
          // Opens the source site collection by its GUID only long enough to read its managed
          // path. The using block disposes the SPSite afterwards.
          using (SPSite site = new SPSite(SessionDataObject.SourceSite.SiteGuid))
          {
            // Get the Managed PrefixPath for the SPSite
            source_prefix = GetManagedPath(site);
          }

          List<TreeViewVirtualNode> nodesToRemove = new List<TreeViewVirtualNode>();
          foreach (TreeViewVirtualNode aNode in e.Children)
          {
            if (aNode.Name.StartsWith("Prefix"))
            {
              // A managed path node stays only when its name contains the title of the source
              // site's prefix.
              if (!aNode.Name.Contains(source_prefix.GetTitle()))
              {
                nodesToRemove.Add(aNode);
              }
            }
          }

          foreach (TreeViewVirtualNode aNode in nodesToRemove)
          {
            e.Children.Remove(aNode);
          }
        }
        else if (e.NodeName.StartsWith("Prefix"))
        {
          List<TreeViewVirtualNode> sitesToRemove = new List<TreeViewVirtualNode>();
          foreach (TreeViewVirtualNode aSite in e.Children)
          {
            if (aSite.Name.StartsWith("Site"))
            {
              // A site node stays only when its name contains the source SiteGuid.
              if (!aSite.Name.Contains(SessionDataObject.SourceSite.SiteGuid.ToString()))
              {
                sitesToRemove.Add(aSite);
              }
            }
          }

          foreach (TreeViewVirtualNode aSite in sitesToRemove)
          {
            e.Children.Remove(aSite);
          }
        }
      }
    }

    /// <summary>
    /// Returns the managed path of the web application under which the site lives. The first
    /// matching prefix wins, and the method throws when none matches.
    /// </summary>
    private SPPrefix GetManagedPath(SPSite site)
    {
      if (site == null)
        throw new ArgumentNullException("site");

      string siteRelPath = site.ServerRelativeUrl;
      // An empty server-relative URL cannot be matched, so it throws before the prefixes are
      // searched.
      if (siteRelPath.Length == 0)
      {
        throw new Exception("Invalid ServerRelativeUrl for this SPSite.");
      }

      foreach (SPPrefix _Prefix in site.WebApplication.Prefixes)
      {
        switch (_Prefix.PrefixType)
        {
          case SPPrefixType.ExplicitInclusion:
            // An explicit inclusion matches only a site whose URL is exactly that path; for
            // example, a site at "/projects" matches prefix "projects".
            if (siteRelPath == ("/" + _Prefix.Name))
            {
              return _Prefix;
            }
            break;

          // A wildcard inclusion is compared with the URL cut at its last slash; for example,
          // "/sites/team" becomes "/sites" and matches prefix "sites". A URL whose only slash is
          // the first character is cut to an empty string, which never matches here.
          case SPPrefixType.WildcardInclusion:
            // for a wildcard managed path the site's server relative url holds the
            // managed path followed by the site name, so we remove everything from
            // the last / character to obtain the managed path
            if (siteRelPath.Substring(0, siteRelPath.LastIndexOf("/")) == ("/" + _Prefix.Name))
            {
              return _Prefix;
            }
            break;
        }
      }

      // Reached when no explicit or wildcard prefix fits the site's URL.
      // DxTreeViewVirtualModeCreateChildrenTrimmed does not catch this exception.
      throw new Exception("No SPPrefix (Managed Path) found for this SPSite");
    }
  }
}
