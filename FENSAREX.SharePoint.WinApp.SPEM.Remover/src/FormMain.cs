/*
 * Removes a SharePoint add-on from the local farm. On construction the form reads a database
 * connection string and an application URL from the farm property bag, parses the server and
 * database name, and shows them in read-only boxes. Remove, after a Yes confirmation, runs these
 * steps in order: timer job, IIS virtual directory, database, farm properties, desktop shortcut
 * and Start menu shortcut. Each step has its own try/catch, so a failure shows a message box and
 * the later steps still run. The fields cached at startup feed those steps. Exit deletes only the
 * two shortcuts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.WinApp.SPEM.Configurator;
using System.IO;
using System.Runtime.InteropServices;
using System.EnterpriseServices.Internal;
using System.Linq;
using FENSAREX.SharePoint.Framework.SPEM.FeatureSchedulerJob;


namespace FENSAREX.SharePoint.WinApp.SPEM.Remover
{
    public class FormMain : Form
    {
        #region Form Member Variables and Properties

        /// <summary>
        /// Used only by DeleteStartMenuShortcut to find the all-users Programs folder. Its bool
        /// result is not checked.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// The Windows CSIDL value passed as nFolder to pick the common Programs folder.
        /// </summary>
        const int CSIDL_COMMON_PROGRAMS = 0x0017;
		
        private IContainer components;

        private Label LabelStepTitle;
        private Button ButtonDelete;
        private TextBox TextSiteUrl;
        private TextBox TextDBServer;
        private Label LabelSiteUrl;
        private Label LabelDBConnectionString;
        private Button ButtonExit;
		
        /// <summary>
        /// These three fields are set once by DisplayFarmProps and read by the delete steps. They
        /// stay empty when the farm or a property could not be read.
        /// </summary>
        private String _databaseServer = String.Empty;
        private String _databaseName = string.Empty;
        private String _applicationUrl = string.Empty;
        private TextBox TextDBName;
        private Label LabelDBName;

        #endregion


        public FormMain()
        {
            InitializeComponent();
            DisplayFarmProps();   
        }


        private void DisplayFarmProps()
        {
            //suspend screen update
            try
            {
                this.SuspendLayout();

                // SPFarm.Local is null when this machine is not joined to a farm. The fields then
                // keep their empty defaults and the boxes show blanks.
                SPFarm oFarm = SPFarm.Local;
                if (null == oFarm)
                {
                    MessageBox.Show(@"Unable to access local SharePoint farm to get the necessary properties");
                }
                else
                {                                        
                    string dbConnectString = String.Empty;                                       
                    try
                    {
                        // A missing property makes ToString throw. The catch below reports it, and
                        // server and database name stay empty.
                        dbConnectString = oFarm.Properties[StaticStrings.SPEMDBConnectionString].ToString();
                        _databaseServer = this.GetServerName(dbConnectString);
                         _databaseName = this.GetDatabaseName(dbConnectString);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(@"Error loading database connection string from farm properties: " + ex.Message);
                    }
                    
                    
                    // Kept in its own try so the URL can still load when the connection string
                    // step fails, and the other way round.
                    try
                    {
                        _applicationUrl = oFarm.Properties[StaticStrings.SPEMApplicationUrl].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(@"Error loading application URL from farm properties: " + ex.Message);
                    }
                }

                this.TextDBServer.Text = _databaseServer;
                this.TextDBName.Text = this._databaseName;
                this.TextSiteUrl.Text = this._applicationUrl;

                this.ResumeLayout();

                //refresh this window
                this.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error loading farm properties: " + ex.Message);
            }
        }

        /// <summary>
        /// Splits on ';' and then '=' and returns the value of the first part whose key is exactly
        /// "Initial Catalog". The match is case-sensitive and spaces count. For "Data
        /// Source=SQL01;Initial Catalog=SPEMDB" it returns "SPEMDB". It returns "" when no part
        /// matches, and a value that contains '=' is cut at that sign.
        /// </summary>
        private String GetDatabaseName(String databaseConnectionString)
        {
            String[] values = databaseConnectionString.Split(';');
            foreach (String value in values)
            {
               String[] splitValue = value.Split('='); 
               if (splitValue[0].Equals("Initial Catalog"))
               {
                   return splitValue[1];
               }
            }

            return "";
        }

        /// <summary>
        /// Same parsing as GetDatabaseName but for the key "Data Source". For "Data
        /// Source=SQL01;Initial Catalog=SPEMDB" it returns "SQL01". It returns "" when the key is
        /// absent.
        /// </summary>
        private String GetServerName(String databaseConnectionString)
        {
            String[] values = databaseConnectionString.Split(';');
            foreach (String value in values)
            {
                String[] splitValue = value.Split('=');
                if (splitValue[0].Equals("Data Source"))
                {
                    return splitValue[1];
                }
            }
            return "";
        }
        

        /// <summary>
        /// Uses the cached URL, not the farm property, so it still works after the properties are
        /// removed. An empty URL makes the SPSite constructor throw, and ButtonDelete_Click reports
        /// that.
        /// </summary>
        private void DeleteIisApplicationDirectory()
        {
            //Get the IIS settings of the web application hosting the site
            SPSite oSite = new SPSite(_applicationUrl);
            SPIisSettings iisSettings = oSite.WebApplication.GetIisSettingsWithFallback(SPUrlZone.Default);
            IISVirtualRoot virtualRootHelper = new IISVirtualRoot();
            string output = string.Empty;

            string strVDirPath = "IIS://localhost/W3SVC/"
                     + iisSettings.PreferredInstanceId + "/Root/_layouts";



            // Removes the virtual directory named by InstallationUtils under that path. The text
            // returned in output is not used.
            virtualRootHelper.Delete(strVDirPath, InstallationUtils.InstallDir,
                InstallationUtils.VirtualDirectoryName, out output);

        }

        /// <summary>
        /// Looks only in the current user's desktop folder and deletes the first file named
        /// "&lt;ProductName&gt;.url". The name match is case-sensitive, and when nothing matches
        /// nothing happens.
        /// </summary>
        private void DeleteDesktopShortcut()
        {
            DirectoryInfo oDirInfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));

            //look for the file name
            foreach (FileInfo oFileInfo in oDirInfo.GetFiles())
            {
                if (oFileInfo.Name.Equals(String.Format(@"{0}.url", StaticStrings.ProductName)))
                {
                    //We have a match for the file
                    oFileInfo.Delete();
                    break;
                }
            }
        }

        private void DeleteStartMenuShortcut()
        {
            // Buffer capacity of 260 characters, the Windows MAX_PATH length that the shell call
            // expects.
            StringBuilder commonPrograms = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, commonPrograms, CSIDL_COMMON_PROGRAMS, false);
	
            //get the path for the start menu link
            String folderName = commonPrograms.ToString();
            // The path becomes "<Common Programs>\<CompanyName>\<ApplicationName>". If that folder
            // does not exist, GetFiles throws and the caller shows the error.
            folderName = String.Format(@"{0}\{1}\{2}", folderName, StaticStrings.CompanyName, StaticStrings.ApplicationName);


            DirectoryInfo oDirInfo = new DirectoryInfo(folderName);

            //look for the name
            foreach (FileInfo oFileInfo in oDirInfo.GetFiles())
            {
                // Unlike the desktop shortcut, this file is named after ApplicationName rather
                // than ProductName.
                if (oFileInfo.Name.Equals(String.Format(@"{0}.url", StaticStrings.ApplicationName)))
                {
                    //We have a match for the file
                    oFileInfo.Delete();
                    break;
                }
            }

        }


        #region Event Handlers


        /// <summary>
        /// Exit deletes only the shortcuts. The database, farm properties, IIS directory and timer
        /// job stay in place. Each deletion catches its own errors, so Application.Exit is always
        /// reached.
        /// </summary>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.DeleteDesktopShortcut();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Deleting Desktop Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                this.DeleteStartMenuShortcut();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Deleting Start Menu Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.Exit();
        }




        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            String message = String.Format(@"This will delete the database and the farm properties for {0}.{1}{1}After deleting the database and farm properties, {0} will no longer work.{1}{1}Are you sure you want to delete the database and farm properties for {0}?", StaticStrings.ApplicationName, Environment.NewLine);
            // Button2 makes No the default, so pressing Enter cancels. Any answer other than Yes
            // leaves everything unchanged.
            if (MessageBox.Show(message, String.Format(@"Warning - Uninstalling {0}", StaticStrings.ApplicationName),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                Cursor = Cursors.WaitCursor;

                //Attempt to remove the feature scheduler timer job definition
                try
                {
                    string jobDefinitionName = StaticStrings.FeatureSchedulerJobDefinitionName;
                    SPTimerService timerService = SPFarm.Local.TimerService;
                    // Takes the first job definition whose name matches exactly, or null if there
                    // is none.
                    var jobDefinition = timerService.JobDefinitions.FirstOrDefault(spJobDefinition => jobDefinitionName.Equals(spJobDefinition.Name));
                    // The job is uninstalled only when it belongs to this server, compared without
                    // case. A job on another server is left alone with no message.
                    if (null != jobDefinition && jobDefinition.Server.Name.Equals(SPServer.Local.Name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        FeatureSchedulerJobDefinition.UninstallJob(jobDefinitionName);                       
                    }
                }
                catch (Exception removeFeatureTimerJobError)
                {
                    MessageBox.Show(removeFeatureTimerJobError.Message, "Error Deleting Timer Job", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                //Attempt to delete the IIS Website and enterprise manager directory
                try
                {
                    this.DeleteIisApplicationDirectory();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Deleting IIS enterprise manager Site", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //Delete the Database
                try
                {
                    // Uses the server and database name cached at startup. The using block
                    // disposes the executor even when Execute throws.
                    using (ScriptExecutor oScriptExec = new ScriptExecutor())
                    {                        
                        oScriptExec.ServerName = _databaseServer;
                        oScriptExec.DatabaseName = _databaseName;
                        oScriptExec.CreateDatabase = false;
                        oScriptExec.DatabaseInfo = new DatabaseInfo();
                        oScriptExec.Execute();
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Deleting Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A second box follows the error text so the user knows the database remains
                    // and must be deleted by hand.
                    MessageBox.Show(
                        String.Format(@"You will have to delete the database {0} manually.", _databaseName), 
                        "Error Deleting Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                //Delete DB Connection String from farm properties
                try
                {
                    SPFarm oFarm = SPFarm.Local;

                    // Both keys are removed in memory, and Update then saves the change to the
                    // farm. The boxes are cleared only when Update succeeds.
                    oFarm.Properties.Remove(StaticStrings.SPEMDBConnectionString);
                    oFarm.Properties.Remove(StaticStrings.SPEMApplicationUrl);

                    oFarm.Update();

                    TextDBServer.Text = "";
                    TextDBName.Text = "";
                    TextSiteUrl.Text = "";
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Deleting Properties", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                try
                {
                    this.DeleteDesktopShortcut();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Deleting Desktop Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                try
                {
                    this.DeleteStartMenuShortcut();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Deleting Start Menu Shortcut", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Reached after every step, whether or not it failed, because each step catches
                // its own exceptions. The cursor is restored and the application closes.
                Cursor = Cursors.Default;
                Application.Exit();
            }

        }

        #endregion

        #region Component Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and only
            // when the designer created it.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.LabelStepTitle = new System.Windows.Forms.Label();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.TextSiteUrl = new System.Windows.Forms.TextBox();
            this.TextDBServer = new System.Windows.Forms.TextBox();
            this.LabelSiteUrl = new System.Windows.Forms.Label();
            this.LabelDBConnectionString = new System.Windows.Forms.Label();
            this.ButtonExit = new System.Windows.Forms.Button();
            this.TextDBName = new System.Windows.Forms.TextBox();
            this.LabelDBName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // LabelStepTitle
            //
            this.LabelStepTitle.Anchor = (AnchorStyles.None);
            this.LabelStepTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.LabelStepTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelStepTitle.Location = new System.Drawing.Point(46, 56);
            this.LabelStepTitle.Name = "LabelStepTitle";
            this.LabelStepTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelStepTitle.TabIndex = 9;
            this.LabelStepTitle.Text = "SharePoint enterprise manager Objects.";
            this.LabelStepTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ButtonDelete
            //
            this.ButtonDelete.Location = new System.Drawing.Point(496, 256);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(72, 24);
            this.ButtonDelete.TabIndex = 14;
            this.ButtonDelete.Text = "Remove";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            //
            // TextSiteUrl
            //
            this.TextSiteUrl.Location = new System.Drawing.Point(46, 224);
            this.TextSiteUrl.Name = "TextSiteUrl";
            this.TextSiteUrl.ReadOnly = true;
            this.TextSiteUrl.Size = new System.Drawing.Size(520, 20);
            this.TextSiteUrl.TabIndex = 13;
            //
            // TextDBServer
            //
            this.TextDBServer.Location = new System.Drawing.Point(46, 128);
            this.TextDBServer.Name = "TextDBServer";
            this.TextDBServer.ReadOnly = true;
            this.TextDBServer.Size = new System.Drawing.Size(520, 20);
            this.TextDBServer.TabIndex = 12;
            //
            // LabelSiteUrl
            //
            this.LabelSiteUrl.BackColor = System.Drawing.Color.Transparent;
            this.LabelSiteUrl.Location = new System.Drawing.Point(46, 208);
            this.LabelSiteUrl.Name = "LabelSiteUrl";
            this.LabelSiteUrl.Size = new System.Drawing.Size(200, 16);
            this.LabelSiteUrl.TabIndex = 11;
            this.LabelSiteUrl.Text = "Site Url:";
            //
            // LabelDBConnectionString
            //
            this.LabelDBConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.LabelDBConnectionString.Location = new System.Drawing.Point(46, 112);
            this.LabelDBConnectionString.Name = "LabelDBConnectionString";
            this.LabelDBConnectionString.Size = new System.Drawing.Size(200, 16);
            this.LabelDBConnectionString.TabIndex = 10;
            this.LabelDBConnectionString.Text = "Database Server";
            //
            // ButtonExit
            //
            this.ButtonExit.Location = new System.Drawing.Point(528, 472);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(72, 24);
            this.ButtonExit.TabIndex = 15;
            this.ButtonExit.Text = "Exit";
            this.ButtonExit.UseVisualStyleBackColor = true;
            this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            //
            // TextDBName
            //
            this.TextDBName.Location = new System.Drawing.Point(46, 176);
            this.TextDBName.Name = "TextDBName";
            this.TextDBName.ReadOnly = true;
            this.TextDBName.Size = new System.Drawing.Size(520, 20);
            this.TextDBName.TabIndex = 17;
            //
            // LabelDBName
            //
            this.LabelDBName.BackColor = System.Drawing.Color.Transparent;
            this.LabelDBName.Location = new System.Drawing.Point(46, 160);
            this.LabelDBName.Name = "LabelDBName";
            this.LabelDBName.Size = new System.Drawing.Size(200, 16);
            this.LabelDBName.TabIndex = 16;
            this.LabelDBName.Text = "Database Name";
            //
            // FormMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::FENSAREX.SharePoint.WinApp.SPEM.Remover.Properties.Resources.SPEMInstallBackground;
            this.ClientSize = new System.Drawing.Size(613, 506);
            this.Controls.Add(this.TextDBName);
            this.Controls.Add(this.LabelDBName);
            this.Controls.Add(this.ButtonExit);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.TextSiteUrl);
            this.Controls.Add(this.TextDBServer);
            this.Controls.Add(this.LabelSiteUrl);
            this.Controls.Add(this.LabelDBConnectionString);
            this.Controls.Add(this.LabelStepTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SharePoint enterprise manager - Remover";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
