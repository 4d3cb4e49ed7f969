/*
 * A wizard page that lists the web applications from ProvisionManager.Instance and lets the user
 * pick one. The constructor fills the list and keeps each SPWebApplication in its item's Tag, with
 * its name and first alternate URL as the two columns. It then preselects the first row.
 * GetSelectedWebApplication reads the chosen object back from the Tag, or returns null when no row
 * is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	public class CtrlSelectWebApp : UserControl
	{

		#region Constructor

		public CtrlSelectWebApp()
		{
            InitializeComponent();
            LoadFarm();
		}

        private void LoadFarm()
        {
            foreach (Microsoft.SharePoint.Administration.SPWebApplication p in ProvisionManager.Instance.WebApplications)
            {
                ListViewItem item = new ListViewItem(p.Name);
                item.Tag = p;
                
                item.SubItems.Add(GetWebApplicationUrl(p));
                ListViewWebApps.Items.Add(item);
            }

            // With no web applications nothing is selected, and GetSelectedWebApplication returns
            // null.
            if (ListViewWebApps.Items.Count > 0)
            {
                ListViewWebApps.Items[0].Selected = true;
                ListViewWebApps.Focus();
            }
        }

        /// <summary>
        /// Returns the first alternate URL as a string, or an empty string if reading it throws,
        /// for example when AlternateUrls is empty.
        /// </summary>
        private string GetWebApplicationUrl(Microsoft.SharePoint.Administration.SPWebApplication spWebApplication)
        {
            try
            {
                return spWebApplication.AlternateUrls[0].Uri.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// SelectedItems[0] throws when no row is selected, and the catch turns that into null.
        /// MultiSelect is off, so at most one row can be selected.
        /// </summary>
        public Microsoft.SharePoint.Administration.SPWebApplication GetSelectedWebApplication()
        {
            try
            {
                return (Microsoft.SharePoint.Administration.SPWebApplication)this.ListViewWebApps.SelectedItems[0].Tag;
            }
            catch
            {
                return null;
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
            this.ListViewWebApps = new System.Windows.Forms.ListView();
            this.ColumnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderUrl = new System.Windows.Forms.ColumnHeader();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.ListViewWebApps);
            this.PanelDetails.Controls.Add(this.LabelDescription);
            this.PanelDetails.Controls.Add(this.LabelTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // ListViewWebApps
            // 
            this.ListViewWebApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderName,
            this.ColumnHeaderUrl});
            this.ListViewWebApps.FullRowSelect = true;
            this.ListViewWebApps.HideSelection = false;
            this.ListViewWebApps.Location = new System.Drawing.Point(20, 80);
            this.ListViewWebApps.MultiSelect = false;
            this.ListViewWebApps.Name = "ListViewWebApps";
            this.ListViewWebApps.Size = new System.Drawing.Size(496, 240);
            this.ListViewWebApps.TabIndex = 15;
            this.ListViewWebApps.UseCompatibleStateImageBehavior = false;
            this.ListViewWebApps.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderName
            // 
            this.ColumnHeaderName.Text = "Name";
            this.ColumnHeaderName.Width = 159;
            // 
            // ColumnHeaderUrl
            // 
            this.ColumnHeaderUrl.Text = "Url";
            this.ColumnHeaderUrl.Width = 332;
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(8, 40);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(520, 32);
            this.LabelDescription.TabIndex = 3;
            this.LabelDescription.Text = "Select the Web Application where you want to bind the SharePoint enterprise manag" +
                "ement application. This is the Web Application where SharePoint enterprise manag" +
                "ement will be located.";
            // 
            // LabelTitle
            // 
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "Select the SharePoint enterprise manager Web Application";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlSelectWebApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlSelectWebApp";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private IContainer components;
        private Panel PanelDetails;
        private Label LabelDescription;
        private Label LabelTitle;
        private ListView ListViewWebApps;
        private ColumnHeader ColumnHeaderName;
        private ColumnHeader ColumnHeaderUrl;

	}
}
