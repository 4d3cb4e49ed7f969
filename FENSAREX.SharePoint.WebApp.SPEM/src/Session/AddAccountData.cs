/*
 * Builds and runs a batched job that grants a set of accounts access to chosen SharePoint webs,
 * through either a web group or a permission level. SetDataTable turns Accounts and Webs into
 * CurrentDataTable rows. With UseSamePermissions it makes one row per web carrying all accounts
 * joined by semicolons; otherwise it makes one row per web and account. Process walks those rows
 * from CurrentProcessCount, applies each one and writes Status and Message back. It stops after
 * ThresholdProcessCount rows, so it can be called repeatedly until every row is done.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Xml;
	
	using FENSAREX.SharePoint.Core.SPEM;
	using FENSAREX.SharePoint.Core.SPEM.Data;
	using FENSAREX.SharePoint.Core.SPEM.Extensions;
	
	
	[Serializable]
	public class AddAccountData : BaseSessionData
	{
		/// <summary>
		/// Both GetAccountsString and SetDataTable enumerate this list with a string loop variable,
		/// so any element that is not a string throws InvalidCastException.
		/// </summary>
		public ArrayList Accounts { get; set; }
		public List<NodeData> Webs { get; set; }
		
		protected internal string AccountsHtmlString { get; set; }
		protected internal string AccountsProcessingString { get; set; }
		
		public bool AddToSharePointGroups { get; set; }
		public bool AddDirectPermissions { get; set; }
		public bool UseSamePermissions { get; set; }
		public bool UseDifferentPermissions { get; set; }
	
		
		protected internal AddAccountData() 
		{
			Webs = new List<NodeData>(0);
		}
		
		/// <summary>
		/// Appends ";account" for each entry and then trims the leading separator. For example, "a"
		/// and "b" give ";a", then ";a;b", then "a;b". An empty list returns an empty string.
		/// Process splits this value back apart on ';'.
		/// </summary>
		private string GetAccountsString()
		{
			string strAccounts = "";
			
			// build the join string
			foreach(string strAccount in Accounts) {
				strAccounts = string.Format("{0};{1}", strAccounts, strAccount);
			}
			
			if (strAccounts.StartsWith(";")) {
				strAccounts = strAccounts.Substring(1);
			}
			
			return strAccounts;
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
			dt.Columns.Add("Account", typeof(string));
			dt.Columns.Add("GroupName", typeof(string));
			dt.Columns.Add("PermissionName", typeof(string));
			dt.Columns.Add("Status", typeof(string));
			dt.Columns.Add("Message", typeof(string));
			
			return dt;
		}
				
		/// <summary>
		/// Replaces any existing CurrentDataTable, so rows and statuses from an earlier run are
		/// lost. Webs for which GetCacheWeb returns null get no row.
		/// </summary>
		protected internal void SetDataTable(ApplicationManager oAppManager)
		{
			// build datatable and add rows with account and site info along with permissions or groups to add to
			CurrentDataTable = CreateDataTable();

			string strAccounts = GetAccountsString();
			
			if (UseSamePermissions) {
				// add webs
				foreach (NodeData oNodeData in Webs) {
					Microsoft.SharePoint.SPWeb oWeb = oAppManager.GetCacheWeb(oNodeData.SiteGuid, oNodeData.WebGuid);
					
					if (oWeb != null) {
						DataRow dr = CurrentDataTable.NewRow();
						
						dr["SiteGuid"] = oNodeData.SiteGuid;
						dr["WebGuid"]  = oNodeData.WebGuid;
						dr["SecurityGuid"] = oNodeData.SecurityGuid;
						dr["WebIconUrl"] = oAppManager.GetIconUniqueUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
						dr["WebTitle"] = oWeb.Title;
						dr["WebUrl"] = oWeb.Url;
						dr["Account"] = strAccounts;
						dr["GroupName"] = "";
						dr["PermissionName"] = "";
						dr["Status"] = "";
						dr["Message"] = "";
						
						// In group mode the target is the web's first group, or an empty name when
						// the web has none. Otherwise the name of the first role definition
						// becomes the permission level.
						if (AddToSharePointGroups) {
							if (oWeb.Groups.Count > 0) {
								Microsoft.SharePoint.SPGroup oGroup = oWeb.Groups[0];
								dr["GroupName"] = oGroup.Name;
							}
						}
						else {
							Microsoft.SharePoint.SPRoleDefinition oRoleDef = oWeb.RoleDefinitions[0];
							dr["PermissionName"] = oRoleDef.Name;
						}
												
						CurrentDataTable.Rows.Add(dr);
					}
				}
			}
			else {
				// This branch makes one row per web and account, so 2 webs and 3 accounts produce
				// 6 rows, against 2 rows in the branch above.
				foreach (NodeData oNodeData in Webs) {
					Microsoft.SharePoint.SPWeb oWeb = oAppManager.GetCacheWeb(oNodeData.SiteGuid, oNodeData.WebGuid);
					
					if (oWeb != null) {
						foreach (string strAccount in Accounts) {
							DataRow dr = CurrentDataTable.NewRow();
							
							dr["SiteGuid"] = oNodeData.SiteGuid;
							dr["WebGuid"]  = oNodeData.WebGuid;
							dr["SecurityGuid"] = oNodeData.SecurityGuid;
							dr["WebIconUrl"] = oAppManager.GetIconUniqueUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
							dr["WebTitle"] = oWeb.Title;
							dr["WebUrl"] = oWeb.Url;
							dr["Account"] = strAccount;							
							dr["GroupName"] = "";
							dr["PermissionName"] = "";
							dr["Status"] = "";
							dr["Message"] = "";
							
							if (AddToSharePointGroups) {
								if (oWeb.Groups.Count > 0) {
									Microsoft.SharePoint.SPGroup oGroup = oWeb.Groups[0];
									dr["GroupName"] = oGroup.Name;
								}
							}
							else {
								Microsoft.SharePoint.SPRoleDefinition oRoleDef = oWeb.RoleDefinitions[0];
								dr["PermissionName"] = oRoleDef.Name;
							}
								
							CurrentDataTable.Rows.Add(dr);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Handles at most ThresholdProcessCount rows per call and resumes from
		/// CurrentProcessCount. For example, with a threshold of 10 and 25 rows, three calls cover
		/// rows 0 to 9, 10 to 19 and 20 to 24, and only the third call marks the job complete.
		/// </summary>
		protected internal void Process(ApplicationManager appManager, XmlElement xmlRootNode)
		{
			try {
				int intCount = 0;
				
				while (CurrentProcessCount < TotalProcessCount) {
					// get the datarow
					DataRow dr = CurrentDataTable.Rows[CurrentProcessCount];
					
					Guid oSiteGuid = dr.GetGuidValue("SiteGuid");
					Guid oWebGuid = dr.GetGuidValue("WebGuid");					
					string strAccounts = dr.GetStringValue("Account");
					string strGroupName = dr.GetStringValue("GroupName");
					string strPermissionName = dr.GetStringValue("PermissionName");
					
					// A row whose PermissionName is the "<< Skip >>" marker is marked skipped
					// without the web being looked up.
					if (strPermissionName.Equals("<< Skip >>")) {
						dr["Status"] = "Skipped";
						dr["Message"] = "";
					}
					else {
						string strStatus = Common.GridCompleted;
						string strMessage = "Permissions granted successfully.";
						
						Microsoft.SharePoint.SPWeb oWeb = appManager.GetCacheWeb(oSiteGuid, oWebGuid);					
						
						// Only webs with their own role assignments are changed; a web that
						// inherits from its parent is reported as skipped.
						if (oWeb.HasUniqueRoleAssignments) {
							if (UseSamePermissions) {
								// Rows built in same-permissions mode carry every account in one
								// semicolon-joined string, so it is split and each account gets
								// the row's single group or permission.
								string[] arrAccounts = strAccounts.Split(';');
								
								if (AddToSharePointGroups) {									
									// loop thru accounts								
									foreach (string strAccount in arrAccounts) {
										oWeb.AddUserToSPGroup(strAccount, strGroupName, xmlRootNode);
									}
								}
								else {
									// loop thru accounts
									foreach (string strAccount in arrAccounts) {
										oWeb.AddUserToSPPermission(strAccount, strPermissionName, xmlRootNode);
									}
								}
							}
							else {
								// single account and the single permission or group pre-determined
								if (AddToSharePointGroups) {
									oWeb.AddUserToSPGroup(strAccounts, strGroupName, xmlRootNode);
								}
								else {
									oWeb.AddUserToSPPermission(strAccounts, strPermissionName, xmlRootNode);
								}
							}
							
							dr["Status"] = strStatus;
							dr["Message"] = strMessage;
						}
						else {
							dr["Status"] = "Skipped";
							dr["Message"] = "Site inherits permissions.";
						}
					}
					
					// Both counters advance for skipped rows too, so skips count toward the
					// threshold.
					CurrentProcessCount++;
					intCount++;
				
					if (intCount >= ThresholdProcessCount) {
						break;
					}
				}
				
				// process is complete
				if (CurrentProcessCount >= TotalProcessCount) {
					// Completion flags are set only after the last row has been handled; a call
					// that stops at the threshold leaves them as they were.
					WizardStep = 5;
					Completed = true;
					Running = false;
				}
			}
			catch {
				throw;
			}
		}
	}
}
