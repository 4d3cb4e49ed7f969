// Stand-in for the Subsembly EBICS library's admin window: lists the contact folder's contacts and shows the one selected.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Subsembly.EBICS.Admin
{
	public class EbicsAdminForm : Form
	{
		IEbicsContactFolder m_aContactFolder;
		ListBox m_aContactList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
		ListView m_aDetails = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
		StatusStrip m_aStatus = new StatusStrip();

		/// <summary>bStandAlone: the window is the application's main window (shown in the task bar).</summary>
		public EbicsAdminForm(IEbicsContactFolder aContactFolder, bool bStandAlone)
		{
			m_aContactFolder = aContactFolder;
			Text = "EBICS Admin - " + aContactFolder.FolderPath;
			ShowInTaskbar = bStandAlone;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(720, 400);

			m_aDetails.Columns.Add("Property", 160);
			m_aDetails.Columns.Add("Value", 360);
			m_aContactList.DisplayMember = "ContactName";
			m_aContactList.SelectedIndexChanged += (s, e) => ShowContact(m_aContactList.SelectedItem as EbicsContact);

			SplitContainer aSplit = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
			aSplit.Panel1.Controls.Add(m_aContactList);
			aSplit.Panel2.Controls.Add(m_aDetails);
			Controls.Add(aSplit);
			Controls.Add(m_aStatus);
			aSplit.SplitterDistance = 220;

			EbicsContact[] vContacts = aContactFolder.GetContacts();
			m_aContactList.Items.AddRange(vContacts);
			m_aStatus.Items.Add(vContacts.Length + " contact(s) in " + aContactFolder.FolderPath);
			if (vContacts.Length > 0)
			{
				m_aContactList.SelectedIndex = 0;
			}
		}

		void ShowContact(EbicsContact aContact)
		{
			m_aDetails.Items.Clear();
			if (aContact == null)
			{
				return;
			}
			AddDetail("Contact name", aContact.ContactName);
			AddDetail("Contact GUID", aContact.ContactGuid.ToString());
			AddDetail("Bank URL", aContact.BankUrl);
			AddDetail("Host ID", aContact.HostID);
			AddDetail("Partner ID", aContact.PartnerID);
			AddDetail("User ID", aContact.UserID);
			AddDetail("Security medium", aContact.SecurityMediumType + " " + aContact.SecurityMediumID);
			AddDetail("File", aContact.FilePath);
		}

		void AddDetail(string sName, string sValue)
		{
			m_aDetails.Items.Add(new ListViewItem(new[] { sName, sValue ?? "" }));
		}
	}
}
