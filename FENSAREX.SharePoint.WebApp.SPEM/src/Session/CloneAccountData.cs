/*
 * Copies one account's SharePoint access onto another account across selected webs, and gathers
 * reports about the source account. SetDataTable turns SelectedRemoveSites into CurrentDataTable
 * rows. Process then works through them in batches of ThresholdProcessCount, cloning permission
 * levels, group memberships and site-admin status from SourceAccountName to TargetAccountName on
 * each web. While it runs, it collects the ids of the web applications it touched and, through
 * CheckObjectAccess, the groups by which the source still reaches each web; these feed the
 * policies table and GetSecurityAccessGroupsDataTable. ProcessSecurityAccountSitesData is a
 * separate step that loads the source account's site lists and access counts from the database.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Xml;
	
	using FENSAREX.SharePoint.Core.SPEM;
	using FENSAREX.SharePoint.Core.SPEM.Data;
	using FENSAREX.SharePoint.Core.SPEM.Extensions;
	using FENSAREX.SharePoint.Core.SPEM.Security;
	
	
	[Serializable]
	public class CloneAccountData : BaseSessionData
	{
		protected internal string CloneHtmlString { get; set; }
		protected internal string CloneTargetAccountHtml { get; set; }
		protected internal string CloneProcessingString { get; set; }
		
		/// <summary>
		/// Filled only when Process finishes the last row, from the ids collected in
		/// WebApplications; it is left unchanged if building it throws.
		/// </summary>
		public DataTable CurrentWebAppPolociesDataTable { get; set; }
		
		protected internal DataTable DataTableAdminSites { get; set; }
		protected internal DataTable DataTableChildSites { get; set; }
		protected internal DataTable DataTableRootSites { get; set; }
		protected internal DataTable DataTableSecurityAccountSites { get; set; }
		
		protected internal NodeDataCollection FarmHierarchySites { get; set; }

		protected internal bool ProvideADGroupReport { get; set; }
		protected internal bool ProvideWebAppPoliciesReport { get; set; }
		
		protected internal DataSet ResultsDataSet { get; set; }
		
		/// <summary>
		/// Keyed by group name. Each entry accumulates the title and URL of every web where
		/// CheckObjectAccess found that group had access, across all Process calls on this
		/// instance.
		/// </summary>
		public Dictionary<string, SecurityGroupAccessData> SecurityAccessGroups { get; set; }
		
		public List<NodeData> SelectedRemoveSites { get; set; }
		
		protected internal string SourceAccountName { get; set; }
		protected internal string TargetAccountName { get; set; }
		
		protected internal int UserSiteCountAdminAccess { get; set; }
		protected internal int UserSiteCountGeneralAccess { get; set; }
		protected internal int UserSiteCountLimitedAccess { get; set; }
		protected internal int UserSiteCountTotal { get; set; }
		protected internal bool UserHasAccess { get; set; }
		
		/// <summary>
		/// Holds the distinct ids of the web applications of every web that Process opened, in
		/// first-seen order.
		/// </summary>
		public List<Guid> WebApplications { get; set; }

		
		public CloneAccountData()
		{
			SecurityAccessGroups = new Dictionary<string, SecurityGroupAccessData>(0);
			SelectedRemoveSites = new List<NodeData>(0);
			WebApplications = new List<Guid>(0);
		}
		
		/// <summary>
		/// Returns true when any group from the member's GetGroups has access to the web, and
		/// records each such group in SecurityAccessGroups with the web's title and URL. Members
		/// that are neither SecurityUser nor SecurityGroup always yield false. Errors while
		/// recording are swallowed, so the return value still reflects the access found.
		/// </summary>
		private bool CheckObjectAccess(SecurityMember oSecurityMember, Microsoft.SharePoint.SPWeb oWeb)
		{
			bool bolHasAccess = false;
			
			if (oSecurityMember is SecurityUser) {				
				// get the user
				SecurityUser oSecurityUser = (SecurityUser)oSecurityMember;
				
				// get it's groups
				string[] arrGroups = oSecurityUser.GetGroups();
				
				// loop thru the groups
				foreach (string strGroup in arrGroups) {
					bool bool_SecurityGroupHaveSiteAccess = oWeb.DoesSecurityGroupHaveSiteAccess(strGroup);
					
					// object has access
					if (bool_SecurityGroupHaveSiteAccess) {
						bolHasAccess = true;
						
						// add the group to the dictionary for reporting
						if (SecurityAccessGroups.ContainsKey(strGroup)) {
							// update the hash			
							try {
								// A group already seen gets this web appended to its lists, so a
								// group with access to three webs ends with three titles and three
								// URLs.
								SecurityGroupAccessData oSecurityGroupAccessData = SecurityAccessGroups[strGroup];
								oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
								oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
							}
							catch {}
						}
						else {
							// create a hash object
							try {
								SecurityGroupAccessData oSecurityGroupAccessData = new SecurityGroupAccessData();
								oSecurityGroupAccessData.GroupName = strGroup;
								oSecurityGroupAccessData.DisplayName = strGroup;
								oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
								oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
								SecurityAccessGroups.Add(oSecurityGroupAccessData.GroupName, oSecurityGroupAccessData);
							}
							catch {}
						}
					}
				}
			}
			else if (oSecurityMember is SecurityGroup) {
				// Applies the same lookup and recording as the user branch to the groups returned
				// for a group member.
				SecurityGroup oSecurityGroup = (SecurityGroup)oSecurityMember;
				string[] arrGroups = oSecurityGroup.GetGroups();
				
				foreach (string strGroup in arrGroups) {
					bool bool_SecurityGroupHaveSiteAccess = oWeb.DoesSecurityGroupHaveSiteAccess(strGroup);
					
					if (bool_SecurityGroupHaveSiteAccess) {
						bolHasAccess = true;
						
						// add the group to the dictionary
						if (SecurityAccessGroups.ContainsKey(strGroup)) {
							// update the hash			
							try {
								SecurityGroupAccessData oSecurityGroupAccessData = SecurityAccessGroups[strGroup];
								oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
								oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
							}
							catch {}
						}
						else {
							// create a hash object
							try {
								SecurityGroupAccessData oSecurityGroupAccessData = new SecurityGroupAccessData();
								oSecurityGroupAccessData.GroupName = strGroup;
								oSecurityGroupAccessData.DisplayName = strGroup;
								oSecurityGroupAccessData.SiteTitles.Add(oWeb.Title);
								oSecurityGroupAccessData.SiteUrls.Add(oWeb.Url);
								SecurityAccessGroups.Add(oSecurityGroupAccessData.GroupName, oSecurityGroupAccessData);
							}
							catch {}
						}
					}
				}
			}
			
			return bolHasAccess;
		}
		
		private DataTable CreateDataTable()
		{
			DataTable dt = new DataTable("AddAccounts");
			dt.Columns.Add("SiteGuid", typeof(Guid));
			dt.Columns.Add("WebGuid", typeof(Guid));
			dt.Columns.Add("SecurityGuid", typeof(Guid));
			dt.Columns.Add("WebIconUrl", typeof(string));
			dt.Columns.Add("WebTitle", typeof(string));
			dt.Columns.Add("WebUrl", typeof(string));
			dt.Columns.Add("SourceAccount", typeof(string));
			dt.Columns.Add("TargetAccount", typeof(string));
			// SetDataTable sets these three permission flags to true for every row; ObjectAccess
			// stays empty until Process fills it.
			dt.Columns.Add("SitePermissions", typeof(bool));
			dt.Columns.Add("ListPermissions", typeof(bool));
			dt.Columns.Add("ItemPermissions", typeof(bool));
			dt.Columns.Add("ObjectAccess", typeof(bool));
			dt.Columns.Add("Status", typeof(string));
			dt.Columns.Add("Message", typeof(string));
			
			return dt;
		}
		
				
		/// <summary>
		/// Rebuilds CurrentDataTable with one row for each entry in SelectedRemoveSites whose web
		/// GetCacheWeb can find.
		/// </summary>
		protected internal void SetDataTable(SecurityMember oSecurityMember, ApplicationManager oAppManager)
		{
			// build datatable and add rows with account and site info along with permissions or groups to add to
			CurrentDataTable = CreateDataTable();
				
			// add webs
			foreach (NodeData oNodeData in SelectedRemoveSites) {
				Microsoft.SharePoint.SPWeb oWeb = oAppManager.GetCacheWeb(oNodeData.SiteGuid, oNodeData.WebGuid);
			
				if (oWeb != null) {
					DataRow dr = CurrentDataTable.NewRow();
								
					dr["SiteGuid"] = oNodeData.SiteGuid;
					dr["WebGuid"]  = oNodeData.WebGuid;
					dr["SecurityGuid"] = oNodeData.SecurityGuid;
					dr["WebTitle"] = oWeb.Title;
					dr["WebUrl"] = oWeb.Url;
					dr["SourceAccount"] = SourceAccountName;
					dr["TargetAccount"] = TargetAccountName;
					dr["SitePermissions"] = true;
					dr["ListPermissions"] = true;
					dr["ItemPermissions"] = true;
					dr["Status"] = "";
					dr["Message"] = "";
					
					if (oWeb.HasUniqueRoleAssignments) {
						dr["WebIconUrl"] = oAppManager.GetIconUniqueUrl(oWeb);
					}
					else {
						dr["WebIconUrl"] = oAppManager.GetIconInheritedUrl(oWeb);
					}
					
					CurrentDataTable.Rows.Add(dr);
				}
			}
		}

		/// <summary>
		/// Resolves the source account once per call, then handles up to ThresholdProcessCount rows
		/// starting from CurrentProcessCount. Each web is opened fresh through SPSite and OpenWeb,
		/// and the using blocks dispose both when the row is done.
		/// </summary>
		protected internal void Process(global::FENSAREX.SharePoint.Core.SPEM.Security.SecurityManager securityManager, ApplicationManager appManager, XmlElement xmlRootNode)
		{
			try {
				int intCount = 0;
				
				// get the user
				SecurityMember oSecurityMember = securityManager.GetMember(SourceAccountName, true);
				
				// account in each site gets the same treatment
				while (CurrentProcessCount < TotalProcessCount) {
					// get the datarow
					DataRow dr = CurrentDataTable.Rows[CurrentProcessCount];

					Guid oSiteGuid = dr.GetGuidValue("SiteGuid");
					Guid oWebGuid = dr.GetGuidValue("WebGuid");					
					// The account names come from the instance properties, not from the row, so
					// every row clones the same pair of accounts.
					string strSourceAccountName = SourceAccountName;
					string strTargetAccountName = TargetAccountName;
					bool bolClonePermissions = dr.GetBoolValue("SitePermissions", false);
					bool bolCloneListPermissions = dr.GetBoolValue("ListPermissions", false);
					bool bolCloneItemPermissions = dr.GetBoolValue("ItemPermissions", false);
				
					string strStatus = Common.GridCompleted;
					string strMessage = "User or Group copied to site successfully.";
					
					using (Microsoft.SharePoint.SPSite oSPSite = new Microsoft.SharePoint.SPSite(oSiteGuid))
					{
						using (Microsoft.SharePoint.SPWeb oSPWeb = oSPSite.OpenWeb(oWebGuid)) {
							// used to build web app policy report
							try {
								// Web application ids are gathered for the policies report; a
								// failure here is swallowed so it never stops the row.
								Microsoft.SharePoint.Administration.SPWebApplication oSPWebApplication = oSPWeb.Site.WebApplication;
								
								if (!WebApplications.Contains(oSPWebApplication.Id)) {
									WebApplications.Add(oSPWebApplication.Id);
								}
							}
							catch {}
							
							// The source user is read before cloning so that its site-admin status
							// can decide whether the target is also made a site administrator.
							Microsoft.SharePoint.SPUser oSPUserOld = oSPWeb.GetWebUser(strSourceAccountName);
							
							oSPWeb.CloneSiteSPPermissions(strSourceAccountName, strTargetAccountName, xmlRootNode);
							oSPWeb.CloneSiteSPGroups(strSourceAccountName, strTargetAccountName, xmlRootNode);						
						
							if (oSPUserOld != null && oSPUserOld.IsSiteAdmin) {
								oSPWeb.AddUserToSiteAdministrators(strTargetAccountName, xmlRootNode);							
							}
							
							// If the source still reaches the web through a group, the row is
							// marked as a warning instead of completed, and the matching groups
							// are available through GetSecurityAccessGroupsDataTable.
							bool bolObjectAccess = CheckObjectAccess(oSecurityMember, oSPWeb);
						
							if (bolObjectAccess) {
								// update the row in the data table
								dr["ObjectAccess"] = bolObjectAccess;
								dr["Status"] = Common.GridWarning;
								dr["Message"] = "Permissions were NOT completely copied. Check Active Directory Group Memberships (see below)";
							}
							else {
								// update the row in the data table
								dr["ObjectAccess"] = bolObjectAccess;
								dr["Status"] = strStatus;
								dr["Message"] = strMessage;
							}
						}
					}
						
					// If a row throws, these lines are not reached, so the next call starts again
					// at that same row.
					CurrentProcessCount++;
					intCount++;
				
					if (intCount >= ThresholdProcessCount) {
						break;
					}
				}
				
				// process is complete
				if (CurrentProcessCount >= TotalProcessCount) {
					// get placeholders for web app policies
					try {
						// Built once from all web applications collected across every batch; if
						// building it fails, the previous value is kept.
						CurrentWebAppPolociesDataTable = oSecurityMember.GetDataTableWebAppPolicies(WebApplications);
					}
					catch {}
					
					// set the sequence
					WizardStep = 5;
					Completed = true;
					Running = false;
				}
			}
			catch {
				throw;
			}
		}
		
		/// <summary>
		/// Loads the source account's site lists from the database into four tables and adds their
		/// counts to the totals; only RootSites and ChildSites are counted.
		/// </summary>
		protected internal void ProcessSecurityAccountSitesData(SecurityMember securityMember, UserFeature userFeature, ApplicationManager appManager)
		{
			ProcessOptions.CreateGuidLists(userFeature, appManager);
			
			// do work
			ResultsDataSet = appManager.DatabaseManager.GetFarmSecurityAccountSites(securityMember, ProcessOptions);
			
			DataTableRootSites			= ResultsDataSet.Tables["RootSites"];
			DataTableChildSites			= ResultsDataSet.Tables["ChildSites"];
			DataTableSecurityAccountSites = ResultsDataSet.Tables["UserSites"];
			DataTableAdminSites			= ResultsDataSet.Tables["AdminSites"];
			
			// Counts are added to the current values rather than assigned, so a second call adds
			// the tables' counts again. For example, 3 root rows and 5 child rows add 8 to
			// UserSiteCountTotal on each call.
			UserSiteCountTotal				+= DataTableRootSites.Rows.Count;
			UserSiteCountTotal				+= DataTableChildSites.Rows.Count;
			
			// DataTable.Select with a filter expression returns the matching rows, so Length is
			// the number of sites where the flag is true.
			UserSiteCountGeneralAccess		+= DataTableRootSites.Select("UserHasAccess = true").Length;
			UserSiteCountGeneralAccess		+= DataTableChildSites.Select("UserHasAccess = true").Length;
			
			UserSiteCountLimitedAccess		+= DataTableRootSites.Select("UserHasLimitedAccess = true").Length;
			UserSiteCountLimitedAccess		+= DataTableChildSites.Select("UserHasLimitedAccess = true").Length;
			
			UserSiteCountAdminAccess		+= DataTableRootSites.Select("UserIsSiteAdmin = true").Length;
			UserSiteCountAdminAccess		+= DataTableChildSites.Select("UserIsSiteAdmin = true").Length;
			
			// UserHasAccess is only ever set to true here; it is never cleared.
			if (UserSiteCountGeneralAccess > 0) {
				UserHasAccess = true;
			}
		}
		
		/// <summary>
		/// Flattens SecurityAccessGroups into one row per group, with the site titles and URLs each
		/// combined into a single string by the group object.
		/// </summary>
		protected internal DataTable GetSecurityAccessGroupsDataTable()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("GroupName", typeof(string));
			dt.Columns.Add("DisplayName", typeof(string));
			dt.Columns.Add("SiteTitles", typeof(string));
			dt.Columns.Add("SiteUrls", typeof(string));
			
			DataRow dr;
			
			foreach(SecurityGroupAccessData groupAccess in SecurityAccessGroups.Values) {
				dr = dt.NewRow();
				dr["GroupName"] = groupAccess.GroupName;
				dr["DisplayName"] = groupAccess.DisplayName;
				dr["SiteTitles"] = groupAccess.GetSiteTitles();
				dr["SiteUrls"] = groupAccess.GetSiteUrls();
				dt.Rows.Add(dr);
			}
			
			return dt;
		}
	}
}
