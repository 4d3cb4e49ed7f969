/*
 * A Windows Forms window that looks up one account by name and shows what comes back.
 * ButtonGo_Click passes the typed name to a SecurityManager, which returns a SecurityMember. The
 * runtime type of that member picks which Load method fills ListViewProperties with name/value
 * rows built by CreateListViewItem. Groups then list their users in ListViewMembers, and users
 * list their groups. Each search clears both lists first, because the Load methods only ever
 * append rows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WinApp.SPEM.ADLookup
{
    /// <summary>
    /// Holds the lookup controls. All lookup work runs on the UI thread inside ButtonGo_Click, so
    /// the window does not respond while a lookup is in progress.
    /// </summary>
    public class FormMain : Form
    {
        #region Methods

        #region Create

        /// <summary>
        /// Builds a two-column row: the label goes in the Name column and value.ToString() goes in
        /// the Value column. If value is null, or ToString throws, the exception is swallowed and
        /// the row keeps only its label. One missing property therefore leaves a blank Value cell
        /// and does not stop the other rows from loading.
        /// </summary>
        private ListViewItem CreateListViewItem(string name, object value)
        {
            ListViewItem listViewItem = new ListViewItem(name);

            try
            {
                listViewItem.SubItems.Add(value.ToString());
            }
            catch
            {
            }

            return listViewItem;
        }

        #endregion
        #region Load

        /// <summary>
        /// Used for a member that is neither a SecurityGroup nor a SecurityUser. It adds only the
        /// shared properties, in alphabetical order of label, and loads no membership list.
        /// </summary>
        private void LoadGeneralAccountProperties(SecurityMember account)
        {
            ListViewProperties.Items.Add(CreateListViewItem("Connected Server", account.ConnectedServer));
            ListViewProperties.Items.Add(CreateListViewItem("Container", account.Container));
            ListViewProperties.Items.Add(CreateListViewItem("Context Name", account.ContextName));
            ListViewProperties.Items.Add(CreateListViewItem("Description", account.Description));
            ListViewProperties.Items.Add(CreateListViewItem("Display Name", account.DisplayName));
            ListViewProperties.Items.Add(CreateListViewItem("Distinguished Name", account.DistinguishedName));
            ListViewProperties.Items.Add(CreateListViewItem("Domain Name", account.DomainName));
            ListViewProperties.Items.Add(CreateListViewItem("Guid", account.Guid));
            ListViewProperties.Items.Add(CreateListViewItem("Login", account.Login));
            ListViewProperties.Items.Add(CreateListViewItem("Name", account.Name));
            ListViewProperties.Items.Add(CreateListViewItem("Sam Account Name", account.SamAccountName));
            ListViewProperties.Items.Add(CreateListViewItem("Structural Object Class", account.StructuralObjectClass));
            ListViewProperties.Items.Add(CreateListViewItem("User Principal Name", account.UserPrincipalName));
        }

        /// <summary>
        /// Adds the shared properties plus Group Scope and Is Security Group, keeping alphabetical
        /// label order. It then fills the members list with the group's users. Non-string values
        /// such as the boolean appear through their ToString text, for example "True".
        /// </summary>
        private void LoadGroupAccountProperties(SecurityGroup groupAccount)
        {
            ListViewProperties.Items.Add(CreateListViewItem("Connected Server", groupAccount.ConnectedServer));
            ListViewProperties.Items.Add(CreateListViewItem("Container", groupAccount.Container));
            ListViewProperties.Items.Add(CreateListViewItem("Context Name", groupAccount.ContextName));
            ListViewProperties.Items.Add(CreateListViewItem("Description", groupAccount.Description));
            ListViewProperties.Items.Add(CreateListViewItem("Display Name", groupAccount.DisplayName));
            ListViewProperties.Items.Add(CreateListViewItem("Distinguished Name", groupAccount.DistinguishedName));
            ListViewProperties.Items.Add(CreateListViewItem("Domain Name", groupAccount.DomainName));
            ListViewProperties.Items.Add(CreateListViewItem("Group Scope", groupAccount.GroupScope));
            ListViewProperties.Items.Add(CreateListViewItem("Guid", groupAccount.Guid));
            ListViewProperties.Items.Add(CreateListViewItem("Is Security Group", groupAccount.IsSecurityGroup));
            ListViewProperties.Items.Add(CreateListViewItem("Login", groupAccount.Login));
            ListViewProperties.Items.Add(CreateListViewItem("Name", groupAccount.Name));
            ListViewProperties.Items.Add(CreateListViewItem("Sam Account Name", groupAccount.SamAccountName));
            ListViewProperties.Items.Add(CreateListViewItem("Structural Object Class", groupAccount.StructuralObjectClass));
            ListViewProperties.Items.Add(CreateListViewItem("User Principal Name", groupAccount.UserPrincipalName));

            LoadGroupUsers(groupAccount);
        }

        /// <summary>
        /// Adds the shared properties plus the user-only fields such as Email Address, Enabled and
        /// name parts. It then fills the members list with the groups the user belongs to.
        /// </summary>
        private void LoadUserAccountProperties(SecurityUser userAccount)
        {
            ListViewProperties.Items.Add(CreateListViewItem("Connected Server", userAccount.ConnectedServer));
            ListViewProperties.Items.Add(CreateListViewItem("Container", userAccount.Container));
            ListViewProperties.Items.Add(CreateListViewItem("Context Name", userAccount.ContextName));
            ListViewProperties.Items.Add(CreateListViewItem("Description", userAccount.Description));
            ListViewProperties.Items.Add(CreateListViewItem("Display Name", userAccount.DisplayName));
            ListViewProperties.Items.Add(CreateListViewItem("Distinguished Name", userAccount.DistinguishedName));
            ListViewProperties.Items.Add(CreateListViewItem("Domain Name", userAccount.DomainName));
            ListViewProperties.Items.Add(CreateListViewItem("Email Address", userAccount.EmailAddress));
            ListViewProperties.Items.Add(CreateListViewItem("Employee Id", userAccount.EmployeeId));
            ListViewProperties.Items.Add(CreateListViewItem("Enabled", userAccount.Enabled));
            ListViewProperties.Items.Add(CreateListViewItem("Given Name", userAccount.GivenName));
            ListViewProperties.Items.Add(CreateListViewItem("Guid", userAccount.Guid));
            ListViewProperties.Items.Add(CreateListViewItem("Login", userAccount.Login));
            ListViewProperties.Items.Add(CreateListViewItem("Middle Name", userAccount.MiddleName));
            ListViewProperties.Items.Add(CreateListViewItem("Name", userAccount.Name));
            ListViewProperties.Items.Add(CreateListViewItem("Sam Account Name", userAccount.SamAccountName));
            ListViewProperties.Items.Add(CreateListViewItem("Structural Object Class", userAccount.StructuralObjectClass));
            ListViewProperties.Items.Add(CreateListViewItem("Surname", userAccount.Surname));
            ListViewProperties.Items.Add(CreateListViewItem("User Principal Name", userAccount.UserPrincipalName));

            LoadUserGroups(userAccount);
        }

        /// <summary>
        /// Lists each user's Login in the group's Users and puts the count in the label. If
        /// enumerating Users throws, the error is swallowed: rows added before the failure stay,
        /// and the label keeps its previous text.
        /// </summary>
        private void LoadGroupUsers(SecurityGroup groupAccount)
        {
            try
            {
                ListViewMembers.Items.Clear();

                foreach (SecurityUser userAccount in groupAccount.Users)
                {
                    ListViewItem listViewItem = new ListViewItem(userAccount.Login);

                    ListViewMembers.Items.Add(listViewItem);
                }

                // The format ends in a 0 placeholder, so an empty group shows "Users (0)" rather
                // than an empty count. With a culture that groups digits by comma, 1234 users
                // shows "Users (1,234)".
                LabelMembers.Text = string.Format("Users ({0:###,###,##0})", ListViewMembers.Items.Count);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors LoadGroupUsers, reading the user's Groups and writing each group's Login. Errors
        /// are swallowed in the same way.
        /// </summary>
        private void LoadUserGroups(SecurityUser userAccount)
        {
            try
            {
                ListViewMembers.Items.Clear();

                foreach (SecurityGroup groupAccount in userAccount.Groups)
                {
                    ListViewItem listViewItem = new ListViewItem(groupAccount.Login);

                    ListViewMembers.Items.Add(listViewItem);
                }

                LabelMembers.Text = string.Format("Groups ({0:###,###,##0})", ListViewMembers.Items.Count);
            }
            catch
            {
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// Shows a modal OK box and blocks the caller until it is dismissed. It is static, so it
        /// needs no form instance.
        /// </summary>
        public static void ShowMessage(string message)
        {
            MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Runs one lookup per click, or per Enter press, since ButtonGo is the AcceptButton. The
        /// outcome goes to TextMessage: green for found, red for not found or for any exception. On
        /// both failure paths the lists are cleared so stale rows from an earlier search do not
        /// remain.
        /// </summary>
        private void ButtonGo_Click(object sender, EventArgs e)
        {
            try
            {
                // Paired with ResumeLayout in the finally block, so layout is resumed and the
                // cursor is restored even when the lookup throws.
                SuspendLayout();

                Cursor = Cursors.WaitCursor;

                string accountName = this.TextAccountName.Text;

                // A new manager is created on every click, so no lookup state carries over between
                // searches.
                SecurityManager securityManager = new SecurityManager((System.Xml.XmlDocument)null);

                SecurityMember account = securityManager.GetMember(accountName, true);

                // A null result and a result whose IsFound is false are both reported as not
                // found.
                if (account != null && account.IsFound)
                {
                    ListViewProperties.Items.Clear();
                    ListViewMembers.Items.Clear();

                    // The type is tested from most specific to least. A SecurityGroup gets group
                    // properties and its users, a SecurityUser gets user properties and its
                    // groups, and any other member falls back to the shared properties only.
                    if (account is SecurityGroup)
                    {
                        LoadGroupAccountProperties((SecurityGroup)account);
                    }
                    else if (account is SecurityUser)
                    {
                        LoadUserAccountProperties((SecurityUser)account);
                    }
                    else
                    {
                        LoadGeneralAccountProperties(account);
                    }

                    TextMessage.ForeColor = Color.Green;
                    TextMessage.Text = "Account Found.";
                }
                else
                {
                    ListViewProperties.Items.Clear();
                    ListViewMembers.Items.Clear();

                    TextMessage.ForeColor = Color.Red;
                    TextMessage.Text = "Account Not Found.";
                }
            }
            catch (Exception exception)
            {
                ListViewProperties.Items.Clear();
                ListViewMembers.Items.Clear();

                TextMessage.ForeColor = Color.Red;
                TextMessage.Text = "Error - " + exception.Message;
            }
            finally
            {
                Cursor = Cursors.Default;

                ResumeLayout();
            }

        }

        /// <summary>
        /// Application.Exit ends the message loop and closes every open form, not just this one.
        /// </summary>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        #endregion
        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because LabelVersion is created there. Setting its
        /// text earlier would throw a NullReferenceException.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            LabelVersion.Text = string.Format("Version {0}", Application.ProductVersion);
        }

        #endregion
        #region Windows Forms Designer

        /// <summary>
        /// Designer-owned controls. They are created and placed in InitializeComponent and read
        /// directly by the lookup methods above.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label LabelAccountName;
        private TextBox TextAccountName;
        private Button ButtonGo;
        private ListView ListViewMembers;
        private ColumnHeader ColumnAccountName;
        private Label LabelMembers;
        private Button ButtonExit;
        private Label TextMessage;
        private Label LabelTitle;
        private Label LabelProperties;
        private ListView ListViewProperties;
        private ColumnHeader ColumnPropertyName;
        private ColumnHeader ColumnPropertyValue;
        private Label LabelVersion;

        /// <summary>
        /// Managed components are released only when disposing is true, meaning an explicit Dispose
        /// rather than finalization. The base Form then disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its position and size, and wires the Go and Exit click
        /// handlers. Layout is suspended while the controls are added, so sizing runs once at the
        /// end. The background image and icon load from the project's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.LabelAccountName = new System.Windows.Forms.Label();
            this.TextAccountName = new System.Windows.Forms.TextBox();
            this.ButtonGo = new System.Windows.Forms.Button();
            this.ListViewMembers = new System.Windows.Forms.ListView();
            this.ColumnAccountName = new System.Windows.Forms.ColumnHeader();
            this.LabelMembers = new System.Windows.Forms.Label();
            this.ButtonExit = new System.Windows.Forms.Button();
            this.TextMessage = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.LabelProperties = new System.Windows.Forms.Label();
            this.ListViewProperties = new System.Windows.Forms.ListView();
            this.ColumnPropertyName = new System.Windows.Forms.ColumnHeader();
            this.ColumnPropertyValue = new System.Windows.Forms.ColumnHeader();
            this.LabelVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelAccountName
            // 
            this.LabelAccountName.BackColor = System.Drawing.Color.Transparent;
            this.LabelAccountName.ForeColor = System.Drawing.Color.Black;
            this.LabelAccountName.Location = new System.Drawing.Point(40, 72);
            this.LabelAccountName.Name = "LabelAccountName";
            this.LabelAccountName.Size = new System.Drawing.Size(112, 16);
            this.LabelAccountName.TabIndex = 0;
            this.LabelAccountName.Text = "Account Name:";
            // 
            // TextAccountName
            // 
            this.TextAccountName.Location = new System.Drawing.Point(160, 72);
            this.TextAccountName.Name = "TextAccountName";
            this.TextAccountName.Size = new System.Drawing.Size(416, 20);
            this.TextAccountName.TabIndex = 1;
            // 
            // ButtonGo
            // 
            this.ButtonGo.Location = new System.Drawing.Point(424, 408);
            this.ButtonGo.Name = "ButtonGo";
            this.ButtonGo.Size = new System.Drawing.Size(72, 32);
            this.ButtonGo.TabIndex = 2;
            this.ButtonGo.Text = "Go";
            this.ButtonGo.UseVisualStyleBackColor = true;
            this.ButtonGo.Click += new System.EventHandler(this.ButtonGo_Click);
            // 
            // ListViewMembers
            // 
            this.ListViewMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnAccountName});
            this.ListViewMembers.FullRowSelect = true;
            this.ListViewMembers.Location = new System.Drawing.Point(40, 272);
            this.ListViewMembers.Name = "ListViewMembers";
            this.ListViewMembers.Size = new System.Drawing.Size(536, 128);
            this.ListViewMembers.TabIndex = 22;
            this.ListViewMembers.UseCompatibleStateImageBehavior = false;
            this.ListViewMembers.View = System.Windows.Forms.View.Details;
            // 
            // ColumnAccountName
            // 
            this.ColumnAccountName.Text = "Account Name";
            this.ColumnAccountName.Width = 518;
            // 
            // LabelMembers
            // 
            this.LabelMembers.BackColor = System.Drawing.Color.Transparent;
            this.LabelMembers.Location = new System.Drawing.Point(40, 256);
            this.LabelMembers.Name = "LabelMembers";
            this.LabelMembers.Size = new System.Drawing.Size(536, 16);
            this.LabelMembers.TabIndex = 23;
            // 
            // ButtonExit
            // 
            this.ButtonExit.Location = new System.Drawing.Point(504, 408);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(72, 32);
            this.ButtonExit.TabIndex = 24;
            this.ButtonExit.Text = "Exit";
            this.ButtonExit.UseVisualStyleBackColor = true;
            this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // TextMessage
            // 
            this.TextMessage.BackColor = System.Drawing.Color.Transparent;
            this.TextMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TextMessage.ForeColor = System.Drawing.Color.Green;
            this.TextMessage.Location = new System.Drawing.Point(144, 416);
            this.TextMessage.Name = "TextMessage";
            this.TextMessage.Size = new System.Drawing.Size(272, 16);
            this.TextMessage.TabIndex = 27;
            this.TextMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelTitle
            // 
            this.LabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.Location = new System.Drawing.Point(32, 48);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(552, 24);
            this.LabelTitle.TabIndex = 30;
            this.LabelTitle.Text = "Active Directory Lookup Utility";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelProperties
            // 
            this.LabelProperties.BackColor = System.Drawing.Color.Transparent;
            this.LabelProperties.Location = new System.Drawing.Point(40, 96);
            this.LabelProperties.Name = "LabelProperties";
            this.LabelProperties.Size = new System.Drawing.Size(536, 16);
            this.LabelProperties.TabIndex = 32;
            // 
            // ListViewProperties
            // 
            this.ListViewProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnPropertyName,
            this.ColumnPropertyValue});
            this.ListViewProperties.FullRowSelect = true;
            this.ListViewProperties.Location = new System.Drawing.Point(40, 112);
            this.ListViewProperties.Name = "ListViewProperties";
            this.ListViewProperties.Size = new System.Drawing.Size(536, 136);
            this.ListViewProperties.TabIndex = 31;
            this.ListViewProperties.UseCompatibleStateImageBehavior = false;
            this.ListViewProperties.View = System.Windows.Forms.View.Details;
            // 
            // ColumnPropertyName
            // 
            this.ColumnPropertyName.Text = "Name";
            this.ColumnPropertyName.Width = 196;
            // 
            // ColumnPropertyValue
            // 
            this.ColumnPropertyValue.Text = "Value";
            this.ColumnPropertyValue.Width = 271;
            // 
            // LabelVersion
            // 
            this.LabelVersion.BackColor = System.Drawing.Color.Transparent;
            this.LabelVersion.ForeColor = System.Drawing.Color.Gray;
            this.LabelVersion.Location = new System.Drawing.Point(336, 480);
            this.LabelVersion.Name = "LabelVersion";
            this.LabelVersion.Size = new System.Drawing.Size(272, 16);
            this.LabelVersion.TabIndex = 33;
            this.LabelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormMain
            // 
            this.AcceptButton = this.ButtonGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::FENSAREX.SharePoint.WinApp.SPEM.ADLookup.Properties.Resources.SPEMInstallBackground;
            this.ClientSize = new System.Drawing.Size(616, 504);
            this.Controls.Add(this.LabelVersion);
            this.Controls.Add(this.LabelProperties);
            this.Controls.Add(this.ListViewProperties);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.TextMessage);
            this.Controls.Add(this.ButtonExit);
            this.Controls.Add(this.LabelMembers);
            this.Controls.Add(this.ListViewMembers);
            this.Controls.Add(this.ButtonGo);
            this.Controls.Add(this.TextAccountName);
            this.Controls.Add(this.LabelAccountName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Melretro SharePoint enterprise manager - Active Directory Lookup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
