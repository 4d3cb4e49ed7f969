/*
 * A wizard page for the repository's SQL Server instance and database name, pre-filled when it is
 * constructed from ProvisionManager.Instance. The authentication radio buttons and the username
 * and password rows start hidden. The radio handlers only switch whether those rows are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	public class CtrlDatabaseProps : UserControl
	{

		#region Constructor

		public CtrlDatabaseProps()
		{
            InitializeComponent();
            // Any exception from these lookups is swallowed. If the server line fails (for
            // example, when there is no content database at index 0), the name line is also
            // skipped and both boxes stay empty.
            try
            {
                // The instance comes from the Server of the central administration web
                // application's first content database.
                this.TextDatabaseServer.Text = ProvisionManager.Instance.CentralAdminWebApplication.ContentDatabases[0].Server;
                this.TextDatabaseName.Text = ProvisionManager.Instance.SPEMDatabaseName;
            }
            catch 
            { 
            }
		}
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.PanelDetails = new System.Windows.Forms.Panel();
            this.TextDBUserName = new System.Windows.Forms.TextBox();
            this.LabelDBUserName = new System.Windows.Forms.Label();
            this.TextDBPassword = new System.Windows.Forms.TextBox();
            this.LabelDBPassword = new System.Windows.Forms.Label();
            this.RadioSQLAuth = new System.Windows.Forms.RadioButton();
            this.RadioWindowsAuth = new System.Windows.Forms.RadioButton();
            this.TextDatabaseServer = new System.Windows.Forms.TextBox();
            this.LabelDatabaseServer = new System.Windows.Forms.Label();
            this.TextDatabaseName = new System.Windows.Forms.TextBox();
            this.LabelDatabaseName = new System.Windows.Forms.Label();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.TextDBUserName);
            this.PanelDetails.Controls.Add(this.LabelDBUserName);
            this.PanelDetails.Controls.Add(this.TextDBPassword);
            this.PanelDetails.Controls.Add(this.LabelDBPassword);
            this.PanelDetails.Controls.Add(this.RadioSQLAuth);
            this.PanelDetails.Controls.Add(this.RadioWindowsAuth);
            this.PanelDetails.Controls.Add(this.TextDatabaseServer);
            this.PanelDetails.Controls.Add(this.LabelDatabaseServer);
            this.PanelDetails.Controls.Add(this.TextDatabaseName);
            this.PanelDetails.Controls.Add(this.LabelDatabaseName);
            this.PanelDetails.Controls.Add(this.LabelDescription);
            this.PanelDetails.Controls.Add(this.LabelTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // TextDBUserName
            // 
            this.TextDBUserName.Enabled = false;
            this.TextDBUserName.Location = new System.Drawing.Point(192, 234);
            this.TextDBUserName.Name = "TextDBUserName";
            this.TextDBUserName.Size = new System.Drawing.Size(284, 20);
            this.TextDBUserName.TabIndex = 18;
            this.TextDBUserName.Visible = false;
            // 
            // LabelDBUserName
            // 
            this.LabelDBUserName.Enabled = false;
            this.LabelDBUserName.Location = new System.Drawing.Point(80, 234);
            this.LabelDBUserName.Name = "LabelDBUserName";
            this.LabelDBUserName.Size = new System.Drawing.Size(104, 16);
            this.LabelDBUserName.TabIndex = 17;
            this.LabelDBUserName.Text = "Username:";
            this.LabelDBUserName.Visible = false;
            // 
            // TextDBPassword
            // 
            this.TextDBPassword.Enabled = false;
            this.TextDBPassword.Location = new System.Drawing.Point(192, 258);
            this.TextDBPassword.Name = "TextDBPassword";
            this.TextDBPassword.PasswordChar = '*';
            this.TextDBPassword.Size = new System.Drawing.Size(284, 20);
            this.TextDBPassword.TabIndex = 16;
            this.TextDBPassword.Visible = false;
            // 
            // LabelDBPassword
            // 
            this.LabelDBPassword.Enabled = false;
            this.LabelDBPassword.Location = new System.Drawing.Point(80, 258);
            this.LabelDBPassword.Name = "LabelDBPassword";
            this.LabelDBPassword.Size = new System.Drawing.Size(104, 16);
            this.LabelDBPassword.TabIndex = 15;
            this.LabelDBPassword.Text = "Password:";
            this.LabelDBPassword.Visible = false;
            // 
            // RadioSQLAuth
            // 
            this.RadioSQLAuth.Location = new System.Drawing.Point(32, 210);
            this.RadioSQLAuth.Name = "RadioSQLAuth";
            this.RadioSQLAuth.Size = new System.Drawing.Size(160, 16);
            this.RadioSQLAuth.TabIndex = 14;
            this.RadioSQLAuth.Text = "SQL Server Authentication";
            this.RadioSQLAuth.UseVisualStyleBackColor = true;
            this.RadioSQLAuth.Visible = false;
            this.RadioSQLAuth.CheckedChanged += new System.EventHandler(this.RadioSQLAuth_CheckedChanged);
            // 
            // RadioWindowsAuth
            // 
            this.RadioWindowsAuth.Checked = true;
            this.RadioWindowsAuth.Location = new System.Drawing.Point(32, 186);
            this.RadioWindowsAuth.Name = "RadioWindowsAuth";
            this.RadioWindowsAuth.Size = new System.Drawing.Size(160, 16);
            this.RadioWindowsAuth.TabIndex = 13;
            this.RadioWindowsAuth.TabStop = true;
            this.RadioWindowsAuth.Text = "Windows Authentication";
            this.RadioWindowsAuth.UseVisualStyleBackColor = true;
            this.RadioWindowsAuth.Visible = false;
            this.RadioWindowsAuth.CheckedChanged += new System.EventHandler(this.RadioWindowsAuth_CheckedChanged);
            // 
            // TextDatabaseServer
            // 
            this.TextDatabaseServer.Location = new System.Drawing.Point(137, 86);
            this.TextDatabaseServer.Name = "TextDatabaseServer";
            this.TextDatabaseServer.Size = new System.Drawing.Size(364, 20);
            this.TextDatabaseServer.TabIndex = 12;
            // 
            // LabelDatabaseServer
            // 
            this.LabelDatabaseServer.Location = new System.Drawing.Point(16, 88);
            this.LabelDatabaseServer.Name = "LabelDatabaseServer";
            this.LabelDatabaseServer.Size = new System.Drawing.Size(115, 16);
            this.LabelDatabaseServer.TabIndex = 11;
            this.LabelDatabaseServer.Text = "SQL Server Instance:";
            // 
            // TextDatabaseName
            // 
            this.TextDatabaseName.Location = new System.Drawing.Point(137, 109);
            this.TextDatabaseName.Name = "TextDatabaseName";
            this.TextDatabaseName.Size = new System.Drawing.Size(364, 20);
            this.TextDatabaseName.TabIndex = 10;
            // 
            // LabelDatabaseName
            // 
            this.LabelDatabaseName.Location = new System.Drawing.Point(16, 112);
            this.LabelDatabaseName.Name = "LabelDatabaseName";
            this.LabelDatabaseName.Size = new System.Drawing.Size(104, 16);
            this.LabelDatabaseName.TabIndex = 9;
            this.LabelDatabaseName.Text = "Database Name:";
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(9, 40);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(520, 22);
            this.LabelDescription.TabIndex = 1;
            this.LabelDescription.Text = "Enter the SQL Server instance and database for the SharePoint enterprise manager" +
                " Repository.\r\n";
            // 
            // LabelTitle
            // 
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelTitle.TabIndex = 0;
            this.LabelTitle.Text = "Create the SharePoint enterprise manager Repository";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlDatabaseProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlDatabaseProps";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.PanelDetails.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Runs whenever this button becomes checked or unchecked, and does not read Checked. It
        /// always disables the credential rows.
        /// </summary>
        private void RadioWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            this.LabelDBUserName.Enabled = false;
            this.LabelDBPassword.Enabled = false;
            this.TextDBUserName.Enabled = false;
            this.TextDBPassword.Enabled = false;
        }

        /// <summary>
        /// Also runs on either transition, and always enables the credential rows.
        /// </summary>
        private void RadioSQLAuth_CheckedChanged(object sender, EventArgs e)
        {
            this.LabelDBUserName.Enabled = true;
            this.LabelDBPassword.Enabled = true;
            this.TextDBUserName.Enabled = true;
            this.TextDBPassword.Enabled = true;
        }

        private IContainer components;
        private Panel PanelDetails;
        private Label LabelTitle;
        /// <summary>
        /// The four text boxes are public so that code outside the control can read or set the
        /// entered values.
        /// </summary>
        public TextBox TextDatabaseServer;
        private Label LabelDatabaseServer;
        public TextBox TextDatabaseName;
        private Label LabelDatabaseName;
        public TextBox TextDBUserName;
        private Label LabelDBUserName;
        public TextBox TextDBPassword;
        private Label LabelDBPassword;
        private RadioButton RadioSQLAuth;
        private RadioButton RadioWindowsAuth;
        private Label LabelDescription;

	}
}
