/*
 * A page holding only a bold navy label reading Title above a label reading Description. They sit
 * in the same 536×352 panel at (40,48) of a 621×530 control that the other pages use.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	public class CtrlTemplate : UserControl
	{

		#region Constructor

		public CtrlTemplate()
		{
            InitializeComponent();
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
		
		private void InitializeComponent()
		{
            this.PanelDetails = new System.Windows.Forms.Panel();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.LabelDescription);
            this.PanelDetails.Controls.Add(this.LabelTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(8, 40);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(520, 32);
            this.LabelDescription.TabIndex = 3;
            this.LabelDescription.Text = "Description";
            // 
            // LabelTitle
            // 
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "Title";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlTemplate";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private IContainer components;
        private Panel PanelDetails;
        private Label LabelDescription;
        private Label LabelTitle;

	}
}
