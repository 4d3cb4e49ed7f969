namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	using System;
	using System.Xml;
	using Extensions;
	using Microsoft.SharePoint;

	/// <summary>
	/// For UserData
	/// </summary>
	[Serializable]
	public class UserData
	{
		/// <summary>
		/// Gets or sets the E-Mail.
		/// </summary>
		/// <value>The E-Mail.</value>
		public string Email
		{
			// Every string property never returns null: null turns into an empty string, both on
			// read and on write.
			get { if (this.propEmail != null) return this.propEmail; return ""; }
			set { if (value != null) this.propEmail = value; else this.propEmail = ""; }
		}
		private string propEmail = "";
		/// <summary>
		/// Gets the Image Url to display in the ASPX page.
		/// </summary>
		/// <value>The image URL.</value>
		public string ImageUrl
		{
			get
			{
				// Admin takes priority over domain group when choosing the icon.
				if (this.IsSiteAdmin) return "/_layouts/spem/assets/images/aduseradmin.png";
				if (this.IsDomainGroup) return "/_layouts/spem/assets/images/adgroup.png";
				return "/_layouts/spem/assets/images/aduser.png";
			}
		}
		private bool propIsDomainGroup;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is domain group.
		/// </summary>
		/// <value><c>true</c> if this instance is domain group; otherwise, <c>false</c>.</value>
		public bool IsDomainGroup
		{
			get { return this.propIsDomainGroup; }
			set { this.propIsDomainGroup = value; }
		}
		private bool propIsSiteAdmin;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is site admin.
		/// </summary>
		/// <value><c>true</c> if this instance is site admin; otherwise, <c>false</c>.</value>
		public bool IsSiteAdmin
		{
			get { return this.propIsSiteAdmin; }
			set { this.propIsSiteAdmin = value; }
		}
		private bool propIsSiteAuditor;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is site auditor.
		/// </summary>
		/// <value><c>true</c> if this instance is site auditor; otherwise, <c>false</c>.</value>
		public bool IsSiteAuditor
		{
			get { return this.propIsSiteAuditor; }
			set { this.propIsSiteAuditor = value; }
		}
		private bool propIsSelected;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is selected.
		/// </summary>
		/// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
		public bool IsSelected
		{
			get { return this.propIsSelected; }
			set { this.propIsSelected = value; }
		}
		/// <summary>
		/// Gets or sets the Login Name.
		/// </summary>
		/// <value>The Login Name.</value>
		public string LoginName
		{
			get { if (this.propLoginName != null) return this.propLoginName; return ""; }
			set { if (value != null) this.propLoginName = value; else this.propLoginName = ""; }
		}
		private string propLoginName = "";
		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		/// <value>The Name.</value>
		public string Name
		{
			get { if (this.propName != null) return this.propName; return ""; }
			set { if (value != null) this.propName = value; else this.propName = ""; }
		}
		private string propName = "";
		/// <summary>
		/// Gets or sets the notes.
		/// </summary>
		/// <value>The notes.</value>
		public string Notes
		{
			get { if (this.propNotes != null) return this.propNotes; return ""; }
			set { if (value != null) this.propNotes = value; else this.propNotes = ""; }
		}
		private string propNotes = "";
		/// <summary>
		/// Gets or sets the sid.
		/// </summary>
		/// <value>The sid.</value>
		public string Sid
		{
			get { if (this.propSid != null) return this.propSid; return ""; }
			set { if (value != null) this.propSid = value; else this.propSid = ""; }
		}
		private string propSid = "";
		/// <summary>
		/// Gets or sets the User ID.
		/// </summary>
		/// <value>The user ID.</value>
		public int UserID
		{
			get { return this.propUserID; }
			set { this.propUserID = value; }
		}
		/// <summary>
		/// -1 marks a record that has no SharePoint ID.
		/// </summary>
		private int propUserID = -1;
		/// <summary>
		/// Initializes a new instance of the <see cref="UserData"/> class.
		/// </summary>
		public UserData() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="UserData"/> class.
		/// </summary>
		/// <param name="user">The user.</param>
		protected internal UserData(SPUser user)
		{
			this.Email = user.Email;
			this.IsDomainGroup = user.IsDomainGroup;
			this.IsSiteAdmin = user.IsSiteAdmin;
			this.IsSiteAuditor = user.IsSiteAuditor;
			this.LoginName = user.LoginName;
			this.Name = user.Name;
			this.Notes = user.Notes;
			this.Sid = user.Sid;
			this.UserID = user.ID;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UserData"/> class.
		/// </summary>
		/// <param name="xmlNode">The XML node.</param>
		public UserData(XmlElement xmlNode)
		{
			// Attributes that are absent fall back to the defaults of the extension helpers, with
			// false for the boolean flags.
			this.Email = xmlNode.GetAttributeStringValue("Email");
			this.IsDomainGroup = xmlNode.GetAttributeBoolValue("IsDomainGroup", false);
			this.IsSiteAdmin = xmlNode.GetAttributeBoolValue("IsSiteAdmin", false);
			this.IsSiteAuditor = xmlNode.GetAttributeBoolValue("IsSiteAuditor", false);
			this.LoginName = xmlNode.GetAttributeStringValue("LoginName");
			this.Name = xmlNode.GetAttributeStringValue("Name");
			this.Notes = xmlNode.GetAttributeStringValue("Notes");
			this.Sid = xmlNode.GetAttributeStringValue("Sid");
			this.UserID = xmlNode.GetAttributeIntValue("UserID");
		}

		/// <summary>
		/// Gets the XML node.
		/// </summary>
		/// <param name="xmlDoc">The XML doc.</param>
		/// <returns></returns>
		public XmlElement GetXmlNode(XmlDocument xmlDoc)
		{
			// ImageUrl is derived and written out, but the XML constructor never reads it back.
			XmlElement elem = xmlDoc.CreateElement("User");
			// NOTE: CAUTION: The DataGridUser ASPX page is dependent on the Order and Names of the Attributes.
			elem.AppendAttribute("Email", this.Email);
			// Renaming or reordering these attributes affects the page that reads them by position
			// and name.
			elem.AppendAttribute("ImageUrl", this.ImageUrl);
			elem.AppendAttribute("IsDomainGroup", this.IsDomainGroup);
			elem.AppendAttribute("IsSiteAdmin", this.IsSiteAdmin);
			elem.AppendAttribute("IsSiteAuditor", this.IsSiteAuditor);
			elem.AppendAttribute("LoginName", this.LoginName);
			elem.AppendAttribute("Name", this.Name);
			elem.AppendAttribute("Notes", this.Notes);
			elem.AppendAttribute("Sid", this.Sid);
			// UserID is written as an integer and read back by GetAttributeIntValue.
			elem.AppendAttribute("UserID", this.UserID);
			return elem;
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
