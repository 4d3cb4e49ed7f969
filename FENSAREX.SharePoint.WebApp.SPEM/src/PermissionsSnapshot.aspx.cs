/*
 * Runs a multi-step wizard page for SharePoint permissions snapshots. It can save the permissions
 * of a chosen object to an XML file in a configured document library, or load such a file to
 * compare it with the live permissions or to revert them. The state of each step lives in a
 * session object that BasePageLoad loads on every request; each Next handler validates its step,
 * copies the choices into that object, saves it and draws the next panel. The work itself is done
 * by the session object's Process method, either inside DoLongRunningOperation, directly in export
 * mode, or later through a saved schedule. The results panel reads its counts, times and links
 * back from the session. Two virtual-mode trees supply the objects to choose from: the create tree
 * from the live farm and the revert tree from the snapshot XML file.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM
{
    #region Using Statements

    using FENSAREX.SharePoint.Core.SPEM;
    using FENSAREX.SharePoint.Core.SPEM.Data;
    using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
    using FENSAREX.SharePoint.Core.SPEM.Extensions;
    using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
    using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxTreeView;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxPopupControl;
    using Microsoft.SharePoint;
    using System.Xml;
    using Session;
    using System.Web.Hosting;
    #endregion

    #region WebPage

    /// <summary>
    /// Code-behind for the snapshot wizard, built on FeatureBasePage. That base class supplies the
    /// session helpers, CurrentUserFeature, CurrentAppManager, ExportOnly, DoLongRunningOperation
    /// and the tree display flags used here. Wizard values that must outlive a request are kept in
    /// the PermissionsSnapshotSessionData object, not in page fields, because ASP.NET creates a new
    /// page instance for every request.
    /// </summary>
    public class PermissionsSnapshot : FeatureBasePage
    {
        #region Private Enumerations and Properties
        /// <summary>
        /// Denominator shown in the "Step n of m" labels of the create panels; the numerator is the
        /// session's WizardStep.
        /// </summary>
        private int _totalCreateSteps = 3;
        /// <summary>
        /// Denominator for the step labels of the revert and compare panels, including the step 4
        /// summary panel.
        /// </summary>
        private int _totalRevertSteps = 3;
        #endregion

        #region Other Properties and Methods

        /// <summary>
        /// Backing field for SessionDataObject. It is null until BasePageLoad assigns it from
        /// GetSessionData, so any code that reads SessionDataObject relies on that assignment
        /// having run earlier in the same request.
        /// </summary>
        private Session.PermissionsSnapshotSessionData propSessionDataObject = null;

        #endregion

        #region Controls

        /// <summary>
        /// ASP.NET binds these protected fields to the controls with matching IDs in the page
        /// markup. The wizard shows one step at a time by switching Visible on the Panel fields,
        /// and the validators copy values from the trees, combo box, text box and check boxes into
        /// session.
        /// </summary>
        protected ASPxPopupControl DxPopupWindowConfirmRevert;
        protected PopupControlContentControl PopupControlContentControlSchedule;
        protected ASPxLabel DxLabelConfirmRevert;
        protected ASPxButton DxButtonConfirmRevertYes;
        protected ASPxButton DxButtonConfirmRevertNo;
        protected Panel PanelStep1Wizard;
        protected ASPxLabel DxLabelStep1MainTitle;
        protected ASPxLabel DxLabelStep1Name;
        protected ASPxLabel DxLabelStep1SubTitle;
        protected HtmlGenericControl InfoHeading;
        protected HtmlGenericControl InfoSpan;
        protected RadioButton RadioCreate;
        protected RadioButton RadioCompare;
        protected RadioButton RadioRevert;
        protected ASPxLabel DxLabelStep1Error;
        protected ASPxButton DxButtonStep1Cancel;
        protected ASPxButton DxButtonStep1Next;
        protected Panel PanelCreateStep2;
        protected ASPxLabel DxLabelCreateStep2MainTitle;
        protected ASPxLabel DxLabelCreateStep2Name;
        protected ASPxLabel DxLabelCreateStep2SubTitle;
        protected HtmlGenericControl CreateStep2InfoHeading;
        protected HtmlGenericControl CreateStep2InfoSpan;
        protected ASPxCheckBox CheckIncludeChildObjectsCreate;
        protected ASPxTreeView DxTreeViewCreate;
        protected ASPxLabel DxLabelCreateStep2Error;
        protected ASPxButton DxButtonCreateStep2Cancel;
        protected ASPxButton DxButtonCreateStep2Previous;
        protected ASPxButton DxButtonCreateStep2Next;
        protected Panel PanelCreateStep3;
        protected ASPxLabel DxLabelCreateStep3MainTitle;
        protected ASPxLabel DxLabelCreateStep3Name;
        protected ASPxLabel DxLabelCreateStep3SubTitle;
        protected HtmlGenericControl CreateStep3InfoHeading;
        protected HtmlGenericControl CreateStep3InfoSpan;
        protected ASPxLabel DxLabelCreateSelectedObject;
        protected ASPxHyperLink DxLinkCreateSelectedObjectUrl;
        protected ASPxLabel DxLabelCreateIncludeChildObjects;
        protected ASPxTextBox DxTextCreateSaveAsFileName;
        protected ASPxCheckBox CheckOverwriteSnapshot;
        protected ASPxLabel DxLabelCreateStep3Error;
        protected ASPxButton DxButtonCreateStep3Cancel;
        protected ASPxButton DxButtonCreateStep3Previous;
        protected ASPxButton DxButtonCreateSnapshot;
        protected ASPxButton DxButtonSchedule;
        protected Panel PanelRevertStep2;
        protected ASPxLabel DxLabelRevertStep2MainTitle;
        protected ASPxLabel DxLabelRevertStep2Name;
        protected ASPxLabel DxLabelRevertStep2SubTitle;
        protected HtmlGenericControl RevertStep2InfoHeading;
        protected HtmlGenericControl RevertStep2InfoSpan;
        protected ASPxComboBox DxComboSnapshotFiles;
        protected ASPxLabel DxLabelRevertStep2Error;
        protected ASPxButton DxButtonRevertStep2Cancel;
        protected ASPxButton DxButtonRevertStep2Previous;
        protected ASPxButton DxButtonRevertStep2Next;
        protected Panel PanelRevertStep3;
        protected ASPxLabel DxLabelRevertStep3MainTitle;
        protected ASPxLabel DxLabelRevertStep3Name;
        protected ASPxLabel DxLabelRevertStep3SubTitle;
        protected HtmlGenericControl RevertStep3InfoHeading;
        protected HtmlGenericControl RevertStep3InfoSpan;
        protected ASPxCheckBox CheckIncludeChildObjectsRevert;
        protected ASPxCheckBox CheckIncludeOnlyErrorsRevert;
        protected Label lblBreadCrumb;
        protected ASPxTreeView DxTreeViewRevert;
        protected ASPxLabel DxLabelRevertStep3Error;
        protected ASPxButton DxButtonRevertStep3Cancel;
        protected ASPxButton DxButtonRevertStep3Previous;
        protected ASPxButton DxButtonRevertStep3Go;
        protected ASPxButton DxButtonRevertStep3Next;
        protected Panel PanelRevertStep4;
        protected ASPxLabel DxLabelRevertStep4MainTitle;
        protected ASPxLabel DxLabelRevertStep4Name;
        protected ASPxLabel DxLabelRevertStep4SubTitle;
        protected HtmlGenericControl RevertStep4InfoHeading;
        protected HtmlGenericControl RevertStep4InfoSpan;
        protected Panel PanelRevertOptions;
        protected ASPxLabel DxLabelRevertSelectedObject;
        protected ASPxHyperLink DxLinkRevertSelectedObjectUrl;
        protected ASPxLabel DxLabelRevertIncludeChildObjects;
        protected ASPxLabel DxLabelRevertSnapshotFileName;
        protected ASPxLabel DxLabelRevertStep4Error;
        protected ASPxButton DxButtonRevertStep4Cancel;
        protected ASPxButton DxButtonRevertStep4Previous;
        protected ASPxButton DxButtonRevert;
        protected Panel PanelResultsWizard;
        protected ASPxLabel DxLabelResultsMainTitle;
        protected ASPxLabel DxLabelResultsName;
        protected ASPxLabel DxLabelResultsSubTitle;
        protected HtmlGenericControl ResultsHeading;
        protected HtmlGenericControl ResultsSpan;
        protected ASPxLabel DxLabelResultsStatus;
        protected ASPxHyperLink DxLinkResultsSnapshotURL;
        protected HtmlTableRow ResultsRowSchedule;
        protected ASPxLabel DxLabelResultsSchedule;
        protected HtmlTableRow ResultsRowStartedTime;
        protected ASPxLabel DxLabelResultsStartTime;
        protected HtmlTableRow ResultsRowCompletedTime;
        protected ASPxLabel DxLabelResultsEndTime;
        protected ASPxLabel DxLabelResultsSelectedObject;
        protected ASPxHyperLink DxLinkResultsSelectedObjectUrl;
        protected ASPxLabel DxLabelResultsIncludeChildObjects;
        protected ASPxLabel DxLabelObjectsReverted;
        protected ASPxLabel DxLabelObjectsRevertedValue;
        protected ASPxLabel DxLabelObjectsRevertedFailed;
        protected ASPxLabel DxLabelObjectsRevertedFailedvalue;
        protected HtmlGenericControl RevertReportHeading;
        protected HtmlGenericControl RevertReportInfoSpan;
        protected ASPxLabel DxLabelResultsError;
        protected ASPxButton DxButtonPostProcessNew;
        protected ASPxButton DxButtonPostProcessExit;
        protected ASPxPopupControl DxPopupWindowSchedule;
        protected PopupControlContentControl PopupControlContentControl1;
        protected FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlActionFeatureScheduler CtrlActionFeatureSchedulerMain;
        protected ASPxButton DxButtonScheduleSave;
        protected ASPxButton DxButtonScheduleCancel;

        #endregion

        #region Auto-Property Overrides

        /// <summary>
        /// Fixed key string that this page reports to the base page as its feature key.
        /// </summary>
        public override string FeatureKey { get { return "PermissionsSnapshot"; } }

        #endregion

        #region Constructor

        public PermissionsSnapshot()
            : base(true, true, true)
        {
            // Both flags are turned on so the tree handlers descend below sites.
            // ShowListsAndLibraries makes site and web nodes list their lists and libraries, and
            // ShowFoldersAndItems makes list, library and folder nodes list their folders and
            // items.
            this.ShowListsAndLibraries = true;
            this.ShowFoldersAndItems = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only access to the session object for this request. The methods below call
        /// SaveSessionState after changing it.
        /// </summary>
        protected internal PermissionsSnapshotSessionData SessionDataObject
        {
            get { return this.propSessionDataObject; }
        }

        #endregion

        #region General Methods


        /// <summary>
        /// Runs on every request. It first loads or creates the session object, then chooses which
        /// panel to draw. On the first GET the wizard starts at step 1, unless a finished run is
        /// stored, in which case the results appear. On a postback the panel for the stored
        /// WizardStep is drawn again. In export mode it then runs the snapshot directly.
        /// </summary>
        public override void BasePageLoad()
        {
            this.propSessionDataObject = this.GetSessionData();

            // Once Completed is true in session (DxButtonScheduleSave_Click sets it), reopening
            // the page without a postback goes straight to the results. This lasts until a Cancel,
            // New or Exit handler clears the session.
            if (!this.IsPostBack) 
            {
                if (this.SessionDataObject.Completed)
                {
                    this.SetupResults();
                }
                else
                {
                    this.SetupInitialScreen();
                }

                // Saves at once, so that a newly created object, or the WizardStep of 1 set by
                // SetupInitialScreen, is already in session for the next postback.
                this.SaveSessionState(this.SessionDataObject);
            }
            else
            {
                // The step checks come before the Completed check, so a completed session whose
                // WizardStep is still 2, 3 or 4 redraws that step on postback. Step 1 has no
                // branch here.
                if (this.SessionDataObject.WizardStep == 2)
                {
                    this.SetupStep2();
                }
                else if (this.SessionDataObject.WizardStep == 3)
                {
                    this.SetupStep3();
                }
                else if (this.SessionDataObject.WizardStep == 4)
                {
                    this.SetupStep4();
                }
                else if (this.SessionDataObject.Completed)
                {
                    this.SetupResults();
                }
            }

            // Export mode runs the snapshot with no wizard interaction. The file name is rebuilt
            // from SelectedNodeName in session and the current time, Process runs on this request,
            // and two response headers are added: a flag header and one that carries the
            // notification e-mail body.
            if (this.ExportOnly)
            {

                this.SessionDataObject.SnapshotFileName = this.GetSnapshotSaveAsFileName();
                this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);

                Page.Response.AddHeader("ScheduleWithoutPDF", "true");
                // The resource format string receives six values in this order: "type - name" of
                // the selected object, its URL, Yes or No for child objects, the snapshot URL, and
                // the start and end times held in session after Process returns.
                string EmailBody = string.Format(SPEM.Assets.Resources.PermissionsSnapshot.NotificationEmailBody, 
                    this.SessionDataObject.SelectedNodeType + " - " + this.SessionDataObject.SelectedNodeName, 
                    this.SessionDataObject.SelectedNodeUrl,
                    this.SessionDataObject.IncludeChildren ? "Yes" : "No", 
                    this.SessionDataObject.SnapshotUrl, 
                    this.SessionDataObject.ProcessTimeStart, 
                    this.SessionDataObject.ProcessTimeEnd);
                Page.Response.AddHeader("NotificationEmailBody", EmailBody);
            }
        }

        /// <summary>
        /// Returns the session object stored for this page. A new one is created when nothing is
        /// stored, when the stored value is of another type, or when reading it throws. A new
        /// object gets the feature title and the physical path that /_layouts/images/ maps to on
        /// this server. It is saved immediately so the next request finds it.
        /// </summary>
        private PermissionsSnapshotSessionData GetSessionData()
        {
            PermissionsSnapshotSessionData ret = null;


            try
            {
                // An exception from GetSessionState, or from any step inside this block, falls
                // through to the catch, which builds the same default object as the null case.
                object obj = this.GetSessionState();

                if (obj == null)
                {
                    ret = new PermissionsSnapshotSessionData(this.CurrentUserFeature.Title);
                    ret.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
                    this.SaveSessionState(ret);
                }
                else if (obj is PermissionsSnapshotSessionData)
                {
                    ret = (PermissionsSnapshotSessionData)obj;
                }
                else
                {
                    ret = new PermissionsSnapshotSessionData(this.CurrentUserFeature.Title);
                    ret.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
                    this.SaveSessionState(ret);
                }

                return ret;
            }

            catch (Exception)
            {
                ret = new PermissionsSnapshotSessionData(this.CurrentUserFeature.Title);
                ret.ImagesServerPath = this.Request.MapPath("/_layouts/images/");
                this.SaveSessionState(ret);
                return ret;
            }
        }

        /// <summary>
        /// Resets the wizard to task selection: WizardStep becomes 1 and only the step 1 panel is
        /// visible. The Next button is enabled only when ValidateSnapshotLibrary can open the
        /// configured library. As a side effect, that method stores the trimmed library URL in
        /// SnapshotDocLib, which later steps use to list files and to check whether a file exists.
        /// </summary>
        private void SetupInitialScreen()
        {
            this.SessionDataObject.WizardStep = 1;
            this.DxLabelStep1MainTitle.Text = "Snapshot, Comparison or Revert Selection";
            this.DxLabelStep1Name.Text = "Step 1 of 3";
            this.DxLabelStep1SubTitle.Text = "";
            this.InfoHeading.InnerText = "Select task";
            this.InfoSpan.InnerText = "Select the task you wish to perform.";
            this.PanelStep1Wizard.Visible = true;
            this.PanelCreateStep2.Visible = false;
            this.PanelCreateStep3.Visible = false;
            this.PanelRevertStep2.Visible = false;
            this.PanelRevertStep3.Visible = false;
            this.PanelRevertStep4.Visible = false;
            this.PanelResultsWizard.Visible = false;
			
			// RunWithElevatedPrivileges runs the SharePoint calls inside ValidateSnapshotLibrary
			// under the application pool identity. The SPSite is created inside the delegate, so
			// the check does not depend on the signed-in user's rights to the library.
			SPSecurity.RunWithElevatedPrivileges(delegate()
			{
				this.DxButtonStep1Next.Enabled = this.ValidateSnapshotLibrary();
			});

        }

        /// <summary>
        /// Draws step 2 for the action chosen in step 1. Create shows the live object tree.
        /// RevertAll, Revert and Compare share the snapshot file panel, which differs only in its
        /// title and help text and fills its combo box from the library. The step 1 panel is hidden
        /// before either branch runs.
        /// </summary>
        private void SetupStep2()
        {
            this.SessionDataObject.WizardStep = 2;
            this.PanelStep1Wizard.Visible = false;

            if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
            {
                this.DxLabelCreateStep2MainTitle.Text = "Create Snapshot";
                this.DxLabelCreateStep2Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, this._totalCreateSteps);
                this.DxLabelCreateStep2SubTitle.Text = "";
                this.CreateStep2InfoHeading.InnerText = "Select object";
                this.CreateStep2InfoSpan.InnerHtml = "Select the object you wish to create a snapshot for.";

                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = true;
                this.PanelCreateStep3.Visible = false;
                this.PanelRevertStep2.Visible = false;
                this.PanelRevertStep3.Visible = false;
                this.PanelRevertStep4.Visible = false;
                this.PanelResultsWizard.Visible = false;
            }
            else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll || this.SessionDataObject.SnapshotAction == SnapshotActionType.Revert || this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
            {
                // The link shown to the user is the configured location after GetTrimmedDocLibUrl,
                // so a configured view URL such as .../Forms/AllItems.aspx appears as the library
                // itself.
                string defaultSnapLoc = this.CurrentAppManager.GetProperty("DefaultSnapshotLocation").ToString();
                defaultSnapLoc = this.GetTrimmedDocLibUrl(defaultSnapLoc);

                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                {
                    this.DxLabelRevertStep2MainTitle.Text = "Create Comparison";
                    this.RevertStep2InfoSpan.InnerHtml = "Select the Snapshot file you wish to find permission differences with." +
                        " The Snapshot files are saved in the SharePoint library <A target=\"_blank\" href=\"" + defaultSnapLoc + "\">" + defaultSnapLoc + "</A>";
                }
                else
                {
                    this.DxLabelRevertStep2MainTitle.Text = "Revert from Snapshot";
                    this.RevertStep2InfoSpan.InnerHtml = "Select the Snapshot file you wish to load. </br></br>The Snapshot files are saved in the SharePoint library <A target=\"_blank\"  href=\"" + defaultSnapLoc + "\">" + defaultSnapLoc + "</A>";
                }

                this.DxLabelRevertStep2Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, this._totalRevertSteps);
                this.DxLabelRevertStep2SubTitle.Text = "";
                this.RevertStep2InfoHeading.InnerText = "Select snapshot file";

                // The combo box is filled on every call, including every postback at step 2
                // through BasePageLoad, so it lists files added since the last request.
                this.PopulateSnapshotList();

                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = false;
                this.PanelCreateStep3.Visible = false;
                this.PanelRevertStep2.Visible = true;
                this.PanelRevertStep3.Visible = false;
                this.PanelRevertStep4.Visible = false;
                this.PanelResultsWizard.Visible = false;
            }
        }

        /// <summary>
        /// Lists snapshot files for the combo box under elevated privileges. It opens
        /// SnapshotDocLib, which ValidateSnapshotLibrary set in step 1, queries it newest-modified
        /// first, keeps only names ending in ".xml", and binds a file name column and a creation
        /// date column. Any exception sets an error label instead of propagating, and the combo box
        /// keeps only what was built before the failure.
        /// </summary>
        private void PopulateSnapshotList()
        {
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
				try
				{
					using (SPSite site = new SPSite(SessionDataObject.SnapshotDocLib))
					{
						using (SPWeb web = site.OpenWeb())
						{
							SPList list = web.GetList(SessionDataObject.SnapshotDocLib);
							SPListItem item = null;
							// GetListItem resolves the library URL to an item so the query can be
							// scoped to that item's folder. For the library root the call throws,
							// item stays null, and the query runs over the list's root folder.
							try
							{
								item = web.GetListItem(SessionDataObject.SnapshotDocLib);
							}
							catch (Exception)
							{
								// Ignore: exception if root folder
							}

							this.DxComboSnapshotFiles.Items.Clear();
							this.DxComboSnapshotFiles.Columns.Clear();
							this.DxComboSnapshotFiles.Columns.Add(new ListBoxColumn("FileName", "Snapshot File"));
							this.DxComboSnapshotFiles.Columns.Add(new ListBoxColumn("Created", "Date Created"));

							DataTable dtCreationDates = new DataTable();

							dtCreationDates.Columns.Add("FileName");
							dtCreationDates.Columns.Add("Created");

							DataSet tds = new DataSet();
							tds.Tables.Add(dtCreationDates);

							// CAML ordering on the Modified field, newest first; the spaces inside
							// the string do not change the query.
							string orderByCamlQuery = "<OrderBy>       <FieldRef Name='Modified' Ascending='False' /></OrderBy>";

							SPQuery qry = new SPQuery();
							if (item != null && item.Folder != null)
							{
								qry.Folder = item.Folder;
							}
							qry.Query = orderByCamlQuery;

							SPListItemCollection results = list.GetItems(qry);

							// Counts .xml files as they are seen, so the 51st .xml file stops the
							// loop and at most 50 rows are added. Files with other extensions are
							// skipped and not counted.
							int latest = 0;

							foreach (SPListItem result in results)
							{
								if (result.Name.EndsWith(".xml"))
								{
									latest = latest + 1;

									if (latest > 50)
									{
										break;
									}

									// The Created value is read from the item fetched again by ID
									// through list.Items, and its string form goes into the row.
									SPListItem resultitem = list.Items.GetItemById(result.ID);

									dtCreationDates.Rows.Add(new object[] { result.Name, resultitem[SPBuiltInFieldId.Created].ToString() });
								}
							}


							dtCreationDates.SortDataTable("Created DESC");
							this.DxComboSnapshotFiles.DataSource = tds;
							// ValueField makes the combo box's Value the bare file name.
							// ValidateStep2Options appends that name to the library URL to build
							// the snapshot file's address.
							this.DxComboSnapshotFiles.ValueField = "FileName";
							this.DxComboSnapshotFiles.ValueType = typeof(String);
							this.DxComboSnapshotFiles.DataBind();
						}
					}
				}
				catch (Exception)
				{
					
					this.DxLabelCreateStep2Error.Text = "Can not enumeratesnapshot files";
				}
            });
        }

        /// <summary>
        /// Reports whether a list item exists at the given absolute URL, running elevated so the
        /// answer does not depend on the current user's rights. Existence is decided by whether
        /// GetListItem throws. Only that call is guarded, so an exception raised while opening the
        /// site or web reaches the caller.
        /// </summary>
        private static bool DoesFileExist(string fileurl)
        {
            bool ret = false;

            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                using (SPSite site = new SPSite(fileurl))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        try
                        {
                            web.GetListItem(fileurl);
                            ret = true;
                        }
                        catch (Exception)
                        {
                            // Ignore: file does not exist
                        }

                    }
                }

            });

            return ret;
        }

        /// <summary>
        /// Draws step 3. For Create it summarises the chosen object and the child-object option,
        /// proposes a file name and links the library. For RevertAll, Revert and Compare it shows
        /// the snapshot tree panel, with texts, the Go button caption and the confirm popup text
        /// chosen for comparing or for reverting.
        /// </summary>
        private void SetupStep3()
        {
            this.SessionDataObject.WizardStep = 3;

            if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
            {
                string snapshotUrl = string.Empty;
                string trimmedSnapshotUrl;

                this.DxLabelCreateStep3MainTitle.Text = "Create Snapshot";
                this.DxLabelCreateStep3Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, this._totalCreateSteps);
                this.DxLabelCreateStep3SubTitle.Text = "";
                this.DxLabelCreateSelectedObject.Text = this.SessionDataObject.SelectedNodeType + " - " + this.SessionDataObject.SelectedNodeName;
                this.DxLinkCreateSelectedObjectUrl.NavigateUrl = this.DxLinkCreateSelectedObjectUrl.Text = this.SessionDataObject.SelectedNodeUrl;

                // When the stored URL starts with "Farm", the hyperlink keeps its text but gets an
                // empty target, so no usable link is rendered. SetupStep4 and SetupResults apply
                // the same rule.
                if (this.SessionDataObject.SelectedNodeUrl.StartsWith("Farm"))
                {
                    this.DxLinkCreateSelectedObjectUrl.NavigateUrl = "";
                }

                // This Yes/No label reads the check box on the current request, not session;
                // ValidateStep2Options copied the same check box into IncludeChildren.
                if (this.CheckIncludeChildObjectsCreate.Checked)
                {
                    this.DxLabelCreateIncludeChildObjects.Text = "Yes";
                }
                else
                {
                    this.DxLabelCreateIncludeChildObjects.Text = "No";
                }

                // If reading or trimming the configured location throws, the exception is
                // swallowed and the help text below leaves out the library link.
                try
                {
                    trimmedSnapshotUrl = this.GetTrimmedDocLibUrl(this.CurrentAppManager.GetProperty("DefaultSnapshotLocation").ToString());
				    snapshotUrl = "The snapshot files are stored in the SharePoint library <A target=\"_blank\" href=\"" + trimmedSnapshotUrl + "\">" + trimmedSnapshotUrl + "</A>";
                }
                catch
                {
                }


                // A name is proposed only when the box is empty, so a name the user typed survives
                // going back to step 2 and forward again.
                if (string.IsNullOrEmpty(this.DxTextCreateSaveAsFileName.Text))
                {
                    this.DxTextCreateSaveAsFileName.Text = this.GetSnapshotSaveAsFileName();

                }

                this.CreateStep3InfoHeading.InnerText = "Create Snapshot";
                this.CreateStep3InfoSpan.InnerHtml =
                    "Enter the name for your snapshot file.</br></br>" +
                    snapshotUrl +
                    "</br></br>NOTE: The Snapshot process may take several minutes to several hours to complete, depending on the size and complexity of the selected scope.";

                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = false;
                this.PanelCreateStep3.Visible = true;
                this.PanelRevertStep2.Visible = false;
                this.PanelRevertStep3.Visible = false;
                this.PanelRevertStep4.Visible = false;
                this.PanelResultsWizard.Visible = false;
            }

            else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll || this.SessionDataObject.SnapshotAction == SnapshotActionType.Revert || this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
            {
                // Compare and the revert actions share this panel and differ only in strings: the
                // title, the help text, the Go button caption, the confirm popup question and the
                // caption of the errors-or-differences-only check box.
                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                {
                    this.DxLabelRevertStep3MainTitle.Text = "Create Comparison";
                    this.RevertStep3InfoSpan.InnerHtml = "Select the object level that you wish to find permission differences with." +
                        "</br></br>Snapshot File: <A target=\"_blank\" href=\"" + this.SessionDataObject.SnapshotUrl + "\">" + this.SessionDataObject.SnapshotUrl + "</A>";
                    this.DxButtonRevertStep3Go.Text = "Create Comparison";
                    this.DxLabelConfirmRevert.Text = "Do you want to find permission differences of the selected object to those stored in the selected snapshot file?";
                    this.CheckIncludeOnlyErrorsRevert.Text = "Include only records with permission differences in the comparison";
                }
                else
                {
                    this.DxLabelRevertStep3MainTitle.Text = "Revert from Snapshot";
                    this.RevertStep3InfoSpan.InnerHtml = "Select the object level that you wish to apply permissions from the snapshot." +
                        "</br></br>Snapshot File: <A target=\"_blank\" href=\"" + this.SessionDataObject.SnapshotUrl + "\">" + this.SessionDataObject.SnapshotUrl + "</A>";
                    this.DxButtonRevertStep3Go.Text = "Revert Permissions";
                    this.DxLabelConfirmRevert.Text = "This action will revert the permissions of the selected object(s). Are you sure you wish to continue?";
                    this.CheckIncludeOnlyErrorsRevert.Text = "Include only reverted and error records in the Revert Permissions report";
                }

                this.DxLabelRevertStep3Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, this._totalRevertSteps);
                this.DxLabelRevertStep3SubTitle.Text = "";
                this.RevertStep3InfoHeading.InnerText = "Select object";

                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = false;
                this.PanelCreateStep3.Visible = false;
                this.PanelRevertStep2.Visible = false;
                this.PanelRevertStep3.Visible = true;
                this.PanelRevertStep4.Visible = false;
                this.PanelResultsWizard.Visible = false;
            }
        }

        /// <summary>
        /// Draws the revert summary panel for RevertAll and Revert. It echoes the chosen object and
        /// its link, following the same "Farm" link rule, and shows the child-object option.
        /// </summary>
        private void SetupStep4()
        {
            this.SessionDataObject.WizardStep = 4;

            if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
            {
                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = false;
                this.PanelCreateStep3.Visible = false;
                this.PanelRevertStep2.Visible = false;
                this.PanelRevertStep3.Visible = false;
                this.PanelRevertStep4.Visible = false;
                this.PanelResultsWizard.Visible = false;
            }

            else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll || this.SessionDataObject.SnapshotAction == SnapshotActionType.Revert)
            {
                this.DxLabelRevertStep4MainTitle.Text = "Revert Permissions";
                this.DxLabelRevertStep4Name.Text = string.Format("Step {0} of {1}", this.SessionDataObject.WizardStep, this._totalRevertSteps);
                this.DxLabelRevertStep4SubTitle.Text = "";
                this.RevertStep4InfoHeading.InnerText = "Apply Permissions";
                this.RevertStep4InfoSpan.InnerHtml = "Click on Revert Permissions button to apply permissions to the selected node";
                this.DxLabelRevertSelectedObject.Text = this.SessionDataObject.SelectedNodeType + " - " + this.SessionDataObject.SelectedNodeName;
                this.DxLinkRevertSelectedObjectUrl.NavigateUrl = this.DxLinkRevertSelectedObjectUrl.Text = this.SessionDataObject.SelectedNodeUrl;
                if (this.SessionDataObject.SelectedNodeUrl.StartsWith("Farm"))
                {
                    this.DxLinkRevertSelectedObjectUrl.NavigateUrl = "";
                }

                // Unlike SetupResults, which reads IncludeChildren from session, this label
                // follows the revert tree's check box on the current request.
                if (this.CheckIncludeChildObjectsRevert.Checked)
                {
                    this.DxLabelRevertIncludeChildObjects.Text = "Yes";
                }
                else
                {
                    this.DxLabelRevertIncludeChildObjects.Text = "No";
                }

                this.PanelStep1Wizard.Visible = false;
                this.PanelCreateStep2.Visible = false;
                this.PanelCreateStep3.Visible = false;
                this.PanelRevertStep2.Visible = false;
                this.PanelRevertStep3.Visible = false;
                this.PanelRevertStep4.Visible = true;
                this.PanelResultsWizard.Visible = false;
            }
        }

        /// <summary>
        /// Fills and shows the results panel from session values only, so it works right after a
        /// run and on a later plain GET. Create shows a "created" or "scheduled" message and hides
        /// the counters and report link. RevertAll and Compare show ResultsYes and ResultsNo,
        /// captioned as reverted and failed for a revert or as with and without differences for a
        /// comparison, plus a link to RevertReportUrl.
        /// </summary>
        private void SetupResults()
        {
            this.DxLabelResultsMainTitle.Text = "Permissions Snapshot Results";
            this.DxLabelResultsName.Text = "";
            this.ResultsSpan.InnerHtml = "<IMG src=\"/_layouts/spem/assets/images/48/CompareMatchOk48.png\" />";

            if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
            {
                this.ResultsHeading.InnerText = "Create snapshot status";


                if (this.SessionDataObject.scheduled)
                {
                    this.DxLabelResultsStatus.Text = "Create Snapshot scheduled";
                }
                else
                {
                    this.DxLabelResultsStatus.Text = "Snapshot file successfully created.";
                }

                // Create produces no revert or comparison report, so the report heading, the
                // report link text and both counters are hidden.
                this.RevertReportHeading.Visible = false;
                this.RevertReportInfoSpan.Visible = false;
                this.DxLabelObjectsReverted.Visible = false;
                this.DxLabelObjectsRevertedFailed.Visible = false;
                this.DxLabelObjectsRevertedValue.Visible = false;
                this.DxLabelObjectsRevertedFailedvalue.Visible = false;
            }
            else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll ||
                this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
            {
                this.DxLabelObjectsReverted.Visible = true;
                this.DxLabelObjectsRevertedFailed.Visible = true;
                this.DxLabelObjectsRevertedValue.Visible = true;
                this.DxLabelObjectsRevertedFailedvalue.Visible = true;

                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                {
                    this.ResultsHeading.InnerText = "Create Comparison status";
                    this.DxLabelResultsStatus.Text = "Comparison report successfully created.";
                    this.RevertReportInfoSpan.InnerHtml = "The comparison summary report is available here: </br><A target=\"_blank\" href=\"" + this.SessionDataObject.RevertReportUrl + "\">" + this.SessionDataObject.RevertReportUrl + "</A>";
                    this.RevertReportHeading.InnerText = "Comparison Summary Report";
                    this.DxLabelObjectsReverted.Text = "Number of objects with differences:";
                    this.DxLabelObjectsRevertedFailed.Text = "Number of objects with no differences:";
                }
                else
                {
                    this.ResultsHeading.InnerText = "Revert permissions status";
                    this.DxLabelResultsStatus.Text = "Revert successfully completed.";
                    this.RevertReportInfoSpan.InnerHtml = "The revert permissions report is available here:  </br><A target=\"_blank\" href=\"" + this.SessionDataObject.RevertReportUrl + "\">" + this.SessionDataObject.RevertReportUrl + "</A>";
                    this.RevertReportHeading.InnerText = "Revert Permissions Report";
                    this.DxLabelObjectsReverted.Text = "Number of objects reverted:";
                    this.DxLabelObjectsRevertedFailed.Text = "Number of failed object reverts:";
                }

                this.DxLabelObjectsRevertedValue.Text = this.SessionDataObject.ResultsYes.ToString();
                this.DxLabelObjectsRevertedFailedvalue.Text = this.SessionDataObject.ResultsNo.ToString();

                this.RevertReportHeading.Visible = true;
                this.RevertReportInfoSpan.Visible = true;
            }

            this.DxLinkResultsSnapshotURL.NavigateUrl = this.DxLinkResultsSnapshotURL.Text = this.SessionDataObject.SnapshotUrl;

            // For a scheduled run, the start and end rows are hidden and the schedule row shows
            // the schedule's long description. Otherwise the session's times are printed with
            // their default ToString format.
            if (this.SessionDataObject.scheduled)
            {
                this.ResultsRowStartedTime.Visible = false;
                this.ResultsRowCompletedTime.Visible = false;
                this.ResultsRowSchedule.Visible = true;
                this.DxLabelResultsSchedule.Text = this.SessionDataObject.schedule.ScheduleTypeDescriptionLong;
            }
            else
            {
                this.ResultsRowStartedTime.Visible = true;
                this.ResultsRowCompletedTime.Visible = true;
                this.ResultsRowSchedule.Visible = false;
                this.DxLabelResultsStartTime.Text = this.SessionDataObject.ProcessTimeStart.ToString();
                this.DxLabelResultsEndTime.Text = this.SessionDataObject.ProcessTimeEnd.ToString();
            }

            this.DxLabelResultsSelectedObject.Text = this.SessionDataObject.SelectedNodeType + " - " + this.SessionDataObject.SelectedNodeName;
            this.DxLinkResultsSelectedObjectUrl.NavigateUrl = this.DxLinkResultsSelectedObjectUrl.Text = this.SessionDataObject.SelectedNodeUrl;
            if (this.SessionDataObject.SelectedNodeUrl.StartsWith("Farm"))
            {
                this.DxLinkResultsSelectedObjectUrl.NavigateUrl = "";
            }

            // IncludeChildren comes from session here because on a plain GET the check boxes of
            // the earlier steps hold only their markup defaults.
            if (this.SessionDataObject.IncludeChildren)
            {
                this.DxLabelResultsIncludeChildObjects.Text = "Yes";
            }
            else
            {
                this.DxLabelResultsIncludeChildObjects.Text = "No";
            }
            this.PanelStep1Wizard.Visible = false;
            this.PanelCreateStep2.Visible = false;
            this.PanelCreateStep3.Visible = false;
            this.PanelRevertStep2.Visible = false;
            this.PanelRevertStep3.Visible = false;
            this.PanelRevertStep4.Visible = false;
            this.PanelResultsWizard.Visible = true;
        }

        /// <summary>
        /// Trims a SharePoint list view URL down to the URL of its document library or folder.
        /// </summary>
        /// <param name="url">The doc lib URL.</param>
        /// <returns></returns>
        private string GetTrimmedDocLibUrl(string url)
        {
            string ret = url;

            //if the URL is of the /AllItems.aspx?RootFolder=%2fdoc%2flibrary&FolderCTId=0x0120D520&View=%7bC4AC7365-E16A-4670-8B62-F0908BE3B1B3%7d view, return the folder
            if (url.Contains("?"))
            {
                Uri plu = new Uri(url);
                System.Collections.Specialized.NameValueCollection res = HttpUtility.ParseQueryString((plu.Query));
                ret = res.Get("RootFolder");

                if (string.IsNullOrEmpty(ret))
                {
                    ret = plu.AbsolutePath;
                }

                string authority = plu.GetLeftPart(System.UriPartial.Authority);
                if (!ret.StartsWith(authority))
                {
                    ret = authority + ret;
                }
            }
            else
            {
                ret = url;
            }
            //if the URL is of the list "allitems.aspx" view, take out the file name at the end.
            int k = ret.ToLower().IndexOf("/forms");
            if (k >= 0)
            {
                string remaining = ret.Substring(k);
                if (remaining.ToLower().IndexOf("/forms/") == 0 || remaining.Length == 6)
                {
                    ret = ret.Substring(0, k);
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks the DefaultSnapshotLocation setting. A null or empty value, or a library that
        /// cannot be opened, sets the step 1 error label and returns false. On success the trimmed
        /// library URL is stored in SnapshotDocLib. The method does not elevate by itself; both of
        /// its callers run it inside RunWithElevatedPrivileges.
        /// </summary>
        private bool ValidateSnapshotLibrary()
        {
            bool ret = true;

            //see if there is a configured doc library
            object libobj = this.CurrentAppManager.GetProperty("DefaultSnapshotLocation");
            string libUrl = string.Empty;
            if (libobj != null)
            {
                libUrl = libobj.ToString();
            }

            if (string.IsNullOrEmpty(libUrl))
            {
                this.DxLabelStep1Error.Text = "There is no SharePoint document library associated to the Snapshot and Revert feature. Please contact your SharePoint enterprise manager Administrator to configure in the General Configuration section.";
                ret = false;
            }
            else
            {
                try
                {
                    using (SPSite site = new SPSite(libUrl))
                    {
                        using (SPWeb web = site.OpenWeb())
                        {
                            // The list is looked up by the absolute path of the configured URL.
                            // Any exception from the site, web or list lookup lands in the catch
                            // below and is reported as a missing or inaccessible library.
                            Uri url = new Uri(libUrl);
                            web.GetList(url.AbsolutePath);
                        }
                    }
                    // The stored value is the trimmed form, so a view URL in the configuration is
                    // reduced to the library before file names are appended to it later.
                    this.SessionDataObject.SnapshotDocLib = GetTrimmedDocLibUrl(libUrl);
                }
                catch (Exception)
                {
                    this.DxLabelStep1Error.Text = "The configured Snapshot library does not exist or SharePoint enterprise manager does not have permission to access the library. Please contact your SharePoint enterprise manager Administrator to configure in the General Configuration section.";
                    ret = false;
                }
            }


            return ret;
        }

        /// <summary>
        /// Validates the step 1 options.
        /// </summary>
        /// <returns></returns>
        private bool ValidateStep1Options()
        {
            // Maps the chosen radio button to the session action, testing Create, then Revert,
            // then Compare; the Revert radio sets RevertAll, not Revert. It then checks the
            // library again, so a configuration change made after step 1 was drawn is caught here.
            // The session is saved whether or not validation passed.
            bool isValid = false;

            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (this.RadioCreate.Checked)
                {
                    this.SessionDataObject.SnapshotAction = SnapshotActionType.Create;
                    isValid = true;
                }
                else if (this.RadioRevert.Checked)
                {
                    this.SessionDataObject.SnapshotAction = SnapshotActionType.RevertAll;
                    isValid = true;
                }
                else if (this.RadioCompare.Checked)
                {
                    this.SessionDataObject.SnapshotAction = SnapshotActionType.Compare;
                    isValid = true;
                }

                if (!isValid)
                {
                    this.DxLabelStep1Error.Text = "Please select a task to perform.";
                }
                else
                {
                    isValid = this.ValidateSnapshotLibrary();
                }

                this.SaveSessionState(this.SessionDataObject);
            });

            return isValid;
        }

        /// <summary>
        /// Validates step 2 and copies its choices into session, branching on the step 1 radio
        /// buttons rather than on SnapshotAction. For Create it requires a tree node that is not a
        /// managed path, then stores the node with its type, URL, title, image and a breadcrumb.
        /// For Revert or Compare it requires a combo value, checks that the library URL plus the
        /// file name exists and that LoadSnapshot accepts it, then sets the action again.
        /// </summary>
        private bool ValidateStep2Options()
        {
            bool isValid = false;

            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (this.RadioCreate.Checked)
                {
                    if (this.DxTreeViewCreate.SelectedNode == null)
                    {
                        this.DxLabelCreateStep2Error.Text = Assets.Resources.SecuritySnapshot.SnapshotSiteSelectionNoInputErrorMessage;
                    }
                    else
                    {
                        // Parsing the node name yields its type. A separate NodeData is created
                        // below for SelectedNode, so setting Title and ImageUrl on that one leaves
                        // this instance unchanged.
                        NodeData node = new NodeData(this.DxTreeViewCreate.SelectedNode.Name);

                        if (node.Type == NodeDataType.ManagedPath)
                        {
                            this.DxLabelCreateStep2Error.Text = "Snapshots can not be created using a managed path as the source.";
                        }
                        else
                        {
                            this.SessionDataObject.IncludeChildren = this.CheckIncludeChildObjectsCreate.Checked;

                            this.SessionDataObject.SnapshotAction = SnapshotActionType.Create;
                            this.SessionDataObject.SelectedNode = new NodeData(this.DxTreeViewCreate.SelectedNode.Name);

                            // Builds the breadcrumb by walking up from the selected node's parent
                            // until it reaches a node whose text is "Node", putting each text in
                            // front. For a node under "Web A", which is under "Site B", which is
                            // under the root "Node", the loop gives "Web A", then "Site B -> Web
                            // A", and then stops.
                            TreeViewNode parent = this.DxTreeViewCreate.SelectedNode.Parent;
                            string breadcrumb = string.Empty;
                            while (parent.Text != "Node")
                            {
                                if (!string.IsNullOrEmpty(breadcrumb))
                                {
                                    breadcrumb = " -> " + breadcrumb;
                                }
                                breadcrumb = parent.Text + breadcrumb;
                                parent = parent.Parent;
                            }

                            // SelectedNodeType is stored as the enum name and SelectedNodeUrl
                            // comes from NodeData.GetUrl. SetupStep3 and SetupResults display both
                            // and test the URL for the "Farm" prefix.
                            this.SessionDataObject.BreadCrumb = breadcrumb;
                            this.SessionDataObject.SelectedNode.Title = this.DxTreeViewCreate.SelectedNode.Text;
                            this.SessionDataObject.SelectedNode.ImageUrl = this.DxTreeViewCreate.SelectedNode.Image.Url;
                            this.SessionDataObject.SelectedNodeName = this.DxTreeViewCreate.SelectedNode.Text;
                            this.SessionDataObject.SelectedNodeType = node.Type.ToString();
                            this.SessionDataObject.SelectedNodeUrl = node.GetUrl();

                            isValid = true;
                        }
                    }
                }
                else if (this.RadioRevert.Checked || this.RadioCompare.Checked)
                {
                    object snapshotInputValue = this.DxComboSnapshotFiles.Value;

                    // The cast to string relies on the combo box's ValueType of String set in
                    // PopulateSnapshotList.
                    if (snapshotInputValue == null || string.IsNullOrEmpty((string)snapshotInputValue))
                    {
                        this.DxLabelRevertStep2Error.Text = "Please select a snapshot file to load";
                    }
                    else
                    {

                        this.SessionDataObject.SnapshotFileName = this.DxComboSnapshotFiles.Value.ToString();

                        if (string.IsNullOrEmpty(this.SessionDataObject.SnapshotFileName))
                        {
                            this.DxLabelRevertStep2Error.Text = Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                        }
                        else
                        {

                            try
                            {
                                string fullsnapurl = this.SessionDataObject.SnapshotDocLib.TrimEnd(new char[] { '/' });
                                fullsnapurl = fullsnapurl + "/" + this.SessionDataObject.SnapshotFileName;

                                if (!DoesFileExist(fullsnapurl))
                                {
                                    this.DxLabelRevertStep2Error.Text = "File does not exist";
                                }
                                else
                                {
                                    // Any return value is not used here; the call serves as a
                                    // check that the file can be read. An exception from it or
                                    // from DoesFileExist is reported as an invalid snapshot file.
                                    FENSAREX.SharePoint.Core.SPEM.Data.PermissionsSnapshotData.LoadSnapshot(fullsnapurl);

                                    if (this.RadioCompare.Checked)
                                    {
                                        this.SessionDataObject.SnapshotAction = SnapshotActionType.Compare;
                                    }
                                    else
                                    {
                                        this.SessionDataObject.SnapshotAction = SnapshotActionType.RevertAll;
                                    }
                                    isValid = true;
                                }
                            }
                            catch (Exception)
                            {
                                this.DxLabelRevertStep2Error.Text = "The selected snapshot file is not valid. Please select a valid snapshot file";
                            }
                        }
                    }

                }
                this.SaveSessionState(this.SessionDataObject);
            });

            return isValid;
        }

        /// <summary>
        /// Called by the revert step 3 Next button. When a node is chosen in the snapshot tree, it
        /// stores the child-object and errors-only options, the node's name, type and URL, and
        /// SelectedNode. Without a chosen node it shows the selection error. For Create it compares
        /// the file name with the library unless overwrite is checked. The session is saved in
        /// every case.
        /// </summary>
        private bool ValidateStep3Options()
        {
            bool isValid = false;

            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                if (this.RadioCreate.Checked)
                {
                    // Uses the same name-clash test as ValidateCreateOptions: the library URL with
                    // trailing slashes trimmed, a slash, and the session's file name.
                    if (!this.CheckOverwriteSnapshot.Checked)
                    {
                        string filename = this.SessionDataObject.SnapshotDocLib.TrimEnd(new char[] { '/' });
                        filename = filename + "/" + this.SessionDataObject.SnapshotFileName;

                        if (DoesFileExist(filename))
                        {
                            this.DxLabelCreateStep3Error.Text = "A Snapshot file with that name already exists, select \"Overwrite current Snapshot Permission file\" to overwrite this file.";
                        }
                    }

                }
                else if ((this.RadioRevert.Checked || this.RadioCompare.Checked) && this.DxTreeViewRevert.SelectedNode == null)
                {
                    this.DxLabelRevertStep3Error.Text = Assets.Resources.SecuritySnapshot.SnapshotSiteSelectionNoInputErrorMessage;
                }
                else if (this.RadioRevert.Checked || this.RadioCompare.Checked)
                {
                    this.SessionDataObject.IncludeChildren = this.CheckIncludeChildObjectsRevert.Checked;
                    // ReportErrorsOrDifferencesOnly follows the check box whose caption SetupStep3
                    // sets for each action.
                    this.SessionDataObject.ReportErrorsOrDifferencesOnly = this.CheckIncludeOnlyErrorsRevert.Checked;
                    this.DxLabelRevertSnapshotFileName.Text = this.SessionDataObject.SnapshotFileName;


                    // This branch runs only when a node has been chosen in the snapshot tree.
                    NodeData node = new NodeData(this.DxTreeViewRevert.SelectedNode.Name);
                    this.SessionDataObject.SelectedNodeName = this.DxTreeViewRevert.SelectedNode.Text;
                    this.SessionDataObject.SelectedNodeType = node.Type.ToString();
                    this.SessionDataObject.SelectedNodeUrl = node.GetUrl();

                    if (string.IsNullOrEmpty(this.SessionDataObject.SnapshotFileName))
                    {
                        this.DxLabelRevertStep3Error.Text = Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                    }
                    else
                    {
                        // NodeData is built again from the tree node name. If parsing throws, the
                        // message is shown through the invalid-file resource format and isValid
                        // stays false.
                        try
                        {
                            this.SessionDataObject.SelectedNode = new NodeData(this.DxTreeViewRevert.SelectedNode.Name);
                            isValid = true;
                        }
                        catch (Exception e)
                        {
                            this.DxLabelRevertStep2Error.Text = string.Format(Assets.Resources.Global.SnapshotFileSelectionInvalidFileErrorMessage, e.Message);
                        }
                    }
                }

                this.SaveSessionState(this.SessionDataObject);
            });

            return isValid;
        }

        /// <summary>
        /// Validates the file name on the create step 3 panel and stores it. It records the
        /// overwrite choice, trims the name, rejects characters from two sets, and rejects names
        /// that are empty or start or end with a dot. It then appends ".xml" when missing and,
        /// unless overwrite is checked, refuses a name already present in the library. The create,
        /// schedule and schedule-save buttons all call it, and the session is saved whatever the
        /// outcome.
        /// </summary>
        private bool ValidateCreateOptions()
        {
            bool ret = false;

            // The library is read from configuration again rather than from session, so it follows
            // the configured value even if that changed after step 1.
            this.SessionDataObject.SnapshotDocLib = this.GetTrimmedDocLibUrl(this.CurrentAppManager.GetProperty("DefaultSnapshotLocation").ToString());
            this.SessionDataObject.OverwriteFile = this.CheckOverwriteSnapshot.Checked;

            // Trimming writes back to the text box, so the user sees the trimmed name if
            // validation fails.
            this.DxTextCreateSaveAsFileName.Text = this.DxTextCreateSaveAsFileName.Text.Trim();

            //check to see if file contains any characters that a SharePoint file name would not allow
            bool invalidFileName = false;
            var invalidFileChars = Path.GetInvalidFileNameChars();
            // Every character of this literal is tested, including the square brackets at each
            // end. So "[", "~", "#", "'", "%", "&", "*", ":", "<", ">", "?", "/", "\", "{", "|",
            // "}" and "]" are all refused.
            var InvalidWSSFileChars = "[~#'%&*:<>?/\\{|}]".ToArray();

            // The characters that the platform forbids in file names are tested first. The second
            // set is scanned only when none of them was found, and the first match in either set
            // ends the scan.
            foreach (char chr in invalidFileChars)
            {
                if (this.DxTextCreateSaveAsFileName.Text.Contains(chr.ToString()))
                {
                    invalidFileName = true;
                    break;
                }
            }

            if (!invalidFileName)
            {
                foreach (var chr in InvalidWSSFileChars)
                {
                    if (this.DxTextCreateSaveAsFileName.Text.Contains(chr.ToString()))
                    {
                        invalidFileName = true;
                        break;
                    }
                }
            }

            // Empty text passes both scans, because it contains no character, and is caught by the
            // format check below; "   " is trimmed to empty first. Under the format rule, ".xml"
            // and "report." are refused, while "report.v2" is accepted and becomes
            // "report.v2.xml".
            if (invalidFileName)
            {
                this.DxLabelCreateStep3Error.Text = "Snapshot file name contains invalid filename character(s)";
                this.DxLabelCreateStep3Error.Visible = true;
            }
            else if (this.DxTextCreateSaveAsFileName.Text.StartsWith(".") ||
                     this.DxTextCreateSaveAsFileName.Text.EndsWith(".") ||
                     string.IsNullOrEmpty(this.DxTextCreateSaveAsFileName.Text))
            {
                this.DxLabelCreateStep3Error.Text = "Snapshot file name is in an improper format.";
                this.DxLabelCreateStep3Error.Visible = true;
            }
            else
            {
                // The stored name is the HTML-encoded text, and the text box is updated to match.
                // The ".xml" test ignores case, so "Q1.XML" is kept as it is.
                this.DxTextCreateSaveAsFileName.Text = Microsoft.SharePoint.Utilities.SPEncode.HtmlEncode(this.DxTextCreateSaveAsFileName.Text);
                this.SessionDataObject.SnapshotFileName = this.DxTextCreateSaveAsFileName.Text;

                if (!this.SessionDataObject.SnapshotFileName.ToLower().EndsWith(".xml"))
                {
                    this.SessionDataObject.SnapshotFileName += ".xml";
                }

                if (!this.SessionDataObject.OverwriteFile)
                {
                    string filename = this.SessionDataObject.SnapshotDocLib.TrimEnd(new char[] { '/' });
                    filename = filename + "/" + this.SessionDataObject.SnapshotFileName;

                    if (DoesFileExist(filename))
                    {
                        this.DxLabelCreateStep3Error.Text = "A Snapshot file with that name already exists, select \"Overwrite current Snapshot Permission file\" to overwrite this file.";
                        this.DxLabelCreateStep3Error.Visible = true;
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }

            this.SaveSessionState(this.SessionDataObject);

            return ret;

        }

        /// <summary>
        /// Final check before a revert or comparison runs. A managed-path node is refused with a
        /// message worded for the action. Otherwise the library, the child-object and errors-only
        /// options, and the node's name, type and URL are copied into session. When a file name is
        /// present it stores SelectedNode, builds the summary report name from the snapshot URL,
        /// and fails if that report already exists, unless OverwriteFile is set.
        /// </summary>
        private bool ValidateRevertCompareOptions()
        {
            bool ret = false;

            NodeData node = new NodeData(this.DxTreeViewRevert.SelectedNode.Name);

            if (node.Type == NodeDataType.ManagedPath)
            {
                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                {
                    this.DxLabelRevertStep3Error.Text = "Snapshots can not be compared using a managed path as the source.";
                }
                else
                {
                    this.DxLabelRevertStep3Error.Text = "Snapshots can not be reverted using a managed path as the source.";
                }
            }
            else
            {
                this.SessionDataObject.SnapshotDocLib = this.GetTrimmedDocLibUrl(this.CurrentAppManager.GetProperty("DefaultSnapshotLocation").ToString());
                this.SessionDataObject.IncludeChildren = this.CheckIncludeChildObjectsRevert.Checked;
                this.SessionDataObject.ReportErrorsOrDifferencesOnly = this.CheckIncludeOnlyErrorsRevert.Checked;
                this.DxLabelRevertSnapshotFileName.Text = this.SessionDataObject.SnapshotFileName;
                this.SessionDataObject.SelectedNodeName = this.DxTreeViewRevert.SelectedNode.Text;
                this.SessionDataObject.SelectedNodeType = node.Type.ToString();
                this.SessionDataObject.SelectedNodeUrl = node.GetUrl();

                if (string.IsNullOrEmpty(this.SessionDataObject.SnapshotFileName))
                {
                    this.DxLabelRevertStep3Error.Text = Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                }
                else
                {
                    try
                    {
                        this.SessionDataObject.SelectedNode = new NodeData(this.DxTreeViewRevert.SelectedNode.Name);
                        ret = true;
                    }
                    catch (Exception e)
                    {
                        this.DxLabelRevertStep2Error.Text = string.Format(Assets.Resources.Global.SnapshotFileSelectionInvalidFileErrorMessage, e.Message);
                    }


                    string reportSummaryFileName = string.Empty;

                    // The second argument is false for RevertAll and true for Compare; for any
                    // other action the report name stays empty.
                    if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll)
                    {
                        reportSummaryFileName = PermissionsSnapshotData.GenerateSummaryReportFileName(this.SessionDataObject.SnapshotUrl, false);
                    }
                    else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                    {
                        reportSummaryFileName = PermissionsSnapshotData.GenerateSummaryReportFileName(this.SessionDataObject.SnapshotUrl, true);
                    }

                    // The existence test uses the same library-plus-slash-plus-name form as the
                    // snapshot file checks. A clash overrides a true result set in the block
                    // above.
                    if (!this.SessionDataObject.OverwriteFile)
                    {
                        reportSummaryFileName = this.SessionDataObject.SnapshotDocLib.TrimEnd(new char[] { '/' }) + "/" + reportSummaryFileName;
                        if (DoesFileExist(reportSummaryFileName))
                        {
                            this.DxLabelRevertStep3Error.Text = "Snapshot summary file with that name already exists, choose overwrite.";
                            this.DxLabelRevertStep3Error.Visible = true;
                            ret = false;
                        }
                    }
                }
            }

            this.SaveSessionState(this.SessionDataObject);

            return ret;
        }

        private void SetSessionReportValues()
        {
            this.SessionDataObject.ReportName = "";
            this.SessionDataObject.ReportTitle = "";

            this.SaveSessionState(this.SessionDataObject);
        }



        #endregion

        #region Event Handlers

        #region Step 1

        protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
        {
            // Clearing the session before the redirect means the next visit gets a new object from
            // GetSessionData and starts at step 1. Every Cancel handler and the results Exit
            // handler follow this order.
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonStep1Next_Click(object sender, EventArgs e)
        {
            if (this.ValidateStep1Options())
            {
                this.SetupStep2();
            }

            // This save persists WizardStep = 2, because ValidateStep1Options saved before
            // SetupStep2 changed the step. The next postback's BasePageLoad reads the step to
            // redraw the right panel. If validation fails, the step stays at 1 and the error label
            // shows.
            this.SaveSessionState(this.SessionDataObject);
        }

        #endregion

        #region CreateStep 2

        protected void DxButtonCreateStep2Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonCreateStep2Previous_Click(object sender, EventArgs e)
        {
            // Going back reruns SetupInitialScreen, which sets WizardStep to 1 and checks the
            // library again to enable Next.
            this.SetupInitialScreen();
            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonCreateStep2Next_Click(object sender, EventArgs e)
        {
            // Same pattern of validate, advance, then save as step 1. On success, SetupStep3 sets
            // WizardStep to 3 before the save.
            if (this.ValidateStep2Options())
            {
                this.SetupStep3();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        #endregion

        #region CreateStep 3

        protected void DxButtonCreateStep3Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonCreateStep3Previous_Click(object sender, EventArgs e)
        {
            // Returns to the object tree. The node and options chosen earlier stay in session from
            // ValidateStep2Options.
            this.SetupStep2();
            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonCreateSnapshot_Click(object sender, EventArgs e)
        {
            // Runs the snapshot when the file name passes ValidateCreateOptions and the action is
            // Create. The work runs inside DoLongRunningOperation with a processing message as the
            // leading HTML and the feature URL. The delegate calls Process and then saves the
            // session, so the outcome is stored for the results panel.
            if (this.ValidateCreateOptions())
            {

                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Revert)
                {
                    this.SaveSessionState(this.SessionDataObject);
                }
                else if (this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
                {
                    // The leading HTML is stored in session and then read back into leadHtml; the
                    // trailing HTML is whatever the session already holds.
                    this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                    string leadHtml = this.SessionDataObject.ProcessLeadingHtml;
                    string trailHtml = this.SessionDataObject.ProcessTrailingHtml;
                    string featureUrl = this.CurrentUserFeature.Url;
                    bool autoProgress = (true);

                    // The delegate captures this page and its session object. Process receives the
                    // current feature and app manager with a null third argument, as in the export
                    // path of BasePageLoad.
                    this.DoLongRunningOperation(leadHtml, trailHtml, featureUrl, autoProgress, delegate()
                    {
                        this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                        this.SaveSessionState(this.SessionDataObject);
                    });
                }
            }
        }

        #endregion

        #region RevertStep 2

        protected void DxButtonRevertStep2Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonRevertStep2Previous_Click(object sender, EventArgs e)
        {
            this.SetupInitialScreen();
            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonRevertStep2Next_Click(object sender, EventArgs e)
        {
            // Validates the chosen snapshot file; on success the snapshot tree panel is shown with
            // WizardStep 3, and the save keeps that step for the next postback.
            if (this.ValidateStep2Options())
            {
                this.SetupStep3();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        #endregion

        #region RevertStep 3

        protected void DxButtonRevertStep3Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonRevertStep3Previous_Click(object sender, EventArgs e)
        {
            // Back to the file list; SetupStep2 binds the combo box again from the library.
            this.SetupStep2();
            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonRevertStep3Next_Click(object sender, EventArgs e)
        {
            // On success WizardStep becomes 4 and the summary panel shows the selections that
            // ValidateStep3Options stored.
            if (this.ValidateStep3Options())
            {
                this.SetupStep4();
            }

            this.SaveSessionState(this.SessionDataObject);
        }

        #endregion

        #region RevertStep 4

        protected void DxButtonRevertStep4Cancel_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        protected void DxButtonRevertStep4Previous_Click(object sender, EventArgs e)
        {
            // Back to the snapshot tree; SetupStep3 sets WizardStep to 3 and redraws the texts for
            // the current action.
            this.SetupStep3();
            this.SaveSessionState(this.SessionDataObject);
        }

        protected void DxButtonRevert_Click(object sender, EventArgs e)
        {
            // Starts the revert or comparison after ValidateRevertCompareOptions passes. The
            // action test admits RevertAll and Compare, the two values that the revert-side radio
            // buttons set in steps 1 and 2.
            if (this.ValidateRevertCompareOptions())
            {
                if (this.SessionDataObject.SnapshotAction == SnapshotActionType.RevertAll || this.SessionDataObject.SnapshotAction == SnapshotActionType.Compare)
                {
                    this.SessionDataObject.ProcessLeadingHtml = Common.GetGeneralRequestIsBeingProcessedMessage(this.CurrentUserFeature.Title);

                    string leadHtml = this.SessionDataObject.ProcessLeadingHtml;
                    string trailHtml = this.SessionDataObject.ProcessTrailingHtml;
                    string featureUrl = this.CurrentUserFeature.Url;
                    bool autoProgress = (true);

                    this.DoLongRunningOperation(leadHtml, trailHtml, featureUrl, autoProgress, delegate()
                    {
                        this.SessionDataObject.Process(this.CurrentUserFeature, this.CurrentAppManager, null);
                        this.SaveSessionState(this.SessionDataObject);
                    });
                }
            }

        }

        #endregion

        #region Results

        protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
        {
            // New clears the state and reloads the feature's own page, so the wizard starts again
            // at step 1; Exit goes to Default.aspx instead.
            this.ClearSessionState();
            this.RedirectToUrl(this.CurrentUserFeature.Url);
        }

        protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
        {
            this.ClearSessionState();
            this.RedirectToUrl("Default.aspx");
        }

        #endregion

        #region TreeViews

        /// <summary>
        /// Supplies children for the revert tree from the snapshot XML file at SnapshotUrl, not
        /// from the live farm. The root request returns the object that was snapshotted and writes
        /// its breadcrumb to lblBreadCrumb. Each later request is routed by the prefix of the
        /// expanded node's name. Nothing is returned once the session is Completed or while no
        /// snapshot URL is known.
        /// </summary>
        protected void DxTreeViewVirtualModeCreateChildren_Revert(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            if (this.SessionDataObject.Completed)
                return;

            if (string.IsNullOrEmpty(this.SessionDataObject.SnapshotUrl))
                return;

            ASPxTreeView oTree = source as ASPxTreeView;
            if (oTree == null || e == null)
                return;

            string strNodeName = e.NodeName;

            // The user's default expand level applies unless the app manager's level is something
            // other than 99, in which case the app manager's level wins. A resulting level of 3 is
            // then lowered to 2. For example, user 1 with manager 99 gives 1, and manager 3 gives
            // 2. Because of this lowering, the builders' "level >= 3" tests are true only for
            // levels above 3.
            int treeExpandLevel = this.CurrentUser.DefaultTreeExpandLevel;
            if (this.CurrentAppManager.DefaultTreeExpandLevel != 99)
            {
                treeExpandLevel = this.CurrentAppManager.DefaultTreeExpandLevel;
            }
            if (treeExpandLevel == 3)
            {
                treeExpandLevel = 2;
            }

            // An empty name is the root request. The prefix tests then run from specific to
            // general: "WebApp" is tested before "Web", since a name starting with "WebApp" also
            // starts with "Web". A name matching no prefix leaves e.Children unassigned.
            if (string.IsNullOrEmpty(strNodeName))
            {
                string breadcrumb;
                e.Children = GetStartingNode(this.SessionDataObject.SnapshotUrl, false, treeExpandLevel, out breadcrumb);
                this.lblBreadCrumb.Text = breadcrumb;
                return;
            }
            else if (strNodeName.StartsWith("Farm"))
            {
                NodeData farm = new NodeData(strNodeName);
                e.Children = GetWebAppNodes(this.SessionDataObject.SnapshotUrl, farm, false, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("WebApp"))
            {
                NodeData webApp = new NodeData(strNodeName);
                e.Children = GetMangedPathNodes(this.SessionDataObject.SnapshotUrl, webApp, false, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("Prefix"))
            {
                NodeData pathnode = new NodeData(strNodeName);
                e.Children = GetSiteCollectionNodesFromManagedPath(this.SessionDataObject.SnapshotUrl, pathnode, false, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("Site") || strNodeName.StartsWith("Web"))
            {
                NodeData parentWeb = new NodeData(strNodeName);
                if (this.ShowListsAndLibraries)
                {
                    e.Children = GetWebAndListNodes(this.SessionDataObject.SnapshotUrl, parentWeb, false, treeExpandLevel);
                }
                else
                {
                    e.Children = GetWebNodes(this.SessionDataObject.SnapshotUrl, parentWeb, false, treeExpandLevel);
                }

                return;
            }
            else if (strNodeName.StartsWith("List") || strNodeName.StartsWith("DocLib") || strNodeName.StartsWith("Folder"))
            {
                NodeData parent = new NodeData(strNodeName);
                // Folders and items are added only when ShowFoldersAndItems is set; otherwise
                // e.Children is not assigned for this node.
                if (this.ShowFoldersAndItems)
                {
                    e.Children = GetFolderAndItemNodes(this.SessionDataObject.SnapshotUrl, parent, false, treeExpandLevel);
                }
                return;
            }

        }

        /// <summary>
        /// Returns a list of zero or one node: the snapshot's starting object from
        /// TreeGetStartingNode, always collapsed, with its breadcrumb passed out. The list is empty
        /// when the file yields no starting node.
        /// </summary>
        public static List<TreeViewVirtualNode> GetStartingNode(string fileurl, bool showCheckBox, int treeExpandLevel, out string breadcrumb)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            breadcrumb = string.Empty;

            // Get the node that represents the item that was snapshot
            NodeData startNode = PermissionsSnapshotData.TreeGetStartingNode(fileurl, out breadcrumb);
            if (startNode != null)
            {
                TreeViewVirtualNode vn = new TreeViewVirtualNode(startNode.Value, startNode.Title, startNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = false };
                nodes.Add(vn);
            }

            return nodes;
        }

        /// <summary>
        /// Builds the single farm node from the snapshot's farm XML with no parent NodeData; the
        /// node is expanded for any level of 0 or more.
        /// </summary>
        public static List<TreeViewVirtualNode> GetFarmNodes(string fileurl, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            // Just a farm node for the file
            XmlNode node = PermissionsSnapshotData.TreeGetFarmNode(fileurl);

            NodeData farmNode = new NodeData(null, NodeDataType.Farm, node);
            TreeViewVirtualNode vn = new TreeViewVirtualNode(farmNode.Value, farmNode.Title, farmNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 0 };
            nodes.Add(vn);

            return nodes;
        }

        /// <summary>
        /// One node per web application found in the file, each built as a child of farmNode and
        /// expanded when the level is at least 1.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebAppNodes(string fileurl, NodeData farmNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            XmlNodeList webAppsFromSnapshot = PermissionsSnapshotData.TreeGetWebAppNodes(fileurl);
            foreach (XmlNode item in webAppsFromSnapshot)
            {
                NodeData webAppNode = new NodeData(farmNode, NodeDataType.WebApp, item);
                TreeViewVirtualNode vw = new TreeViewVirtualNode(webAppNode.Value, webAppNode.Title, webAppNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 1 };
                nodes.Add(vw);
            }
            return nodes;
        }

        /// <summary>
        /// Managed paths of the given web application, found by its WebAppGuid. These nodes can be
        /// chosen in the tree, but ValidateRevertCompareOptions refuses them as a target.
        /// </summary>
        public static List<TreeViewVirtualNode> GetMangedPathNodes(string fileurl, NodeData webAppNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            XmlNodeList sitesFromSnapshot = PermissionsSnapshotData.TreeGetManagedPathNodes(webAppNode.WebAppGuid, fileurl);
            foreach (XmlNode item in sitesFromSnapshot)
            {
                NodeData pathNode = new NodeData(webAppNode, NodeDataType.ManagedPath, item);
                TreeViewVirtualNode vd = new TreeViewVirtualNode(pathNode.Value, pathNode.Title, pathNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                nodes.Add(vd);
            }

            return nodes;
        }

        /// <summary>
        /// Site collections under one managed path, filtered by both the web application GUID and
        /// the prefix name; GetSiteCollectionNodes below filters by web application only.
        /// </summary>
        public static List<TreeViewVirtualNode> GetSiteCollectionNodesFromManagedPath(string fileurl, NodeData pathnode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            XmlNodeList sitesFromSnapshot = PermissionsSnapshotData.TreeGetSiteCollectionNodes(pathnode.WebAppGuid, pathnode.PrefixName, fileurl);

            foreach (XmlNode item in sitesFromSnapshot)
            {
                NodeData siteNode = new NodeData(pathnode, NodeDataType.Site, item);

                TreeViewVirtualNode vd = new TreeViewVirtualNode(siteNode.Value, siteNode.Title, siteNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                nodes.Add(vd);
            }

            return nodes;
        }

        /// <summary>
        /// Site collections of a web application, with no managed path filter, each built as a
        /// child of webAppNode.
        /// </summary>
        public static List<TreeViewVirtualNode> GetSiteCollectionNodes(string fileurl, NodeData webAppNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            XmlNodeList sitesFromSnapshot = PermissionsSnapshotData.TreeGetSiteCollectionNodes(webAppNode.WebAppGuid, fileurl);

            foreach (XmlNode item in sitesFromSnapshot)
            {
                NodeData siteNode = new NodeData(webAppNode, NodeDataType.Site, item);

                TreeViewVirtualNode vd = new TreeViewVirtualNode(siteNode.Value, siteNode.Title, siteNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                nodes.Add(vd);
            }

            return nodes;
        }

        /// <summary>
        /// Subwebs of the given site or web, found by its WebGuid; the revert handler uses this
        /// when lists and libraries are not to be shown.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebNodes(string fileurl, NodeData parentWebNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);

            XmlNodeList subwebNodesFromSnapshot = PermissionsSnapshotData.TreeGetWebNodes(parentWebNode.WebGuid, fileurl);

            foreach (XmlNode item in subwebNodesFromSnapshot)
            {
                NodeData subWebNode = new NodeData(parentWebNode, NodeDataType.Web, item);

                TreeViewVirtualNode vw = new TreeViewVirtualNode(subWebNode.Value, subWebNode.Title, subWebNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                nodes.Add(vw);
            }

            return nodes;
        }

        /// <summary>
        /// Adds subwebs first, then the lists and libraries of the same web, both found by WebGuid.
        /// A list whose ItemCount is 0 is marked as a leaf, so the tree offers no expansion for it.
        /// </summary>
        public static List<TreeViewVirtualNode> GetWebAndListNodes(string fileurl, NodeData parentWebNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);
            XmlNodeList subwebNodesFromSnapshot = PermissionsSnapshotData.TreeGetWebNodes(parentWebNode.WebGuid, fileurl);

            foreach (XmlNode item in subwebNodesFromSnapshot)
            {
                NodeData subWebNode = new NodeData(parentWebNode, NodeDataType.Web, item);

                TreeViewVirtualNode vw = new TreeViewVirtualNode(subWebNode.Value, subWebNode.Title, subWebNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                nodes.Add(vw);
            }

            XmlNodeList listNodesFromSnapshot = PermissionsSnapshotData.TreeGetListNodes(parentWebNode.WebGuid, fileurl);
            foreach (XmlNode item in listNodesFromSnapshot)
            {
                NodeData listNode = new NodeData(parentWebNode, NodeDataType.ListDocumentLibrary, item);

                TreeViewVirtualNode vl = new TreeViewVirtualNode(listNode.Value, listNode.Title, listNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                if (listNode.ItemCount == 0)
                {
                    vl.IsLeaf = true;
                }
                nodes.Add(vl);
            }

            return nodes;
        }

        /// <summary>
        /// Adds folders first, then items, of the given list, library or folder. Empty folders are
        /// leaves, as empty lists are, and every item is a leaf, so expansion stops at items.
        /// </summary>
        public static List<TreeViewVirtualNode> GetFolderAndItemNodes(string fileurl, NodeData parentNode, bool showCheckBox, int treeExpandLevel)
        {
            List<TreeViewVirtualNode> nodes = new List<TreeViewVirtualNode>(0);
            XmlNodeList itemsFromSnapshot = PermissionsSnapshotData.TreeGetFolderNodes(parentNode, fileurl);

            foreach (XmlNode item in itemsFromSnapshot)
            {
                NodeData folderNode = new NodeData(parentNode, NodeDataType.Folder, item);

                TreeViewVirtualNode f = new TreeViewVirtualNode(folderNode.Value, folderNode.Title, folderNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                if (folderNode.ItemCount == 0)
                {
                    f.IsLeaf = true;
                }
                nodes.Add(f);
            }

            XmlNodeList itemNodesFromSnapshot = PermissionsSnapshotData.TreeGetListItemNodes(parentNode, fileurl);
            foreach (XmlNode item in itemNodesFromSnapshot)
            {
                NodeData itemNode = new NodeData(parentNode, NodeDataType.ListItem, item);

                TreeViewVirtualNode l = new TreeViewVirtualNode(itemNode.Value, itemNode.Title, itemNode.ImageUrl) { AllowCheck = showCheckBox, Expanded = treeExpandLevel >= 3 };
                l.IsLeaf = true;
                nodes.Add(l);
            }

            return nodes;
        }

        /// <summary>
        /// Supplies children for the create tree from the live farm, through extension methods on
        /// the tree control. The expand level rule and the name-prefix routing match the revert
        /// handler. Here, though, the root is the farm, check box display follows the base page
        /// flags for farm-level and site-level nodes, and there are no guards for completion or for
        /// a missing snapshot URL.
        /// </summary>
        protected void DxTreeViewVirtualModeCreateChildren_Create(object source, TreeViewVirtualModeCreateChildrenEventArgs e)
        {
            ASPxTreeView oTree = source as ASPxTreeView;
            if (oTree == null || e == null)
                return;

            string strNodeName = e.NodeName;

            int treeExpandLevel = this.CurrentUser.DefaultTreeExpandLevel;
            if (this.CurrentAppManager.DefaultTreeExpandLevel != 99)
            {
                treeExpandLevel = this.CurrentAppManager.DefaultTreeExpandLevel;
            }
            if (treeExpandLevel == 3)
            {
                treeExpandLevel = 2;
            }

            if (string.IsNullOrEmpty(strNodeName))
            {
                e.Children = oTree.GetFarmNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("Farm"))
            {
                e.Children = oTree.GetWebAppNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, this.CurrentUserFeature, this.CurrentAppManager, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("WebApp"))
            {
                NodeData webApp = new NodeData(strNodeName);
                e.Children = oTree.GetPrefixNodes(this.ShowTreeCheckBoxesForFarmsWebAppsAndManagedPaths, webApp, this.CurrentUserFeature, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("Prefix"))
            {
                NodeData prefix = new NodeData(strNodeName);
                e.Children = oTree.GetSiteNodes(this.ShowTreeExpandForChildSites, this.ShowListsAndLibraries, this.ShowTreeCheckBoxesForSitesAndWebs, prefix, this.CurrentUserFeature, this.CurrentAppManager, treeExpandLevel);
                return;
            }
            else if (strNodeName.StartsWith("Site") || strNodeName.StartsWith("Web"))
            {
                NodeData parentWeb = new NodeData(strNodeName);
                if (this.ShowListsAndLibraries)
                {
                    e.Children = oTree.GetWebAndListNodes(this.ShowTreeCheckBoxesForSitesAndWebs, parentWeb, this.CurrentAppManager, treeExpandLevel);
                }
                else
                {
                    e.Children = oTree.GetWebNodes(this.ShowTreeCheckBoxesForSitesAndWebs, parentWeb, this.CurrentAppManager, treeExpandLevel);
                }
                return;
            }
            else if (strNodeName.StartsWith("List") || strNodeName.StartsWith("DocLib") || strNodeName.StartsWith("Folder"))
            {
                NodeData parent = new NodeData(strNodeName);
                if (this.ShowFoldersAndItems)
                {
                    e.Children = oTree.GetFolderAndItemNodes(this.ShowTreeCheckBoxesForSitesAndWebs, parent, this.CurrentAppManager, treeExpandLevel);
                }
                return;
            }

        }

        /// <summary>
        /// Opens the schedule popup only after the same file name validation as an immediate run.
        /// ShowOnPageLoad shows the popup when the page renders, and ClientEnabled false disables
        /// the schedule button in the browser while it is open.
        /// </summary>
        protected void DxButtonSchedule_Click(object sender, EventArgs e)
        {

            if (this.ValidateCreateOptions())
            {
                this.DxPopupWindowSchedule.ShowOnPageLoad = true;
                this.DxButtonSchedule.ClientEnabled = false;
            }
        }

        /// <summary>
        /// Each popup callback fills the scheduler control again before it is shown.
        /// </summary>
        protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
        {
            this.InitScheduleProps();
        }
        /// <summary>
        /// Fills the scheduler control before LoadSchedules runs. The header and feature title come
        /// from the feature, the owner from the user's login, and the default name is "&lt;feature
        /// title&gt; - Schedule". The destination library is the snapshot library, the description
        /// is empty, and the destination is the e-mail of the host web's current user.
        /// </summary>
        private void InitScheduleProps()
        {
            this.CtrlActionFeatureSchedulerMain.HeaderText = this.CurrentUserFeature.Title;
            this.CtrlActionFeatureSchedulerMain.OwnerLogin = this.CurrentUser.Login;
            this.CtrlActionFeatureSchedulerMain.FeatureTitle = this.CurrentUserFeature.Title;
            this.CtrlActionFeatureSchedulerMain.ScheduleName = string.Format("{0} - Schedule", this.CurrentUserFeature.Title);

            this.CtrlActionFeatureSchedulerMain.DestinationLibrary = this.SessionDataObject.SnapshotDocLib;
            this.CtrlActionFeatureSchedulerMain.ScheduleDescription = "";

            // Initialize destination email configuration
            this.CtrlActionFeatureSchedulerMain.Destination = this.CurrentAppManager.HostWeb.CurrentUser.Email;

            this.CtrlActionFeatureSchedulerMain.LoadSchedules();
        }

        protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
        {
            if (
                this.ValidateCreateOptions() &&
                this.SessionDataObject.SnapshotAction == SnapshotActionType.Create)
            {
                this.SaveSessionState(this.SessionDataObject);

                int sessionId = Process.CreateScheduleSessionFromExistingSession(this.CurrentUser.Login);

                ScheduleBase schedule = this.CtrlActionFeatureSchedulerMain.GetSchedule();

                Process.SaveFeatureSchedule(new ExtendedFeatureSchedule()
                {
                    FeatureId = this.CurrentUserFeature.FeatureID,
                    Owner = this.CurrentUser.Login,
                    ReportSessionId = sessionId,
                    Schedule = schedule,
                    DestinationAddress = !this.CtrlActionFeatureSchedulerMain.Destination.IsNullOrEmpty() ? this.CtrlActionFeatureSchedulerMain.Destination : "<none selected>",
                    DestinationType = FeatureScheduleDestinationType.DocumentLibrary
                });

                // Marks the session Completed and scheduled and stores the schedule, so the
                // results panel, both now and on a later plain GET, shows the schedule description
                // instead of run times.
                this.DxPopupWindowSchedule.ShowOnPageLoad = false;
                this.SessionDataObject.Completed = true;
                this.SessionDataObject.scheduled = true;
                this.SessionDataObject.schedule = schedule;
                this.SaveSessionState(this.SessionDataObject);
                this.SetupResults();
            }
        }
        /// <summary>
        /// Builds the default file name: the selected node name, " Snapshot ", and the local time
        /// as month, day and four-digit year, an underscore, then hour, minutes and seconds joined
        /// by hyphens, ending in ".xml". The hour uses the 12-hour "hh" pattern, and no AM/PM
        /// marker is written.
        /// </summary>
        private string GetSnapshotSaveAsFileName()
        {
            return this.SessionDataObject.SelectedNodeName + " Snapshot " + string.Format("{0:MMddyyyy_hh-mm-ss}.xml", DateTime.Now);
        }
        #endregion

        #endregion
    }

    #endregion
}
