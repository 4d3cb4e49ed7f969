namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Extensions;

	/// <summary>
	/// For UserExecutePrefix
	/// </summary>
	[Serializable]
	public class UserExecutePrefix
	{
		/// <summary>
		/// Gets or sets a value indicating whether this instance is fully executable.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance full execute; otherwise, <c>false</c>.
		/// </value>
		public bool FullExecute
		{
			get { return this.propFullExecute; }
			set { this.propFullExecute = value; }
		}
		private bool propFullExecute;
		/// <summary>
		/// Gets or sets the Name of this prefix.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return this.propName; }
			set { this.propName = value; }
		}
		private string propName = "";
		/// <summary>
		/// Gets or sets the Title.
		/// </summary>
		/// <value>The title.</value>
		public string Title
		{
			get { return this.propTitle; }
			set { this.propTitle = value; }
		}
		private string propTitle = "";
		/// <summary>
		/// Gets or sets the Web Application GUID.
		/// </summary>
		/// <value>The web app GUID.</value>
		public Guid WebAppGuid
		{
			get { return this.propWebAppGuid; }
			set { this.propWebAppGuid = value; }
		}
		private Guid propWebAppGuid = Guid.Empty;
		/// <summary>
		/// Gets or sets the execute sites.
		/// </summary>
		/// <value>The execute sites.</value>
		public Dictionary<Guid, UserExecuteSite> ExecuteSites
		{
			get { return this.propExecuteSites; }
			set { this.propExecuteSites = value; }
		}
		private Dictionary<Guid, UserExecuteSite> propExecuteSites = new Dictionary<Guid, UserExecuteSite>();
		/// <summary>
		/// Initializes a new instance of the <see cref="UserExecutePrefix"/> class.
		/// </summary>
		/// <param name="xmlNode">The XML node.</param>
		public UserExecutePrefix(XmlElement xmlNode)
		{
			this.Name = xmlNode.GetAttributeStringValue("Name");
			this.Title = xmlNode.GetAttributeStringValue("Title");
			// WebAppGuid is read directly: a missing attribute throws here, and a malformed value
			// makes the Guid constructor throw.
			this.WebAppGuid = new Guid(xmlNode.Attributes["WebAppGuid"].Value);
			this.FullExecute = xmlNode.GetAttributeBoolValue("FullExecute");

			this.ExecuteSites = new Dictionary<Guid, UserExecuteSite>();
			// Site nodes are read only when FullExecute is false; with full execute the dictionary
			// stays empty.
			if (!this.FullExecute)
			{
				XmlNodeList siteNodes = xmlNode.SelectNodes("Site");
				foreach (XmlElement siteNode in siteNodes)
				{
					UserExecuteSite site = new UserExecuteSite(siteNode);
					// Add throws on a duplicate SiteGuid among the Site nodes.
					this.ExecuteSites.Add(site.SiteGuid, site);
				}
			}
		}

		/// <summary>
		/// Gets the execute site.
		/// </summary>
		/// <param name="siteGuid">The site GUID.</param>
		/// <returns></returns>
		public UserExecuteSite GetExecuteSite(Guid siteGuid)
		{
			// Returns null both for an unknown site and for every site under FullExecute, so
			// callers check FullExecute first.
			if (this.ExecuteSites.ContainsKey(siteGuid))
				return this.ExecuteSites[siteGuid];
			return null;
		}
	}
}
