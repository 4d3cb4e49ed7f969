/*
 * The page lets a user pick a SharePoint object in a tree, a scope, object types and audit
 * sections, and then either runs a permissions report as a long-running operation or saves the
 * same choices as a schedule. All run state lives in an ObjectPermissionsData object kept in
 * session state. BasePageLoad reloads it on every request and picks the visible panel from its
 * timeout and completion flags. Once a run has finished and PDF bytes are waiting, Render emits a
 * script that calls DownloadFiles with the hidden button's client ID. That button's click exports
 * the PDF and clears the bytes, so the download is offered once. Export-only requests skip the UI
 * and process and export in a single pass.
 */
using System;
using System.Text;
using System.Web.UI;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeView;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using Res1 = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.ObjectPermissions;
using Res2 = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources.Global;
using ReportComponents = FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
  using Core = FENSAREX.SharePoint.Core.SPEM;

  public partial class ObjectPermissions : FeatureBasePage
  {
    /// <summary>
    /// Declared with new, so it hides any FEATURE_KEY on the base page; FeatureKey returns this
    /// value.
    /// </summary>
    public new static string FEATURE_KEY = "ObjectPermissions";

    #region Constructors

    public ObjectPermissions()
      : base(false, false, true)
    {
    }
    #endregion

    #region Properties

    public override string FeatureKey
    {
      get { return FEATURE_KEY; }
    }
    #endregion

    #region Protected & Internal Properties

    protected internal ObjectPermissionsData SessionDataObject { get; set; }
    #endregion

    #region Public Methods
    public override void BasePageLoad()
    {
      // Loaded before anything else because every branch below, the event handlers and Render all
      // read this object.
      SessionDataObject = GetSessionData();

      // The export-only path applies the non-manual timeout, so the configured limit is used
      // uncapped, then processes synchronously and streams the result.
      if (ExportOnly)
      {
        SetObjectPermissionReportTimeout(false);
        ProcessReport();
        ExportReport();
      }
      else
      {
        // The timeout flag is read once: it is reset and saved before the message is shown, so the
        // next load falls through to the input or result branches.
        if (SessionDataObject.IsProcessTimeOut)
        {
          SessionDataObject.IsProcessTimeOut = false;
          SaveSessionState(SessionDataObject);
          PanelInput.Visible = false;

          // TimeoutLimited is in milliseconds, and dividing by 60,000 gives minutes; for example
          // 3,300,000 is shown as 55. The manual message is chosen when the manual cap was
          // applied.
          DxLabelResultMessage.Text = SessionDataObject.IsManualTimeOut ?
            string.Format(Res1.ResultManualTimeoutMessageText, SessionDataObject.TimeoutLimited / (60 * 1000)) :
            string.Format(Res1.ResultTimeoutMessageText, SessionDataObject.TimeoutLimited / (60 * 1000));
          ResultsPanelDiv.Visible = true;
          TraceLog.Visible = false;
        }
        else
        {
          // A finished run with bytes still waiting shows only the result message, and Render then
          // adds the download script.
          if (SessionDataObject.Completed && SessionDataObject.PDFByteArray != null)
          {
            PanelInput.Visible = false;
            DxLabelResultMessage.Text = Res1.ResultsRoundPanelMessageText;
            ResultsPanelDiv.Visible = true;
            TraceLog.Visible = false;
          }
          else
          {
            // Any other state, including a run that completed without a PDF, shows the input form
            // again.
            PanelInput.Visible = true;
            ResultsPanelDiv.Visible = false;
          }
        }
      }

      Page.DataBind();
    }

    /// <summary>
    /// The script is written to the response only after the base render has run, using the same
    /// condition as BasePageLoad.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
      base.Render(writer);
      EnsureChildControls();

      // This stays true until ExportReport nulls the bytes, so every render up to that point emits
      // the download script again.
      if (SessionDataObject.Completed && SessionDataObject.PDFByteArray != null)
      {
        var builder = new StringBuilder();
        builder.AppendLine("<script type=\"text/javascript\">");
        builder.AppendLine("DownloadFiles('" + btnHidden.ClientID + "');");
        builder.AppendLine("</script>");
        Page.Response.Write(builder.ToString());
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Returns the stored object if it has the right type; otherwise it creates a fresh one with
    /// the mapped images path and saves it, so later requests reuse it.
    /// </summary>
    private ObjectPermissionsData GetSessionData()
    {
      ObjectPermissionsData sessionDataObject = null;
      try
      {
        object dataObject = GetSessionState();
        if (null == dataObject)
        {
          sessionDataObject = new ObjectPermissionsData { ImagesServerPath = Request.MapPath("/_layouts/images/") };
          SaveSessionState(sessionDataObject);
        }
        else if ((dataObject is ObjectPermissionsData))
        {
          sessionDataObject = (ObjectPermissionsData)dataObject;
        }
        else
        {
          // A session value of another type is replaced rather than cast, so stale data from
          // another page cannot break this one.
          sessionDataObject = new ObjectPermissionsData { ImagesServerPath = Request.MapPath("/_layouts/images/") };
          SaveSessionState(sessionDataObject);
        }
      }
      catch
      {
        // If reading or saving state throws, a fresh object is written through the database
        // manager, keyed by login and page name, instead of SaveSessionState.
        sessionDataObject = new ObjectPermissionsData { ImagesServerPath = Request.MapPath("/_layouts/images/") };
        CurrentAppManager.SPEMDatabaseManager.UpdateSession(CurrentUser.Login, Page.ToString(), sessionDataObject);
      }
      return sessionDataObject;
    }

    /// <summary>
    /// Fills the scheduler control with defaults from the current feature and user, and loads the
    /// existing schedules only after these are set; a title "X" gives the schedule name "X -
    /// Schedule".
    /// </summary>
    private void InitScheduleProps()
    {
      CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
      CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
      CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
      CtrlFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", CurrentUserFeature.Title);
      CtrlFeatureSchedulerMain.ScheduleDescription = string.Empty;
      CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
      CtrlFeatureSchedulerMain.IsDestinationEmail = true;
      CtrlFeatureSchedulerMain.LoadSchedules();
    }

    /// <summary>
    /// Copies the form into the session object without saving it; callers save it only after both
    /// validations pass.
    /// </summary>
    private void SetSessionDataObject(bool isManual)
    {
      SessionDataObject.ResetRun = false;
      if (!rdSopeObject.Checked)
      {
        SessionDataObject.ShowSites = DxCheckLevelSites.Checked;
        SessionDataObject.ShowLists = DxCheckLevelLists.Checked;
        SessionDataObject.ShowItems = DxCheckLevelItems.Checked;
      }
      else
      {
        // Object-only scope clears all three level flags, which matches HasObjectTypes accepting
        // this scope with no level checked.
        SessionDataObject.ShowSites = false;
        SessionDataObject.ShowLists = false;
        SessionDataObject.ShowItems = false;
      }
      SessionDataObject.ShowWebAppPolicies = DxAuditSectionWebApplicationPoliciesCheckBox.Checked;
      SessionDataObject.ShowSPGroupMembership = DxAuditSectionSharePointGroupMembershipCheckBox.Checked;
      SessionDataObject.ShowSiteCollectionAdmins = DxAuditSectionSiteCollectionAdministratorsCheckBox.Checked;
      SessionDataObject.ShowSecuritySettings = DxAuditSectionSecuritySettingsCheckBox.Checked;
      SessionDataObject.ShowPermissionLevels = DxAuditSectionPermissionLevelsCheckBox.Checked;
      SessionDataObject.ShowADGroupMembership = DxAuditSectionSecurityGroupMembershipCheckBox.Checked;
      SessionDataObject.IsObjectScope = rdSopeObject.Checked;
      SessionDataObject.IsObjectAndChildrenScope = rdSopeObjectchildren.Checked;
      SessionDataObject.IsObjectAndUniqueChildrenScope = rdSopeObjectUnique.Checked;
      // GetObjectPermission sets this back to false before the long-running operation starts.
      SessionDataObject.IsProcessing = true;
      SessionDataObject.ProcessOptions = DxTreeViewMain.GetProcessOptions();

      // isManual is true for an interactive run and false for export or scheduling, which decides
      // whether the minute cap applies.
      SetObjectPermissionReportTimeout(isManual);
    }

    /// <summary>
    /// Sets exactly one Select flag plus the GUIDs down to the chosen level. Deeper GUIDs keep
    /// whatever values they held before. A missing node, an exception while reading it, or an
    /// unrecognised node type sets the error label and returns false.
    /// </summary>
    private bool HasSelectedObject()
    {
      var selectNode = DxTreeViewMain.SelectedNode;
      Core.Data.NodeData data = null;
      try
      {
        data = selectNode.GetTreeNodeData();
      }
      catch
      {
      }

      if (data != null)
      {
        if (data.Type == Core.Data.NodeDataType.RootFarm)
        {
          SessionDataObject.SelectFarm = true;
          SessionDataObject.SelectSiteCollection = false;
          SessionDataObject.SelectWebApp = false;
          SessionDataObject.SelectWeb = false;
          SessionDataObject.FarmGuid = data.FarmGuid;
        }
        else if (data.Type == Core.Data.NodeDataType.WebApplication)
        {
          SessionDataObject.SelectFarm = false;
          SessionDataObject.SelectSiteCollection = false;
          SessionDataObject.SelectWebApp = true;
          SessionDataObject.SelectWeb = false;
          SessionDataObject.FarmGuid = data.FarmGuid;
          SessionDataObject.WebAppGuid = data.WebAppGuid;
        }
        else if (data.Type == Core.Data.NodeDataType.SiteCollection)
        {
          SessionDataObject.SelectFarm = false;
          SessionDataObject.SelectSiteCollection = true;
          SessionDataObject.SelectWebApp = false;
          SessionDataObject.SelectWeb = false;
          SessionDataObject.FarmGuid = data.FarmGuid;
          SessionDataObject.WebAppGuid = data.WebAppGuid;
          SessionDataObject.SiteGuid = data.SiteGuid;
        }
        else if (data.Type == Core.Data.NodeDataType.Web)
        {
          SessionDataObject.SelectFarm = false;
          SessionDataObject.SelectSiteCollection = false;
          SessionDataObject.SelectWebApp = false;
          SessionDataObject.SelectWeb = true;
          SessionDataObject.FarmGuid = data.FarmGuid;
          SessionDataObject.WebAppGuid = data.WebAppGuid;
          SessionDataObject.SiteGuid = data.SiteGuid;
          SessionDataObject.WebGuid = data.WebGuid;
        }
        else
        {
          DxLabelSitesError.Text = Res2.ReportObjectSelectionErrorMessage;
          return false;
        }
        return true;
      }
      DxLabelSitesError.Text = Res2.ReportObjectSelectionErrorMessage;
      return false;
    }

    /// <summary>
    /// Object-only scope needs no level; any other scope needs at least one of sites, lists or
    /// items checked.
    /// </summary>
    private bool HasObjectTypes()
    {
      if (rdSopeObject.Checked)
        return true;

      if ((!DxCheckLevelSites.Checked) && (!DxCheckLevelLists.Checked) && (!DxCheckLevelItems.Checked))
      {
        DxLabelLevelError.Text = "Please select at least one object type.";
        return false;
      }

      return true;
    }

    /// <summary>
    /// The base value defaults to 30 when the property is absent or does not parse as an unsigned
    /// integer. For a manual run it is compared against a minute cap that defaults to 55.
    /// </summary>
    private void SetObjectPermissionReportTimeout(bool isManual)
    {
      uint hours = 30u;
      var propAllowedHours = CurrentAppManager.GetProperty("DefaultObjectPermissionsReportTimeout");
      // A failed TryParse writes 0 to hours, so the default has to be restored here.
      if (propAllowedHours != null && !uint.TryParse(propAllowedHours.ToString(), out hours))
      {
        hours = 30u;
      }

      if (isManual)
      {
        uint allowedMinutes = 55u;
        var propAllowedMins =
          CurrentAppManager.GetProperty("ObjectPermissionManualTimeoutMinutes");
        if (propAllowedMins != null && !uint.TryParse(propAllowedMins.ToString(), out allowedMinutes))
        {
          allowedMinutes = 55u;
        }

        // With the defaults, 30 <= 55, so the limit is 30 * 60 * 1000 = 1,800,000 ms, which the
        // messages show as 30 minutes. A configured value of 90 would exceed 55, set
        // IsManualTimeOut, and cap the limit at 3,300,000 ms.
        if (hours <= allowedMinutes)
        {
          SessionDataObject.IsManualTimeOut = false;
          SessionDataObject.TimeoutLimited = hours * 60u * 1000u;
        }
        else
        {
          SessionDataObject.IsManualTimeOut = true;
          SessionDataObject.TimeoutLimited = allowedMinutes * 60u * 1000u;
        }
      }
      else
      {
        SessionDataObject.IsManualTimeOut = false;
        SessionDataObject.TimeoutLimited = hours * 60u * 1000u;
      }
    }

    /// <summary>
    /// Resets the completion flags and stores the leading HTML, then hands ProcessReport to the
    /// base page's long-running operation together with the feature URL.
    /// </summary>
    private void GetObjectPermission()
    {
      SessionDataObject.ProcessLeadingHtml = Core.Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
      SessionDataObject.Completed = false;
      SessionDataObject.IsProcessing = false;

      DoLongRunningOperation(SessionDataObject.ProcessLeadingHtml, SessionDataObject.ProcessTrailingHtml, CurrentUserFeature.Url, true, ProcessReport);
    }

    /// <summary>
    /// Saving after Process lets later requests see the result: Completed with PDF bytes, or the
    /// timeout flag.
    /// </summary>
    private void ProcessReport()
    {
      SessionDataObject.Process(CurrentUser, CurrentAppManager, CurrentSecurityManager);
      SaveSessionState(SessionDataObject);
    }

    /// <summary>
    /// Runs elevated. The stream wraps the existing array, so nulling the property afterwards only
    /// drops the session's reference. The cleared state is saved before the file is sent, so a
    /// reload does not offer the download again.
    /// </summary>
    private void ExportReport()
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        string finalName = Core.Common.GetExportFileNameWithoutExtension(CurrentUserFeature.Title);
        if (SessionDataObject.PDFByteArray != null)
        {
          using (var memoryStream = new System.IO.MemoryStream(SessionDataObject.PDFByteArray))
          {
            SessionDataObject.PDFByteArray = null;
            SessionDataObject.Completed = false;
            SessionDataObject.IsProcessing = false;
            SaveSessionState(SessionDataObject);
            Page.SendFileToClient(Core.ReportExportFormat.PDF.ToString(), finalName, memoryStream);
          }
        }
        else if (SessionDataObject.IsProcessTimeOut)
        {
          // A run that timed out sends no file, only this header with the limit in minutes.
          Page.Response.AddHeader("ObjectPermissionsReportTimeOut", string.Format("The Object Permissions report generation was stopped because it took longer than {0} minutes.", (SessionDataObject.TimeoutLimited / (60 * 1000))));
        }
      });
    }
    #endregion

    #region Events

    /// <summary>
    /// Only the first ';'-separated token is checked. "SiteSelected" records the tree selection the
    /// same way HasSelectedObject does, but unrecognised node types are ignored here and nothing is
    /// saved.
    /// </summary>
    protected void DxCallbackPanelMain_Callback(object sender, CallbackEventArgsBase e)
    {
      SPSecurity.RunWithElevatedPrivileges(delegate()
      {
        try
        {
          string[] commands = e.Parameter.Split(';');
          if (commands[0].Equals("SiteSelected"))
          {
            TreeViewNode selectNode = DxTreeViewMain.SelectedNode;
            if (selectNode != null)
            {
              Core.Data.NodeData data = selectNode.GetTreeNodeData();
              if (data != null)
              {
                if (data.Type == Core.Data.NodeDataType.RootFarm)
                {
                  SessionDataObject.SelectFarm = true;
                  SessionDataObject.SelectSiteCollection = false;
                  SessionDataObject.SelectWebApp = false;
                  SessionDataObject.SelectWeb = false;
                  SessionDataObject.FarmGuid = data.FarmGuid;
                }
                else if (data.Type == Core.Data.NodeDataType.WebApplication)
                {
                  SessionDataObject.SelectFarm = false;
                  SessionDataObject.SelectSiteCollection = false;
                  SessionDataObject.SelectWebApp = true;
                  SessionDataObject.SelectWeb = false;
                  SessionDataObject.FarmGuid = data.FarmGuid;
                  SessionDataObject.WebAppGuid = data.WebAppGuid;
                }
                else if (data.Type == Core.Data.NodeDataType.SiteCollection)
                {
                  SessionDataObject.SelectFarm = false;
                  SessionDataObject.SelectSiteCollection = true;
                  SessionDataObject.SelectWebApp = false;
                  SessionDataObject.SelectWeb = false;
                  SessionDataObject.FarmGuid = data.FarmGuid;
                  SessionDataObject.WebAppGuid = data.WebAppGuid;
                  SessionDataObject.SiteGuid = data.SiteGuid;
                }
                else if (data.Type == Core.Data.NodeDataType.Web)
                {
                  SessionDataObject.SelectFarm = false;
                  SessionDataObject.SelectSiteCollection = false;
                  SessionDataObject.SelectWebApp = false;
                  SessionDataObject.SelectWeb = true;
                  SessionDataObject.FarmGuid = data.FarmGuid;
                  SessionDataObject.WebAppGuid = data.WebAppGuid;
                  SessionDataObject.SiteGuid = data.SiteGuid;
                  SessionDataObject.WebGuid = data.WebGuid;
                }
              }
            }
          }
        }
        catch (Exception exc)
        {
          throw exc;
        }
      });
    }

    /// <summary>
    /// Both error labels are cleared and both checks always run, so both messages can appear at
    /// once. The form is copied into memory first, but it is saved and run only when both checks
    /// pass.
    /// </summary>
    protected void DxButtonRun_Click(object sender, EventArgs e)
    {
      DxLabelLevelError.Text = "";
      DxLabelSitesError.Text = "";

      SetSessionDataObject(true);

      bool hasSelectedObject = HasSelectedObject();
      bool hasObjectTypes = HasObjectTypes();

      if (hasObjectTypes)
      {
        if (hasSelectedObject)
        {
          SaveSessionState(SessionDataObject);
          GetObjectPermission();
        }
      }
    }

    /// <summary>
    /// This is the button whose client ID Render passes to DownloadFiles.
    /// </summary>
    protected void btnHidden_Click(object sender, EventArgs e)
    {
      ExportReport();
    }

    /// <summary>
    /// Each popup callback refills the scheduler control with defaults and reloads its schedule
    /// list.
    /// </summary>
    protected void DxPopupWindowSchedule_WindowCallback(object source, PopupWindowCallbackArgs e)
    {
      InitScheduleProps();
    }

    /// <summary>
    /// Uses the same validation as Run, but with a non-manual timeout and without running the
    /// report.
    /// </summary>
    protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
    {
      SetSessionDataObject(false);

      bool hasSelectedObject = HasSelectedObject();
      bool hasObjectTypes = HasObjectTypes();

      if (hasObjectTypes)
      {
        if (hasSelectedObject)
        {
          SaveSessionState(SessionDataObject);

          // Called after SaveSessionState and keyed only by login; its returned id links the saved
          // schedule to the report session.
          int sessionId = ReportComponents.Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);

          ReportComponents.Schedule.ScheduleBase schedule = CtrlFeatureSchedulerMain.GetSchedule();
          var feature = new ReportComponents.ExtendedFeatureSchedule
          {
            DestinationAddress = CtrlFeatureSchedulerMain.Destination,
            FeatureId = CurrentUserFeature.FeatureID,
            Owner = CurrentUser.Login,
            ReportSessionId = sessionId,
            Schedule = schedule
          };
          // The control's flag picks the destination type: e-mail or document library.
          if (CtrlFeatureSchedulerMain.IsDestinationEmail)
          {
            feature.DestinationType = Core.FeatureScheduleDestinationType.Email;
          }
          else
          {
            feature.DestinationType = Core.FeatureScheduleDestinationType.DocumentLibrary;
          }

          ReportComponents.Process.SaveFeatureSchedule(feature);

          // The popup is closed only after a successful save; on validation failure it stays open.
          DxPopupWindowSchedule.ShowOnPageLoad = false;
        }
      }
    }

    /// <summary>
    /// Discards the stored state before leaving, so the next visit starts from GetSessionData's
    /// fresh-object path.
    /// </summary>
    protected void DxButtonCancel_Click(object sender, EventArgs e)
    {
      ClearSessionState();
      RedirectToUrl("Default.aspx");
    }
    #endregion
  }
}
