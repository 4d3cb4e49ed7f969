/*
 * A user control that lays out one panel holding a title, a description from resources, a note and
 * a single text box for an account name. InitializeComponent creates and positions every child
 * control, and the constructor then prefills the box. Callers may override the note through
 * NoteLabel and read the entry straight from the public text box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Wizard page asking for the administrator account. TextSPEMAdminUser is public so the wizard
    /// can read the entry.
    /// </summary>
    public class CtrlAdminUser : UserControl
    {
        /// <summary>
        /// Write-only. It replaces the designer's default note text.
        /// </summary>
        public string NoteLabel{set { labelNote.Text = value; }}


        /// <summary>
        /// InitializeComponent must run before the prefill, because the text box field is only
        /// assigned inside it.
        /// </summary>
        public CtrlAdminUser()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Prefills the current Windows account as DOMAIN\User, matching LabelExample. If
            // reading it throws, the box stays empty for manual entry.
            try
            {
                TextSPEMAdminUser.Text = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
            }
            catch
            { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and the null
            // check skips its disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base control always gets to release
            // its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (CtrlAdminUser));
            this.PanelDetails = new System.Windows.Forms.Panel();
            this.labelNoteCaption = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.LabelExample = new System.Windows.Forms.Label();
            this.TextSPEMAdminUser = new System.Windows.Forms.TextBox();
            this.LabelSPEMAdminUser = new System.Windows.Forms.Label();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.PanelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelDetails
            // 
            this.PanelDetails.Controls.Add(this.labelNoteCaption);
            this.PanelDetails.Controls.Add(this.labelNote);
            this.PanelDetails.Controls.Add(this.LabelExample);
            this.PanelDetails.Controls.Add(this.TextSPEMAdminUser);
            this.PanelDetails.Controls.Add(this.LabelSPEMAdminUser);
            this.PanelDetails.Controls.Add(this.LabelDescription);
            this.PanelDetails.Controls.Add(this.LabelTitle);
            this.PanelDetails.Location = new System.Drawing.Point(40, 48);
            this.PanelDetails.Name = "PanelDetails";
            this.PanelDetails.Size = new System.Drawing.Size(536, 352);
            this.PanelDetails.TabIndex = 13;
            // 
            // labelNoteCaption
            // 
            this.labelNoteCaption.AutoSize = true;
            this.labelNoteCaption.Location = new System.Drawing.Point(9, 89);
            this.labelNoteCaption.Name = "labelNoteCaption";
            this.labelNoteCaption.Size = new System.Drawing.Size(33, 13);
            this.labelNoteCaption.TabIndex = 12;
            this.labelNoteCaption.Text = "Note:";
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(48, 89);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(480, 35);
            this.labelNote.TabIndex = 11;
            this.labelNote.Text = "This account must have Read access to the ";
            // 
            // LabelExample
            // 
            this.LabelExample.ForeColor = System.Drawing.Color.DimGray;
            this.LabelExample.Location = new System.Drawing.Point(110, 199);
            this.LabelExample.Name = "LabelExample";
            this.LabelExample.Size = new System.Drawing.Size(384, 17);
            this.LabelExample.TabIndex = 10;
            this.LabelExample.Text = "Example: DOMAIN\\User";
            // 
            // TextSPEMAdminUser
            // 
            this.TextSPEMAdminUser.Location = new System.Drawing.Point(113, 176);
            this.TextSPEMAdminUser.Name = "TextSPEMAdminUser";
            this.TextSPEMAdminUser.Size = new System.Drawing.Size(360, 20);
            this.TextSPEMAdminUser.TabIndex = 8;
            // 
            // LabelSPEMAdminUser
            // 
            this.LabelSPEMAdminUser.Location = new System.Drawing.Point(38, 176);
            this.LabelSPEMAdminUser.Name = "LabelSPEMAdminUser";
            this.LabelSPEMAdminUser.Size = new System.Drawing.Size(69, 21);
            this.LabelSPEMAdminUser.TabIndex = 7;
            this.LabelSPEMAdminUser.Text = "User Name:";
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(8, 40);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(520, 49);
            this.LabelDescription.TabIndex = 3;
            this.LabelDescription.Text = resources.GetString("LabelDescription.Text");
            // 
            // LabelTitle
            // 
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Navy;
            this.LabelTitle.Location = new System.Drawing.Point(8, 8);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(520, 32);
            this.LabelTitle.TabIndex = 2;
            this.LabelTitle.Text = "Add the SharePoint enterprise manager Administrator";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CtrlAdminUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PanelDetails);
            this.Name = "CtrlAdminUser";
            this.Size = new System.Drawing.Size(621, 530);
            this.PanelDetails.ResumeLayout(false);
            this.PanelDetails.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PanelDetails;
        private System.Windows.Forms.Label LabelDescription;
        private System.Windows.Forms.Label LabelTitle;
        private System.Windows.Forms.Label LabelSPEMAdminUser;
        public System.Windows.Forms.TextBox TextSPEMAdminUser;
        private System.Windows.Forms.Label LabelExample;
        /// <summary>
        /// Holds whatever text NoteLabel last set, and nothing here reads it back.
        /// </summary>
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Label labelNoteCaption;
    }
}
