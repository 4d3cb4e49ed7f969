#region Using Directives
using System;
using System.Collections.Generic;

#endregion

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	/// <summary>
	/// Lists the sites a group can reach, with SiteTitles and SiteUrls held as parallel lists.
	/// </summary>
	[Serializable]
	public class SecurityGroupAccessData
	{
		/// <summary>
		/// Group account name
		/// </summary>
		public string GroupName { get; set; }

		/// <summary>
		/// Group friendly name
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// List of Site Titles
		/// </summary>
		public List<string> SiteTitles { get; set; }

		/// <summary>
		/// List of Site Urls
		/// </summary>
		public List<string> SiteUrls { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="SecurityGroupAccessData" /> class.
		/// </summary>
		public SecurityGroupAccessData()
		{
			SiteTitles = new List<string>(0);
			SiteUrls = new List<string>(0);
		}

		/// <summary>
		/// Gets the site titles.
		/// </summary>
		public string GetSiteTitles()
		{
			// Each title is added after a leading ';', and the one leading ';' is then removed.
			// For example, ["A","B"] gives "A;B", and an empty list gives "".
			string strSiteTitles = "";

			foreach (string strTitle in SiteTitles)
			{
				strSiteTitles = String.Format("{0};{1}", strSiteTitles, strTitle);
			}

			if (strSiteTitles.StartsWith(";"))
			{
				strSiteTitles = strSiteTitles.Substring(1);
			}

			return strSiteTitles;
		}

		/// <summary>
		/// Gets the site urls.
		/// </summary>
		public string GetSiteUrls()
		{
			// This joins the URLs the same way as GetSiteTitles. For example, ["u1","u2"] gives
			// "u1;u2".
			string strSiteUrls = "";

			foreach (string strUrl in SiteUrls)
			{
				strSiteUrls = String.Format("{0};{1}", strSiteUrls, strUrl);
			}

			if (strSiteUrls.StartsWith(";"))
			{
				strSiteUrls = strSiteUrls.Substring(1);
			}

			return strSiteUrls;
		}
	}
}
