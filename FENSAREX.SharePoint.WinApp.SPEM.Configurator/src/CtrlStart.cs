/*
 * A static welcome page for the configuration wizard. It shows a bold navy title and a one-line
 * message inside a 536×352 panel placed at (40,48) of a 621×530 control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
	public class CtrlStart : UserControl
	{

		#region Constructor

		public CtrlStart()
		{
            InitializeComponent();
		}
        /// <summary>
        /// Attached to the title label's Click event in InitializeComponent. The body is empty, so
        /// clicks on the title do nothing.
        /// </summary>
        private void LabelStepTitle_Click(object sender, EventArgs e)
        {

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
            this.LabelMessage = new System.Windows.Forms.Label();
            this.LabelStepTitle = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.LabelMessage);
            this.PanelDetails.Controls.Add(this.LabelStepTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // LabelMessage
            // 
            this.LabelMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelMessage.BackColor = System.Drawing.Color.Transparent;
            this.LabelMessage.Location = new System.Drawing.Point(9, 61);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(519, 60);
            this.LabelMessage.TabIndex = 12;
            this.LabelMessage.Text = "This wizard helps you configure SharePoint enterprise manager for your environmen" +
                "t.";
            // 
            // LabelStepTitle
            // 
            this.LabelStepTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LabelStepTitle.BackColor = System.Drawing.Color.Transparent;
            this.LabelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.LabelStepTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelStepTitle.Location = new System.Drawing.Point(8, 9);
            this.LabelStepTitle.Name = "LabelStepTitle";
            this.LabelStepTitle.Size = new System.Drawing.Size(520, 46);
            this.LabelStepTitle.TabIndex = 11;
            this.LabelStepTitle.Text = "Welcome to the SharePoint enterprise manager Configuration Wizard";
            this.LabelStepTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabelStepTitle.Click += new System.EventHandler(this.LabelStepTitle_Click);
            // 
            // CtrlStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlStart";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private IContainer components;
        private Panel PanelDetails;
        private Label LabelMessage;
        private Label LabelStepTitle;


	}
}
