/*
 * Builds an object-permissions audit report for a SharePoint farm, web application, site
 * collection or web and renders it to PDF. Process walks the selected scopes from the top down:
 * farm, then web applications, site collections, webs, and finally lists, folders and items. For
 * each object it reports, it fills a fresh nested ObjectPermissionSecurityAuditData, turns it into
 * a SecurityAudit XML fragment and appends that fragment to one shared string. Afterwards the
 * fragments are wrapped with scope information and a deduplicated list of domain security groups.
 * The result is transformed with an embedded stylesheet into PDF bytes, and timing figures are
 * kept in TraceLog. One stopwatch, shared with every nested audit object, enforces TimeoutLimited:
 * a check past the limit throws, and Process turns that exception into IsProcessTimeOut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Security;


namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
	
	/// <summary>
	/// Session-held settings and results for one report run. The caller sets the scope, depth and
	/// section flags before calling Process. Process then fills xmlContent, securityGroups,
	/// PDFByteArray, TraceLog and the inherited Completed flag and process timestamps. Fields
	/// marked NonSerialized are lost when the object is serialized with the session, so they only
	/// hold values during a Process call.
	/// </summary>
	[Serializable]
	public class ObjectPermissionsData : BaseSessionData
	{
		
		/// <summary>
		/// Web fetched most recently by ProcessWeb. Its scope branches read it, and
		/// ReleaseChildObjects disposes it when Process ends.
		/// </summary>
		[NonSerialized]
		private SPWeb SPWebObject;
		
		/// <summary>
		/// The audit object for the one object being reported right now. Each Audit method creates
		/// it, GetXmlDataSessionDataObject reads it, and the Audit method's finally disposes it and
		/// sets it to null. It is therefore null between objects.
		/// </summary>
		[NonSerialized]
		private ObjectPermissionSecurityAuditData SessionDataObject;
		
		/// <summary>
		/// Run-wide clock started by Process and handed to every audit object, so the timeout
		/// checks in both classes measure the same elapsed time. It is null until Process has run,
		/// so any method that checks it before then throws NullReferenceException; Process must
		/// come first.
		/// </summary>
		[NonSerialized]
		private Stopwatch stopwatchProcess;
		
		#region "PROPERTIES"
		
		#region [== PROPERTIES ==]
		
		/// <summary>
		/// Identifiers of the selected objects. Which ones are needed depends on the Select flags:
		/// WebAppGuid for a web application, WebAppGuid and SiteGuid for a site collection, and all
		/// three for a web.
		/// </summary>
		protected internal Guid SiteGuid { get; set; }
		
		protected internal Guid WebGuid { get; set; }
		
		protected internal Guid FarmGuid { get; set; }
		
		protected internal Guid WebAppGuid { get; set; }
		
		/// <summary>
		/// Scope selectors. Process tests each one separately, in the order farm, web application,
		/// site collection, web, so setting several runs each of them and concatenates their
		/// output. GetObjectScopeInfo names only the first one that is set.
		/// </summary>
		protected internal bool SelectFarm { get; set; }
		
		protected internal bool SelectWebApp { get; set; }
		
		protected internal bool SelectSiteCollection { get; set; }
		
		protected internal bool SelectWeb { get; set; }
		
		/// <summary>
		/// Depth selectors read by ProcessWebApp and ProcessWeb: the object only, the object plus
		/// children with unique permissions, or the object plus all children. ProcessWeb tests each
		/// in its own if, so setting two of them runs both branches and reports objects twice.
		/// </summary>
		protected internal bool IsObjectScope { get; set; }
		
		protected internal bool IsObjectAndUniqueChildrenScope { get; set; }
		
		protected internal bool IsObjectAndChildrenScope { get; set; }
		
		/// <summary>
		/// Child object types to include: items, lists (including libraries and folders) and
		/// sub-webs.
		/// </summary>
		protected internal bool ShowItems { get; set; }
		
		protected internal bool ShowLists { get; set; }
		
		protected internal bool ShowSites { get; set; }
		
		/// <summary>
		/// Report section switches. They are copied onto each audit object, sometimes combined with
		/// its inherited flag, and listed in the ReportSections attribute of ObjectInfo.
		/// </summary>
		protected internal bool ShowSecuritySettings { get; set; }
		
		protected internal bool ShowPermissionLevels { get; set; }
		
		protected internal bool ShowADGroupMembership { get; set; }
		
		protected internal bool ShowSPGroupMembership { get; set; }
		
		protected internal bool ShowSiteCollectionAdmins { get; set; }
		
		protected internal bool ShowWebAppPolicies { get; set; }
		
		protected internal bool IsProcessing { get; set; }
		
		protected internal bool ResetRun { get; set; }
		
		/// <summary>
		/// Time limit in milliseconds, compared with the shared stopwatch's ElapsedMilliseconds.
		/// The comparison is strict: with a limit of 60000, a check at 60000 ms passes and a check
		/// at 60001 ms throws. A limit of 0 throws at the first check after one millisecond has
		/// passed.
		/// </summary>
		protected internal uint TimeoutLimited { get; set; }
		
		protected internal bool IsManualTimeOut { get; set; }
		
		/// <summary>
		/// Set by Process when the run was stopped by the timeout exception. Process clears it at
		/// the start of each run.
		/// </summary>
		protected internal bool IsProcessTimeOut { get; set; }
		
		/// <summary>
		/// PDF written by GeneratePDFExport. A run that fails before PDF generation leaves the
		/// previous value in place.
		/// </summary>
		protected internal byte[] PDFByteArray { get; set; }
		
		/// <summary>
		/// Timing report. Process sets it only when the whole run completes.
		/// </summary>
		protected internal string TraceLog { get; set; }
		
		#endregion
		
		#endregion
		
		/// <summary>
		/// Number of objects already turned into XML in the current run. It selects the page-break
		/// argument passed to each audit object: 0 for the first object, 1 for the second, anything
		/// higher for the rest.
		/// </summary>
		private int processCount;
		/// <summary>
		/// Whether the first object of the run produced child content. It is only used when
		/// building the second object's XML.
		/// </summary>
		private bool firstHasChildNodes;
		
		/// <summary>
		/// Concatenated SecurityAudit fragments of all audited objects, in traversal order.
		/// GetXmlData later adds the scope info before them and the group list after them.
		/// </summary>
		private string xmlContent = string.Empty;
		/// <summary>
		/// Security groups returned by the latest audit object's GetXmlData; overwritten on each
		/// call.
		/// </summary>
		private List<AuditSecurityGroup> subScurityGroups = new List<AuditSecurityGroup>();
		/// <summary>
		/// Run-wide security groups, at most one per Login, collected for the final membership
		/// section.
		/// </summary>
		private List<AuditSecurityGroup> securityGroups = new List<AuditSecurityGroup>();
		
		#region [== DIM's Constructors ==]
		
		/// <summary>
		/// Empty; all state comes from the property setters and from Process.
		/// </summary>
		protected internal ObjectPermissionsData()
		{
			// Do nothing
		}
		
		#endregion
		
		#region [== Methods ==]
		
		/// <summary>
		/// Runs a whole report. It resets the run state, walks each selected scope and appends XML,
		/// renders the PDF and records timings. A timeout raised at any depth that is not caught on
		/// the way unwinds to here. Only an exception with the exact timeout message sets
		/// IsProcessTimeOut. Every other exception is dropped, which leaves Completed false and
		/// TraceLog unchanged. The finally resets the stopwatch and releases the held web and data
		/// table.
		/// </summary>
		public void Process(User user, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			try{
				
				// StartNew already starts the watch, so the following Start has no further effect.
				// This clock is the one shared with all nested audit objects.
				this.stopwatchProcess = Stopwatch.StartNew();
				this.stopwatchProcess.Start();
				
				this.IsProcessTimeOut = false;
				
				// processCount restarts at 0 so the first object of this run gets no leading page
				// break.
				this.processCount = 0;
				
				this.xmlContent = string.Empty;
				this.ProcessTimeStart = DateTime.Now;
				this.Completed = false;
				
				Stopwatch swDataLoad = Stopwatch.StartNew();
				swDataLoad.Start();
				
				#region [= Get Objects =]
				
				// Clearing the list keeps groups from a previous run on the same session object
				// out of this report.
				securityGroups.Clear();
				if (this.SelectFarm){
					this.ProcessFarm(appManager, securityManager);
				}
				if (this.SelectWebApp){
					this.ProcessWebApp(this.WebAppGuid, appManager, securityManager);
				}
				if (this.SelectSiteCollection){
					// false marks the site collection as selected directly, so AuditSite may
					// include web application policies for it.
					this.ProcessSiteCollection(this.WebAppGuid, this.SiteGuid, appManager, securityManager, false);
				}
				if (this.SelectWeb){
					// false makes AuditWeb show admins, SharePoint groups and policies for a web
					// that was selected directly.
					this.ProcessWeb(this.WebAppGuid, this.SiteGuid, this.WebGuid, appManager, securityManager, false);
				}
				
				// Stop watch data load - start watch pdf generation
				long dataLoadTime = swDataLoad.ElapsedMilliseconds;
				
				// Builds the final XML and the PDF. It returns per-step timing lines, which are
				// appended to the trace below.
				string pdfPerfStats = this.GeneratePDFExport(user, appManager);
				
				// Stop watch pdf generation
				long pdfGenTime = swDataLoad.ElapsedMilliseconds - dataLoadTime;
				
				// Example: if data loading ends at 1200 ms and the watch reads 1950 ms after PDF
				// generation, the trace shows 1200, 750 and 1950.
				string fullStats = "Object Permissions Report Performance Tracing\n";
				fullStats += "Data load (ms)      : " + dataLoadTime.ToString() + "\n";
				fullStats += "PDF generation (ms) : " + pdfGenTime.ToString() + "\n";
				fullStats += "Total (ms)          : " + (dataLoadTime + pdfGenTime).ToString() + "\n\n";
				fullStats += pdfPerfStats;
				#endregion
				
				this.ProcessTimeEnd = DateTime.Now;
				this.Completed = true;
				
				this.TraceLog = fullStats;
				
			}catch(Exception ex)
			{
				// Comparing the message text is the only thing that tells a timeout apart from any
				// other failure. The text must stay identical to the message thrown by the checks.
				if(ex.Message.Equals("Process is timeout.")){
					
					this.IsProcessTimeOut = true;
					
				}
			}finally
			{
				// Reset stops the clock and sets it to zero, so later checks on this instance see
				// 0 ms and do not time out.
				this.stopwatchProcess.Reset();
				
				// Runs after success, timeout or any other failure.
				this.ReleaseChildObjects();
			}
			
		}
		
		#region [= Data Load Methods =]
		
		/// <summary>
		/// Hands each web application returned by the farm extension to ProcessWebApp, passing
		/// appManager.ShowCentralAdminSite through. The farm itself gets no audit fragment of its
		/// own.
		/// </summary>
		protected void ProcessFarm(ApplicationManager appManager, SecurityManager securityManager)
		{
			
			// Same check as in most methods of both classes: once the limit is passed, throw the
			// exact message that Process looks for. Where this check sits before a try, the
			// exception reaches the caller.
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			List<SPWebApplication> webApps = SPFarm.Local.GetWebApplications( appManager.ShowCentralAdminSite );
			
			foreach(var webApp in webApps)
			{
				this.ProcessWebApp(webApp.Id, appManager, securityManager);
			}
			
		}
		
		/// <summary>
		/// First calls AuditWebApp for the web application. Then, only for the two children scopes,
		/// it walks each site collection through ProcessSiteCollection with processFromParent true.
		/// With the object-only scope, nothing below the web application is reported.
		/// </summary>
		protected void ProcessWebApp(Guid webAppGuid, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			// Get web application
			SPWebApplication oWebApp = appManager.GetWebApplication(webAppGuid);
			
			// Get selected web application sites
			var oSiteColls = oWebApp.Sites;
			
			// Runs before the sites so the web application's fragment comes first in xmlContent
			// and takes the first page-break position.
			this.AuditWebApp(webAppGuid, appManager);
			
			if(this.IsObjectAndChildrenScope || this.IsObjectAndUniqueChildrenScope)
			{
				// Iterate through sites
				foreach (SPSite oSite in oSiteColls)
				{
					// The using disposes each enumerated SPSite after its site collection has been
					// processed.
					using(oSite)
					{
						// true: the site collection is reached from its web application, whose
						// policies AuditWebApp has already emitted.
						this.ProcessSiteCollection(webAppGuid, oSite.ID, appManager, securityManager, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Audits one site collection and then its root web, through ProcessWeb with
		/// processFromParent true. AuditSite adds XML only when a site-level section is requested.
		/// The site comes from appManager's cache lookup and is disposed by the using. A null
		/// result skips the collection without any output.
		/// </summary>
		protected void ProcessSiteCollection(Guid webAppGuid, Guid siteGuid, ApplicationManager appManager, SecurityManager securityManager, bool processFromParent)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			using(SPSite oSite = appManager.GetCacheSite(siteGuid))
			{
				if(oSite != null){
					// processFromParent becomes AuditSite's inherited flag, which suppresses web
					// application policies when the site was reached from above.
					this.AuditSite(webAppGuid, siteGuid, appManager, securityManager, processFromParent);
					
					// Iterate through webs
					if(oSite.RootWeb != null){
						// Any exception from the root web, including a timeout, is swallowed here.
						// A timeout shows up again at the next check made afterwards by a caller,
						// a sibling or GeneratePDFExport.
						try{
							// true: the root web is reported as a child of its site collection, so
							// AuditWeb hides the admins, SharePoint groups and policies covered at
							// site or web application level.
							this.ProcessWeb(webAppGuid, siteGuid, oSite.RootWeb.ID, appManager, securityManager, true);
						}catch{
							// Do Nothing
						}
					}
					
				}
			}
		}
		
		/// <summary>
		/// Audits one web and, depending on the depth flags, its lists, folders, items and direct
		/// sub-webs. processFromParrent is true when the web was reached from its site collection
		/// and false when it was selected directly; it is passed on to AuditWeb as the inherited
		/// flag. The three scope checks are separate ifs, and each reads this.SPWebObject, the web
		/// fetched at the start.
		/// </summary>
		protected void ProcessWeb(Guid webAppGuid, Guid siteGuid, Guid WebGuid, ApplicationManager appManager, SecurityManager securityManager, bool processFromParrent)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			// Get web
			this.SPWebObject = appManager.GetCacheWeb(siteGuid, WebGuid);
				
			// Object-only scope: reports just this web, using the caller's WebGuid.
			if(this.IsObjectScope)
			{
				this.AuditWeb(webAppGuid, siteGuid, WebGuid, appManager, securityManager, processFromParrent);
			}
			
			// Unique-children scope: reports only the objects below this web that break
			// inheritance.
			if(this.IsObjectAndUniqueChildrenScope)
			{
				// Process Current web if unique
				if(processFromParrent == true)
				{
					if(this.SPWebObject.HasUniqueRoleDefinitions == true)
					{
						this.AuditWeb(webAppGuid, siteGuid, this.SPWebObject.ID, appManager, securityManager, processFromParrent);
					}
				}else{
					this.AuditWeb(webAppGuid, siteGuid, this.SPWebObject.ID, appManager, securityManager, processFromParrent);
				}
				
				if(this.ShowLists || this.ShowItems){
					
					// The list rows come from the database-backed extension. Each row's ListGuid
					// is resolved to an SPList on this web.
					var dtLists = this.SPWebObject.GetDataTableSiteLists(this.SPWebObject.Url, appManager.DatabaseManager);
					
					foreach(DataRow li in dtLists.Rows)
					{
						
						// new Guid throws on a malformed ListGuid value, and the exception leaves
						// ProcessWeb.
						SPList oList = this.SPWebObject.Lists[new Guid(li.GetStringValue("ListGuid"))];
						
						// Process Current list unique
						if(this.ShowLists)
						{
							// Only lists that break inheritance get their own fragment in this
							// scope.
							if(oList.HasUniqueRoleAssignments == true)
							{
								this.AuditList(this.SPWebObject.Site.WebApplication.Id, this.SPWebObject.Site.ID, this.SPWebObject.ID, oList.ID, appManager, securityManager);
							}
							
							// Iterate through Sub-Folders
							foreach (SPFolder oFolder in oList.RootFolder.SubFolders){
								if((oFolder.Item != null) && oFolder.Item.HasUniqueRoleAssignments == true && this.ShowLists == true){
									this.ProcessFolder(this.SPWebObject.Site.WebApplication.Id, this.SPWebObject.Site.ID, this.SPWebObject.ID, oList.ID, oFolder, appManager, securityManager);
								}
							}
						}
						
						// Process Items
						if(this.ShowItems)
						{
							SPListItemCollection oItems = null;
							// The CAML filter excludes ID 0 and the Folder content type, so only
							// non-folder items are returned.
							SPQuery oSpQuery = new SPQuery();
							
							oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
							
							
							oItems = oList.GetItems(oSpQuery);
							
							if(oItems != null && oItems.Count > 0)
							{
								foreach(SPListItem item in oItems)
								{
									// Items that inherit their permissions are skipped in this
									// scope.
									if(item.HasUniqueRoleAssignments == true)
									{
										this.AuditItem(this.SPWebObject.Site.WebApplication.Id, this.SPWebObject.Site.ID, this.SPWebObject.ID, item.ParentList.ID, item.ID, appManager, securityManager);
									}
								}
							}
						}
					}
				}
				
				// Iterate through sub-webs
				foreach (SPWeb oSubWeb in this.SPWebObject.Webs)
				{
					// Only the direct sub-webs of this web are visited; deeper webs are not
					// reached from this loop. The using covers the whole if statement below, so
					// each sub-web is disposed after its lists and items. A sub-web whose ID
					// equals the site collection ID is skipped.
					using(oSubWeb)
					if(oSubWeb.ID.Equals(siteGuid) == false){
						
						// Process Current subweb if unique
						if(oSubWeb.HasUniqueRoleAssignments == true && this.ShowSites == true)
						{
							// The current web is tested on role definitions, but sub-webs are
							// tested on role assignments, and they are reported only when
							// ShowSites is set.
							this.AuditWeb(webAppGuid, siteGuid, oSubWeb.ID, appManager, securityManager, true);
						}
						
						// Lists, folders and items of the sub-web follow the same uniqueness rules
						// as those of the current web, using the caller's web application and site
						// IDs.
						if(this.ShowItems || this.ShowLists){
							
							var dtSubLists = oSubWeb.GetDataTableSiteLists(oSubWeb.Url, appManager.DatabaseManager);
							
							foreach(DataRow li in dtSubLists.Rows)
							{
								
								SPList oList = oSubWeb.Lists[new Guid(li.GetStringValue("ListGuid"))];
								
								// Process Current list unique
								if(this.ShowLists)
								{
									if(oList.HasUniqueRoleAssignments == true)
									{
										this.AuditList(webAppGuid, siteGuid, oSubWeb.ID, oList.ID, appManager, securityManager);
									}
									
									// Iterate through Sub-Folders
									foreach (SPFolder oFolder in oList.RootFolder.SubFolders){
										if((oFolder.Item != null) && oFolder.Item.HasUniqueRoleAssignments == true && this.ShowLists == true){
											this.ProcessFolder(webAppGuid, siteGuid, oSubWeb.ID, oList.ID, oFolder, appManager, securityManager);
										}
									}
								}
								
								// Process Items
								if(this.ShowItems)
								{
									SPListItemCollection oItems = null;
									SPQuery oSpQuery = new SPQuery();
									
									oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
									
									
									
									oItems = oList.GetItems(oSpQuery);
									
									if(oItems != null && oItems.Count > 0)
									{
										foreach(SPListItem item in oItems)
										{
											if(item.HasUniqueRoleAssignments == true)
											{
												this.AuditItem(webAppGuid, siteGuid, oSubWeb.ID, item.ParentList.ID, item.ID, appManager, securityManager);
											}
										}
									}
								}
								
							}
							
						}
						
					}
				}
				
			}
			
			// All-children scope: the web itself is audited, and every list, folder and item is
			// reported whether or not it inherits permissions.
			if(this.IsObjectAndChildrenScope)
			{
				this.AuditWeb(webAppGuid, siteGuid, this.SPWebObject.ID, appManager, securityManager, processFromParrent);
				
				if(this.ShowLists || this.ShowItems){
						
					var dtLists = this.SPWebObject.GetDataTableSiteLists(this.SPWebObject.Url, appManager.DatabaseManager);
					
					foreach(DataRow li in dtLists.Rows)
					{
						
						SPList oList = this.SPWebObject.Lists[new Guid(li.GetStringValue("ListGuid"))];
						
						// Process Current list
						if(this.ShowLists)
						{
							// Every list gets a fragment in this scope, followed by each of its
							// top-level folders.
							this.AuditList(this.SPWebObject.Site.WebApplication.Id, this.SPWebObject.Site.ID, this.SPWebObject.ID, oList.ID, appManager, securityManager);
							
							// Iterate through Sub-Folders
							foreach (SPFolder oFolder in oList.RootFolder.SubFolders){
								// Every top-level folder goes to ProcessFolder, which skips
								// entries that have no Item.
								this.ProcessFolder(webAppGuid, siteGuid, this.SPWebObject.ID, oList.ID, oFolder, appManager, securityManager);
							}
						}
						
						// Process Items
						if(this.ShowItems)
						{
							SPListItemCollection oItems = null;
							SPQuery oSpQuery = new SPQuery();
							
							oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
							
							
							
							oItems = oList.GetItems(oSpQuery);
							
							if(oItems != null && oItems.Count > 0)
							{
								foreach(SPListItem item in oItems)
								{
									// Every returned item is audited; the IDs are taken from the
									// item's own parent chain.
									this.AuditItem(item.ParentList.ParentWeb.Site.WebApplication.Id, item.ParentList.ParentWeb.Site.ID, item.ParentList.ParentWeb.ID, item.ParentList.ID, item.ID, appManager, securityManager);
								}
							}
						}
						
					}
					
				}
					
				// Iterate through sub-webs
				foreach (SPWeb oSubWeb in this.SPWebObject.Webs)
				{
					
					// As above, the using disposes each sub-web after the if statement below has
					// run.
					using(oSubWeb)
					if(oSubWeb.IsRootWeb.Equals(siteGuid) == false){
						// Process Current subweb
						if(this.ShowSites == true)
						{
							// Sub-webs are audited with inherited true, so AuditWeb leaves out
							// admins, SharePoint groups and policies for them.
							this.AuditWeb(oSubWeb.Site.WebApplication.Id, oSubWeb.Site.ID, oSubWeb.ID, appManager, securityManager, true);
						}
						
						if(this.ShowLists || this.ShowItems){
							
							var dtSubLists = oSubWeb.GetDataTableSiteLists(this.SPWebObject.Url, appManager.DatabaseManager);
							
							foreach(DataRow li in dtSubLists.Rows)
							{
							
								SPList oList = oSubWeb.Lists[new Guid(li.GetStringValue("ListGuid"))];
								
								// Process list
								if(this.ShowLists)
								{
									this.AuditList(oSubWeb.Site.WebApplication.Id, oSubWeb.Site.ID, oSubWeb.ID, oList.ID, appManager, securityManager);
									
									// Iterate through folders
									foreach(SPFolder oFolder in oList.RootFolder.SubFolders)
									{
										this.ProcessFolder(oSubWeb.Site.WebApplication.Id, oSubWeb.Site.ID, oSubWeb.ID, oList.ID, oFolder, appManager, securityManager);
									}
								}
								
								// Process Items
								if(this.ShowItems)
								{
									SPListItemCollection oItems = null;
									SPQuery oSpQuery = new SPQuery();
									
									oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
									
									
									
									oItems = oList.GetItems(oSpQuery);
									
									if(oItems != null && oItems.Count > 0)
									{
										foreach(SPListItem item in oItems)
										{
											this.AuditItem(oSubWeb.Site.WebApplication.Id, oSubWeb.Site.ID, item.ParentList.ParentWeb.ID, item.ParentList.ID, item.ID, appManager, securityManager);
										}
									}
								}
								
							}
						}
					}
				}
				
			}
		}
		
		#endregion
		
		#region [= Basic Audit Methods =]
		
		/// <summary>
		/// Reports one folder through its list item. The audit object gets the folder's item ID and
		/// is processed by ProcessItemAudit, and the Folder audit type makes GetXmlData write
		/// folder settings. The timeout check before the try reaches Process. Any exception inside
		/// the try, including a timeout from the nested calls, is swallowed, and only this folder's
		/// fragment is lost.
		/// </summary>
		private void AuditFolder(Guid WebAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, int folderID, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			// Cleared before the try so the finally only disposes an object created by this call.
			this.SessionDataObject = null;
			
			try{
				#region [== GET DATA ==]
				
				this.SessionDataObject = new ObjectPermissionSecurityAuditData();
				this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
				this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
				this.SessionDataObject.AuditType = AuditTypes.Folder.ToString();
				
				// Only written into the XML as an attribute; it does not filter anything here.
				this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
				
				// Set Guids
				this.SessionDataObject.WebAppGuid = WebAppGuid;
				this.SessionDataObject.SiteGuid = siteGuid;
				this.SessionDataObject.WebGuid = webGuid;
				this.SessionDataObject.ListGuid = listGuid;
				// Folders are list items, so the folder is addressed by its item ID and filled
				// through the item audit path.
				this.SessionDataObject.ItemID = folderID;
				
				// Child-object listings in the XML are turned on for the object-only and
				// all-children scopes, and off for the unique-children scope.
				this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
				
				// Set choices
				this.SessionDataObject.ShowSecuritySettings = this.ShowSecuritySettings;
				// The permission tables are collected only when ShowSitePermissions is set. The
				// folder and item nodes read them whenever ShowSecuritySettings is set, so both
				// flags are given the same value.
				this.SessionDataObject.ShowSitePermissions = this.ShowSecuritySettings;
				this.SessionDataObject.ShowItems = this.ShowItems;
				this.SessionDataObject.ShowLists = this.ShowLists;
				this.SessionDataObject.ShowSites = this.ShowSites;
				
				// Collect audit data		
				this.SessionDataObject.ProcessItemAudit(securityManager, appManager);
				
				// Get Xml Structure
				this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
				
				#endregion
			}catch{
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
			
		}
		
		/// <summary>
		/// Reports a folder, then every non-folder item directly in it when ShowItems is set, then
		/// recurses into each subfolder. A folder whose Item is null is skipped together with
		/// everything below it. The recursion depth follows the folder nesting, and each level
		/// repeats the timeout check.
		/// </summary>
		private void ProcessFolder(Guid WebAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, SPFolder folder, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			if(folder.Item != null)
			{
				
				this.AuditFolder(WebAppGuid, siteGuid, webGuid, listGuid, folder.Item.ID, appManager, securityManager);
				
				if(this.ShowItems)
				{
					SPListItemCollection oItems = null;
					SPQuery oSpQuery = new SPQuery();
					
					oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
					
					
					// Setting Folder limits the query to this folder. The contents of subfolders
					// come from the recursion below.
					oSpQuery.Folder = folder;
					
					oItems = folder.Item.ParentList.GetItems(oSpQuery);
					
					if(oItems != null && oItems.Count > 0)
					{
						foreach(SPListItem item in oItems)
						{
							// Every item in the folder is audited, whether or not it has unique
							// permissions.
							this.AuditItem(item.ParentList.ParentWeb.Site.WebApplication.Id, item.ParentList.ParentWeb.Site.ID, item.ParentList.ParentWeb.ID, item.ParentList.ID, item.ID, appManager, securityManager);
						}
					}
				}
				
				// Iterate through sub-folders
				foreach(SPFolder itemFolder in folder.SubFolders)
				{
					// Recursion passes the same web application, site, web and list IDs, because
					// subfolders belong to the same list.
					this.ProcessFolder(WebAppGuid, siteGuid, webGuid, listGuid, itemFolder, appManager, securityManager);
				}
				
			}
			
		}
		
		/// <summary>
		/// Adds the web application's fragment. It carries only web application policies, and only
		/// when ShowWebAppPolicies is set; no security settings, groups, permission levels or
		/// admins are collected at this level.
		/// </summary>
		private void AuditWebApp(Guid WebAppGuid, ApplicationManager appManager)
		{	
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			this.SessionDataObject = null;
			
			try{
				
				#region [== GET DATA ==]
				
				this.SessionDataObject = new ObjectPermissionSecurityAuditData();
				this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
				this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
				this.SessionDataObject.AuditType = AuditTypes.WebApplication.ToString();
				
				// Set Guids
				this.SessionDataObject.WebAppGuid = WebAppGuid;
				
				this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
				
				// Set choices
				this.SessionDataObject.ShowWebApplicationPolicies = this.ShowWebAppPolicies;
				this.SessionDataObject.ShowItems = this.ShowItems;
				this.SessionDataObject.ShowLists = this.ShowLists;
				this.SessionDataObject.ShowSites = this.ShowSites;
				
				// Collect audit data		
				this.SessionDataObject.ProcessWebAppAudit(appManager);
				
				// Get Xml Structure
				this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
				
				#endregion
			}catch{
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
		}
		
		/// <summary>
		/// Adds a site collection fragment only when at least one of the domain group, permission
		/// level, admin, SharePoint group or policy sections is requested; otherwise the collection
		/// adds no XML of its own. The data is gathered from the root web, whose ID comes from the
		/// cached site.
		/// </summary>
		private void AuditSite(Guid webAppGuid, Guid siteGuid, ApplicationManager appManager, SecurityManager securityManager, bool inherited)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			this.SessionDataObject = null;
			
			try{
				
				// ShowPermissionLevels counts toward this check, even though the site fragment
				// turns permission levels off below.
				if( (this.ShowADGroupMembership == true) || (this.ShowPermissionLevels == true) || (this.ShowSiteCollectionAdmins == true) || (this.ShowSPGroupMembership == true) || (this.ShowWebAppPolicies == true) ){
					#region [== GET DATA ==]
					
					this.SessionDataObject = new ObjectPermissionSecurityAuditData();
					this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
					this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
					this.SessionDataObject.AuditType = AuditTypes.Site.ToString();
					
					// Set Guids
					this.SessionDataObject.WebAppGuid = webAppGuid;
					this.SessionDataObject.SiteGuid = siteGuid;
					this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
					
					// Points the site-level audit at the root web, so it reads that web's users,
					// groups and settings.
					this.SessionDataObject.WebGuid = appManager.GetCacheSite(siteGuid).RootWeb.ID;
					
					this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
					
					
					// Among the choices below, web application policies appear at site level only
					// for a site collection selected directly. When the site was reached from a
					// web application, AuditWebApp has already written them.
					this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
					
					
					// Set choices
					this.SessionDataObject.ShowWebApplicationPolicies = ( (inherited == false) && (this.ShowWebAppPolicies == true) );
					
					this.SessionDataObject.ShowSecuritySettings = this.ShowSecuritySettings;
					
					this.SessionDataObject.ShowSiteCollectionAdmins = this.ShowSiteCollectionAdmins;
					
					this.SessionDataObject.ShowSharePointGroups = this.ShowSPGroupMembership;
					
					this.SessionDataObject.ShowSecurityGroups = this.ShowADGroupMembership;
					// Permission levels are left to the web fragments.
					this.SessionDataObject.ShowPermissionLevels = false;
					this.SessionDataObject.ShowItems = this.ShowItems;
					this.SessionDataObject.ShowLists = this.ShowLists;
					this.SessionDataObject.ShowSites = this.ShowSites;
					
					// Collect audit data		
					this.SessionDataObject.ProcessSiteAudit(securityManager, appManager);
					
					// Get Xml Structure
					this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
					
					#endregion
				}
			}catch{
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
		}
		
		/// <summary>
		/// Adds one web's fragment. inherited is true when the web was reached from its site
		/// collection or its parent web. In that case web application policies, site collection
		/// admins and SharePoint group memberships are left out, since a higher fragment already
		/// carries them. Example: selecting a site collection with admins on lists the admins once,
		/// in AuditSite, while the root web's fragment omits them.
		/// </summary>
		private void AuditWeb(Guid WebAppGuid, Guid siteGuid, Guid webGuid, ApplicationManager appManager, SecurityManager securityManager, bool inherited)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			this.SessionDataObject = null;
			
			try{
				#region [== GET DATA ==]
				this.SessionDataObject = new ObjectPermissionSecurityAuditData();
				this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
				this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
				this.SessionDataObject.AuditType = AuditTypes.WebSite.ToString();
				
				// Set Guids
				this.SessionDataObject.SiteGuid = siteGuid;
				this.SessionDataObject.WebAppGuid = WebAppGuid;
				this.SessionDataObject.WebGuid = webGuid;
				
				this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
				
				this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
				
				
				// Set choices
				this.SessionDataObject.ShowWebApplicationPolicies = ( (inherited == false) && (this.ShowWebAppPolicies == true) );
				
				this.SessionDataObject.ShowSecuritySettings = this.ShowSecuritySettings;
				
				// Admins and SharePoint group membership follow the same inherited rule as the
				// policies above.
				this.SessionDataObject.ShowSiteCollectionAdmins = ( (inherited == false) && (this.ShowSiteCollectionAdmins == true) );
				
				this.SessionDataObject.ShowSharePointGroups = ( (inherited == false) && (this.ShowSPGroupMembership == true) );
				
				// Domain group membership is collected at every level. Groups are gathered per web
				// and deduplicated later by GetXmlDataSessionDataObject.
				this.SessionDataObject.ShowSecurityGroups = this.ShowADGroupMembership;
				this.SessionDataObject.ShowPermissionLevels = this.ShowPermissionLevels;
				// The permission tables follow ShowSecuritySettings, because the WebSite security
				// node reads them.
				this.SessionDataObject.ShowSitePermissions = this.ShowSecuritySettings;
				this.SessionDataObject.ShowItems = this.ShowItems;
				this.SessionDataObject.ShowLists = this.ShowLists;
				this.SessionDataObject.ShowSites = this.ShowSites;
				
				// Collect audit data		
				this.SessionDataObject.ProcessWebAudit(securityManager, appManager);
				
				// Get Xml Structure
				this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
				
				#endregion
			}catch{
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
		}
		
		/// <summary>
		/// Adds one list's fragment through ProcessListAudit. Whether the list has unique
		/// permissions decides whether the list's or the web's role assignments are collected.
		/// </summary>
		private void AuditList(Guid WebAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			this.SessionDataObject = null;
			
			try{
			
				#region [== GET DATA ==]
				
				this.SessionDataObject = new ObjectPermissionSecurityAuditData();
				this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
				this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
				this.SessionDataObject.AuditType = AuditTypes.List.ToString();
				
				// Set Guids
				this.SessionDataObject.WebAppGuid = WebAppGuid;
				this.SessionDataObject.SiteGuid = siteGuid;
				this.SessionDataObject.WebGuid = webGuid;
				this.SessionDataObject.ListGuid = listGuid;
				
				// Set choices
				this.SessionDataObject.ShowSecuritySettings = this.ShowSecuritySettings;
				this.SessionDataObject.ShowSitePermissions = this.ShowSecuritySettings;
				this.SessionDataObject.ShowItems = this.ShowItems;
				this.SessionDataObject.ShowLists = this.ShowLists;
				this.SessionDataObject.ShowSites = this.ShowSites;
				
				// Collect audit data		
				this.SessionDataObject.ProcessListAudit(securityManager, appManager);
				
				// Set after ProcessListAudit, which does not read these two values; they are read
				// only when the XML is built below.
				this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
				this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
				
				// Get Xml Structure
				this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
				
				#endregion
			}catch{
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
		}
		
		/// <summary>
		/// Adds one item's fragment through ProcessItemAudit, with the same structure and error
		/// handling as AuditFolder.
		/// </summary>
		private void AuditItem(Guid WebAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, int itemID, ApplicationManager appManager, SecurityManager securityManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			this.SessionDataObject = null;
			
			try{
				#region [== GET DATA ==]
				
				this.SessionDataObject = new ObjectPermissionSecurityAuditData();
				this.SessionDataObject.TimeOutLimited = this.TimeoutLimited;
				this.SessionDataObject.SetStopwatchProcess(this.stopwatchProcess);
				this.SessionDataObject.AuditType = AuditTypes.Item.ToString();
				
				this.SessionDataObject.IsUniquePermission = this.IsObjectAndUniqueChildrenScope;
				
				// Set Guids
				this.SessionDataObject.WebAppGuid = WebAppGuid;
				this.SessionDataObject.SiteGuid = siteGuid;
				this.SessionDataObject.WebGuid = webGuid;
				this.SessionDataObject.ListGuid = listGuid;
				this.SessionDataObject.ItemID = itemID;
				
				this.SessionDataObject.ShowChildObject = ( this.IsObjectAndChildrenScope || this.IsObjectScope );
				
				// Set choices
				this.SessionDataObject.ShowSecuritySettings = this.ShowSecuritySettings;
				this.SessionDataObject.ShowSitePermissions = this.ShowSecuritySettings;
				this.SessionDataObject.ShowItems = this.ShowItems;
				this.SessionDataObject.ShowLists = this.ShowLists;
				this.SessionDataObject.ShowSites = this.ShowSites;
				
				// Collect audit data		
				this.SessionDataObject.ProcessItemAudit(securityManager, appManager);
				
				// Get Xml Structure
				
				this.xmlContent += this.GetXmlDataSessionDataObject(appManager).InnerXml;
				
				#endregion
			}catch{
				// Do nothing
			}finally{
				if(this.SessionDataObject != null){
					this.SessionDataObject.Dispose();
					this.SessionDataObject = null;
				}
			}
		}
		
		#endregion
		
		#region [= PROCESSING METHODS =]
		
		/// <summary>
		/// Turns the current SessionDataObject into XML and merges its domain groups into the
		/// run-wide list. The page-break argument depends on the object's position in the run. The
		/// first object passes null, so it never starts a new page. The second passes whether the
		/// first had child content. Every later object passes true. Example: if the first fragment
		/// is a web with no child nodes, the second object gets false and the third gets true, each
		/// still subject to the audit object's own type check.
		/// </summary>
		public XmlDocument GetXmlDataSessionDataObject(ApplicationManager appManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			XmlDocument redXmlDoc = null;
			
			if(this.processCount.Equals(0))
			{
				redXmlDoc = this.SessionDataObject.GetXmlData(appManager, null, out subScurityGroups);
				
				// A farm, web application or site fragment that has policy, SharePoint group or
				// admin sections counts as having content without being inspected.
				if(
					(this.ShowWebAppPolicies || this.ShowSPGroupMembership || this.ShowSiteCollectionAdmins)
					&& (
						this.SessionDataObject.AuditType.Equals(AuditTypes.Farm.ToString())
						|| this.SessionDataObject.AuditType.Equals(AuditTypes.WebApplication.ToString())
						|| this.SessionDataObject.AuditType.Equals(AuditTypes.Site.ToString())))
				{
					this.firstHasChildNodes = true;
				}else{
					// FirstChild is the SecurityAudit root element, so this counts the section
					// nodes it received.
					this.firstHasChildNodes = ((redXmlDoc.FirstChild.ChildNodes.Count > 0) ? true : false);
				}
				
			}else if(this.processCount.Equals(1)){
				redXmlDoc = this.SessionDataObject.GetXmlData(appManager, this.firstHasChildNodes, out subScurityGroups);
			}else{
				redXmlDoc = this.SessionDataObject.GetXmlData(appManager, true, out subScurityGroups);
			}
			
			// Incremented only after a successful call. A call that throws leaves the position
			// unchanged.
			this.processCount++;
			
			// Adding unique security groups
			if(subScurityGroups.Count > 0){
				foreach(var group in subScurityGroups)
				{
					// Groups are matched on Login, and the first occurrence wins, so its
					// Permissions text is the one shown. Example: a domain group granted Read on
					// one web and Edit on a later web appears once, with Read.
					if(
						(this.securityGroups.Where(g => g.Login == group.Login)).FirstOrDefault() == null
					){
						
						this.securityGroups.Add(group);
					}
				}
			}
			
			return redXmlDoc;
		}
		
		/// <summary>
		/// Wraps the collected fragments in an ObjectPermissionAudit root: scope information first,
		/// then each audited object's fragment, then the deduplicated domain groups when group
		/// membership is requested. It assigns these additions back to xmlContent, so the stored
		/// content includes them afterwards.
		/// </summary>
		public XmlDocument GetXmlData(User user, ApplicationManager appManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement xmlElem = xmlDoc.CreateElement("ObjectPermissionAudit");
			// Records on the root whether domain group membership was requested.
			xmlElem.AppendAttribute("ShowAllSEGroups", this.ShowADGroupMembership);
			
			this.xmlContent = this.GetObjectScopeInfo(user, appManager) + this.xmlContent;
			
			if(this.ShowADGroupMembership){
				
				this.xmlContent += this.GetSecurityGroupsInfo(securityGroups);
				
			}
			
			// Setting InnerXml parses the concatenated string, so a malformed fragment fails here
			// rather than earlier.
			xmlElem.InnerXml = this.xmlContent;
			xmlDoc.AppendChild(xmlElem);
			return xmlDoc;
		}
		
		/// <summary>
		/// Builds an ObjectInfo element that describes the report: scope type and name, the chosen
		/// sections, the depth, the object types, the current time and the requesting user's login.
		/// The scope is taken from the first Select flag that is set. With none set, it falls back
		/// to the web identified by SiteGuid and WebGuid.
		/// </summary>
		private string GetObjectScopeInfo(User user, ApplicationManager appManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			XmlDocument doc = new XmlDocument();
			XmlElement xmlElem = doc.CreateElement("ObjectInfo");
			doc.AppendChild(xmlElem);
			
			string scopeType = string.Empty;
			string scopeName = string.Empty;
			
			if(this.SelectFarm)
			{
				scopeType = AuditTypes.Farm.ToString();
				scopeName = appManager.LocalFarm.Name;
			}else if(this.SelectWebApp){
				scopeType = AuditTypes.WebApplication.ToString();
				scopeName = appManager.GetWebApplication(this.WebAppGuid).Name;
			}else if(this.SelectSiteCollection){
				scopeType = "Site Collection";
				
				// Searches the web application's site collections for SiteGuid and names the scope
				// after its root web's title. If none matches, the name stays empty.
				foreach(SPSite s in appManager.GetWebApplication(this.WebAppGuid).Sites)
				{
					if(s.ID.Equals(this.SiteGuid)){
						scopeName = s.RootWeb.Title;
						break;
					}
				}
				
			}else{
				scopeType = "Site";
				scopeName = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid).Name;
			}
			
			xmlElem.AppendAttribute("ScopeType", scopeType);
			xmlElem.AppendAttribute("ScopeName", scopeName);
			
			// Each section adds its label followed by a separator, except the last one. Example:
			// security settings plus web application policies give 'Security Settings; Web
			// Application Policies', while security settings alone give 'Security Settings; '.
			string reportSections = string.Empty;
			
			if(this.ShowSecuritySettings){
				reportSections += "Security Settings; ";
			}
			
			if(this.ShowPermissionLevels){
				reportSections += "Permission Levels; ";
			}
			
			if(this.ShowADGroupMembership){
				reportSections += "Security Group Membership; ";
			}
			
			if(this.ShowSPGroupMembership){
				reportSections += "SharePoint Group Membership; ";
			}
			
			if(this.ShowSiteCollectionAdmins){
				reportSections += "Site Collection Administrators; ";
			}
			
			if(this.ShowWebAppPolicies){
				reportSections += "Web Application Policies";
			}
			
			xmlElem.AppendAttribute("ReportSections", reportSections);
			
			string includedInReport = string.Empty;
			
			// The depth text follows the same order of precedence as the flags. With no flag set,
			// the all-children text is used.
			if(this.IsObjectScope){
				includedInReport = "Show permission of scope object";
			}else if(this.IsObjectAndUniqueChildrenScope){
				includedInReport = "Show permission of scope object and unique permission of its children";
			}else{
				includedInReport = "Show permission of scope object and all its children";
			}
			
			xmlElem.AppendAttribute("PermissionDetail", includedInReport);
			
			// Example: sites plus items give 'Sites; Documents & Items'.
			string objectTypes = string.Empty;
			
			if(this.ShowSites){
				objectTypes += "Sites; ";
			}
			
			if(this.ShowLists){
				objectTypes += " Lists, Libraries, & Folders; ";
			}
			
			if(this.ShowItems){
				objectTypes += "Documents & Items";
			}
			
			xmlElem.AppendAttribute("ObjectType", objectTypes);
			// DateTime.Now is the server's local time at the moment the XML is built.
			xmlElem.AppendAttribute("ReportDate", DateTime.Now);
			xmlElem.AppendAttribute("ReportAuthor", user.Login);
			
			return doc.InnerXml;
		}
		
		/// <summary>
		/// Builds the SecurityGroupMemberships element from the deduplicated groups. Each group
		/// gets one SecurityGroupMembers child with its account, name, member count and
		/// permissions. Under it comes one SecurityGroupMember per row of its member table. When
		/// that table is empty, a message distinguishes a failed member lookup from a group without
		/// members.
		/// </summary>
		private string GetSecurityGroupsInfo(List<AuditSecurityGroup> groups)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			XmlDocument doc = new XmlDocument();
			XmlElement xmlElem = doc.CreateElement("SecurityGroupMemberships");
			
			// Flags a page break before this section when any other section is in the report.
			if(
			  (this.ShowPermissionLevels == true)
				|| (this.ShowSecuritySettings == true)
				|| (this.ShowSiteCollectionAdmins == true)
				|| (this.ShowSPGroupMembership == true)
				|| (this.ShowWebAppPolicies == true)
			)
			{
				xmlElem.AppendAttribute("BreakPageAttSecurityGroupMemberships", true);
			}else{
				xmlElem.AppendAttribute("BreakPageAttSecurityGroupMemberships", false);
			}
			
			doc.AppendChild(xmlElem);
			
			foreach(AuditSecurityGroup sg in groups)
			{
				XmlElement xmlSecurityGroupMembers = doc.CreateElement("SecurityGroupMembers");
				xmlElem.AppendChild(xmlSecurityGroupMembers);
				
				xmlSecurityGroupMembers.AppendAttribute("ImageUrl", "http://intranet.example/_layouts/spem/assets/images/adgroup.png");
				xmlSecurityGroupMembers.AppendAttribute("AccountName", sg.Login);
				xmlSecurityGroupMembers.AppendAttribute("DisplayName", sg.Name);
				xmlSecurityGroupMembers.AppendAttribute("MemberCount", sg.MembersCount);
				xmlSecurityGroupMembers.AppendAttribute("Permissions", sg.Permissions);
				
				// HasMembers comes from MembersCount, while the member rows come from
				// DataTableMembers; the two are read separately.
				xmlSecurityGroupMembers.AppendAttribute("HasMembers", ( (sg.MembersCount > 0) ? true : false));
				
				if(sg.DataTableMembers.Rows.Count > 0)
				{
					foreach(DataRow dr in sg.DataTableMembers.Rows)
					{
						XmlElement xmlSecurityGroupUsers = doc.CreateElement("SecurityGroupMember");
						xmlSecurityGroupMembers.AppendChild(xmlSecurityGroupUsers);
						
						xmlSecurityGroupUsers.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", dr.GetStringValue("ImageUrl")));
						xmlSecurityGroupUsers.AppendAttribute("Login", dr.GetStringValue("Login"));
						xmlSecurityGroupUsers.AppendAttribute("Name", dr.GetStringValue("Name"));
					}
				}else{
					if(sg.MemberLoadFailed == true){
						xmlSecurityGroupMembers.AppendAttribute("NoMemberMessage", "Failed to retrieve group members.");
					}else{
						xmlSecurityGroupMembers.AppendAttribute("NoMemberMessage", "Group does not have any members.");
					}
				}
			}
			
			return doc.InnerXml;
		}
		
		/// <summary>
		/// Serializes the report XML into a memory stream, rewinds it and has the FO document
		/// generator apply the embedded ObjectPermissionAudit stylesheet. The PDF is written into a
		/// second memory stream, whose bytes become PDFByteArray. Returns timing lines for the XML
		/// step, the PDF step and the total. Exceptions are not caught here and go to Process.
		/// </summary>
		private string GeneratePDFExport(User user, ApplicationManager applicationManager)
		{
			
			if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeoutLimited)
			{
				throw new Exception("Process is timeout.");
			}
			
			long oldTime = 0;
			long dataTime = 0;
			string output = "";
			
			// Performance tracking
			Stopwatch swPerf = Stopwatch.StartNew();
			swPerf.Start();
			
			// Set Ibex License Key
			Common.SetIbexRuntimeKey();
			
			// The stylesheet is read from the assembly's embedded resources by its full manifest
			// name, so renaming or moving the resource file changes this lookup.
			using(Stream strmXSLT = Assembly.GetExecutingAssembly().GetManifestResourceStream("FENSAREX.SharePoint.WebApp.SPEM.XMLReports.ObjectPermissionAudit.xsl"))
			{
				using(MemoryStream docMstm = new MemoryStream())
				{
					using (MemoryStream pdfMstm = new MemoryStream())
					{
						// Load Data
						XmlDocument xmlDoc = new XmlDocument();
						
						// Copies the built report XML into a fresh document, which is then saved
						// to the stream.
						xmlDoc.InnerXml = this.GetXmlData(user, applicationManager).InnerXml;
						
						xmlDoc.Save(docMstm);
						
						// Record Time
						dataTime = swPerf.ElapsedMilliseconds;
						// Each step reports the time since the previous mark. Example: marks at
						// 300 ms and 1100 ms give 300 for the XML and 800 for the PDF.
						output += "    XML Data (ms) : " + (dataTime - oldTime).ToString() + "\n";
						oldTime = dataTime;
						
						// Generate PDF
						docMstm.Position = 0;
						// The data stream was rewound just before, because Save leaves its
						// position at the end and the generator reads from the stream.
						ibex4.FODocument foDoc = new ibex4.FODocument();
						foDoc.generate(docMstm, strmXSLT, pdfMstm, false);
						
						// Record Time
						dataTime = swPerf.ElapsedMilliseconds;
						output += "    PDF Gen (ms)  : " + (dataTime - oldTime).ToString() + "\n";
						oldTime = dataTime;
						
						// Save PDF as byte
						this.PDFByteArray = pdfMstm.ToArray();
					}
				}
			}
			
			// The total also includes any time after the last mark.
			output +=  "    Total (ms)    : " + swPerf.ElapsedMilliseconds.ToString() + "\n";
			swPerf.Stop();
			
			return output;
			
		}
		
		#endregion
		
		#region [= Methods for releasing objects =]
		
		/// <summary>
		/// Disposes and clears the inherited CurrentDataTable and the web held in SPWebObject.
		/// Errors are ignored so cleanup does not replace the run's own outcome.
		/// </summary>
		public void ReleaseChildObjects()
		{
			try{
				if(this.CurrentDataTable != null){
					this.CurrentDataTable.Dispose();
					this.CurrentDataTable = null;
				}
				
				if(this.SPWebObject != null){
					this.SPWebObject.Dispose();
					this.SPWebObject = null;
				}
			}catch{}
		}
		#endregion
		
		#endregion
		
		#region [== CLASSES ==]
		
		#region [= ObjectPermissionSecurityAuditData Class =]
		
		/// <summary>
		/// Audit record for one object. The outer class sets the IDs, the audit type, the shared
		/// stopwatch and the section flags, then calls one Process...Audit method to collect
		/// SharePoint data into the fields and tables. It then calls GetXmlData to get a
		/// SecurityAudit element and disposes the record. Collection and XML building share state
		/// through the properties, so GetXmlData needs every table its flags refer to, filled by
		/// the matching collection step.
		/// </summary>
		[Serializable]
		public class ObjectPermissionSecurityAuditData : BaseSessionData, IDisposable
		{
			#region [== Private Fields ==]
			
			/// <summary>
			/// Web looked up by the Process...Audit methods. GetXmlData reads it again for
			/// permission levels.
			/// </summary>
			[NonSerialized]
			private SPWeb SPWebObject;
			
			/// <summary>
			/// Set by GetSPListOBject. List audits fill it; item and folder audits fill it only
			/// when the folder XML needs it.
			/// </summary>
			[NonSerialized]
			private SPList SPListObject;
			
			/// <summary>
			/// Shared with the outer run through SetStopwatchProcess. It must be set before other
			/// methods are called, since most of them start by reading it.
			/// </summary>
			[NonSerialized]
			private Stopwatch stopwatchProcess;
			
			private List<ItemData> propItems = new List<ItemData>(0);
			
			#endregion
			
			#region [== Properties ==]
			
			#region [= Class General =]
			public void SetStopwatchProcess(Stopwatch stopwatchProcess)
			{
				this.stopwatchProcess = stopwatchProcess;
			}
			
			public List<ItemData> Items
			{
				get{
					return this.propItems;
				}
				set{
					this.propItems = value;
				}
			}
			
			protected internal bool AuditCompleted { get; set; }
			
			protected internal bool ShowItems { get; set; }
			
			protected internal bool ShowLists { get; set; }
			
			protected internal bool ShowSites { get; set; }
			
			/// <summary>
			/// Limit in milliseconds, copied from the outer TimeoutLimited.
			/// </summary>
			protected internal uint TimeOutLimited { get; set; }
			
			#endregion
			
			#region [= Rendering Guids =]
			
			#region [= Set Initial Guids =]
			
			private Guid propSiteGuid;
			
			protected internal Guid SiteGuid
			{
				get{
					return this.propSiteGuid;
				}
				set{
					this.propSiteGuid = value;
				}
			}
			
			private Guid propWebGuid;
			
			protected internal Guid WebGuid
			{
				get{
					return this.propWebGuid;
				}
				set{
					this.propWebGuid = value;
				}
			}
			
			private Guid propWebAppGuid;
			
			protected internal Guid WebAppGuid
			{
				get{
					return this.propWebAppGuid;
				}
				set{
					this.propWebAppGuid = value;
				}
			}
			
			#endregion
			
			#region [= Combined Object Info =]
			
			#region [= List =]
			
			private Guid propListGuid;
			
			protected internal Guid ListGuid
			{
				get{
					return this.propListGuid;
				}
				set{
					this.propListGuid = value;
				}
			}
			
			private string propListTitle;
			
			protected internal string ListTitle
			{
				get{
					return this.propListTitle;
				}
				set{
					this.propListTitle = value;
				}
			}
			
			private string propListImageUrl;
			
			protected internal string ListImageUrl
			{
				get{
					return this.propListImageUrl;
				}
				set{
					this.propListImageUrl = value;
				}
			}
			
			private string propListTitleColumnName;
			
			protected internal string ListTitleColumnName
			{
				get{
					return this.propListTitleColumnName;
				}
				set{
					this.propListTitleColumnName = value;
				}
			}
			
			private string propListDefaultViewUrl;
			
			protected internal string ListDefaultViewUrl
			{
				get{
					return this.propListDefaultViewUrl;
				}
				set{
					this.propListDefaultViewUrl = value;
				}
			}
			
			private string propListDisplayFormUrl;
			
			protected internal string ListDisplayFormUrl
			{
				get{
					return this.propListDisplayFormUrl;
				}
				set{
					this.propListDisplayFormUrl = value;
				}
			}
			
			private int propListVersion;
			
			protected internal int ListVersion
			{
				get{
					return this.propListVersion;
				}
				set{
					this.propListVersion = value;
				}
			}
			
			private bool propListIsLibrary;
			
			protected internal bool ListIsLibrary
			{
				get{
					return this.propListIsLibrary;
				}
				set{
					this.propListIsLibrary = value;
				}
			}
			
			private bool propListInheritSecurity;
			
			protected internal bool ListInheritSecurity
			{
				get{
					return this.propListInheritSecurity;
				}
				set{
					this.propListInheritSecurity = value;
				}
			}
			
			private string propListInheritSecurityTitle;
			
			protected internal string ListInheritSecurityTitle
			{
				get{
					return this.propListInheritSecurityTitle;
				}
				set{
					this.propListInheritSecurityTitle = value;
				}
			}
			
			private string propListInheritSecurityUrl;
			
			protected internal string ListInheritSecurityUrl
			{
				get{
					return this.propListInheritSecurityUrl;
				}
				set{
					this.propListInheritSecurityUrl = value;
				}
			}
			
			public string ListRelativeUrl{ get; set; }
			
			public bool ListHasUniqueRoleAssignments{ get; set; }
			
			#endregion
			
			#region [= Item =]
			
			/// <summary>
			/// List item ID of the audited item or folder; folders are addressed through their
			/// item.
			/// </summary>
			private int propItemID;
			
			protected internal int ItemID
			{
				get{
					return this.propItemID;
				}
				set{
					this.propItemID = value;
				}
			}
			
			private string propItemTitle;
			
			protected internal string ItemTitle
			{
				get{
					return this.propItemTitle;
				}
				set{
					this.propItemTitle = value;
				}
			}
			
			private string propItemImageUrl;
			
			protected internal string ItemImageUrl
			{
				get{
					return this.propItemImageUrl;
				}
				set{
					this.propItemImageUrl = value;
				}
			}
			
			private string propItemUrl;
			
			protected internal string ItemUrl
			{
				get{
					return this.propItemUrl;
				}
				set{
					this.propItemUrl = value;
				}
			}
			
			private string propItemVersion;
			
			protected internal string ItemVersion
			{
				get{
					return this.propItemVersion;
				}
				set{
					this.propItemVersion = value;
				}
			}
			
			private bool propItemInheritSecurity;
			
			protected internal bool ItemInheritSecurity
			{
				get{
					return this.propItemInheritSecurity;
				}
				set{
					this.propItemInheritSecurity = value;
				}
			}
			
			private string propItemInheritSecurityTitle;
			
			protected internal string ItemInheritSecurityTitle
			{
				get{
					return this.propItemInheritSecurityTitle;
				}
				set{
					this.propItemInheritSecurityTitle = value;
				}
			}
			
			private string propItemInheritSecurityUrl;
			
			protected internal string ItemInheritSecurityUrl
			{
				get{
					return this.propItemInheritSecurityUrl;
				}
				set{
					this.propItemInheritSecurityUrl = value;
				}
			}
			
			#endregion
			
			private bool bIsUniquePermission;
			
			/// <summary>
			/// When false, child-object listings are marked as hidden however many children exist.
			/// </summary>
			public bool ShowChildObject { get; set; }
			
			/// <summary>
			/// Copy of the outer unique-children scope flag; it is only written into the XML.
			/// </summary>
			public bool IsUniquePermission
			{
				get{
					return this.bIsUniquePermission;
				}
				set{
					this.bIsUniquePermission = value;
				}
			}
			
			#endregion
			
			#endregion
			
			#region [= Detail Audit ~ Web & Site (Search) Settings =]
			
			// Additional Web Properties for web and site setting sheet
			
			protected internal string PrimaryOwnerTitle { get; set; }
			
			protected internal string PrimaryOwnerLogin { get; set; }
			
			protected internal string PrimaryOwnerEmail { get; set; }
			
			protected internal string SecondaryOwnerTitle { get; set; }
			
			protected internal string SecondaryOwnerLogin { get; set; }
			
			protected internal string SecondaryOwnerEmail { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site (Security Settings) Collections =]
			
			// Site security permissions
			
			protected internal System.Data.DataTable DataTableSecurityUsers { get; set; }
			
			/// <summary>
			/// These three tables hold the role assignments of the audited web, list or item.
			/// ProcessSitePermissions fills them only when ShowSitePermissions is set; otherwise
			/// they stay null.
			/// </summary>
			protected internal System.Data.DataTable DataTableSecurityGroups { get; set; }
			
			protected internal System.Data.DataTable DataTableSharePointGroups { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site (Permission Levels) Collections =]
			
			// Roles (Rollup list of SP role permissions for only this site)
			protected internal System.Data.DataTable DataTableRoles { get; set; }
			
			// Role Detail Data for Permissions Page
			protected internal List<RoleDefinitionData> RoleDefinitionsData { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Detail Audit by Site (Explicit Permissions) Settings =]
			
			/// <summary>
			/// ShowSitePermissions controls the three permission tables. ShowSecurityGroups,
			/// ShowSharePointGroups, ShowPermissionLevels, ShowSiteCollectionAdmins and
			/// ShowWebApplicationPolicies each control both their collection step and their XML
			/// section.
			/// </summary>
			protected internal bool ShowSitePermissions { get; set; }
			
			protected internal bool ShowSecurityGroups { get; set; }
			
			protected internal bool ShowSharePointGroups { get; set; }
			
			protected internal bool ShowPermissionLevels { get; set; }
			
			protected internal bool ShowSiteCollectionAdmins { get; set; }
			
			protected internal bool ShowWebApplicationPolicies { get; set; }
			
			protected internal bool ShowSecuritySettings { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site Collection Admins =]
			
			protected internal System.Data.DataTable DataTableSiteCollectionAdmins { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Web App Policies =]
			
			protected internal System.Data.DataTable DataTableWebApplicationPolicies { get; set; }
			
			protected internal string WebApplicationName { get; set; }
			
			protected internal string WebApplicationPermissionPolicies { get; set; }
			
			#endregion
			
			#region [=  Detail Audit ~ Site (Detail for Current Page) =]
			
			/// <summary>
			/// Set at the end of web, list and item audits, even when the web lookup returned null.
			/// </summary>
			protected internal bool IsAuditComplete { get; set; }
			
			protected internal string WebTypeName { get; set; }
			
			protected internal string AuditType { get; set; }
		
			protected internal string ReportName { get; set; }
			
			protected internal string WebUrl { get; set; }
			
			protected internal string WebTitle { get; set; }
			
			protected internal bool AnonymousAccessEnabled { get; set; }
			
			/// <summary>
			/// Counters filled by AuditWebSecuritySettings. They start at 0 on a new instance and
			/// are only ever added to.
			/// </summary>
			protected internal int TotalSubSitesUniqueCount { get; set; }
			
			protected internal int TotalSubSitesInheritCount { get; set; }
			
			protected internal int TotalSubSitesCount { get; set; }
			
			protected internal int TotalListUniqueCount { get; set; }
			
			protected internal int TotalListInheritCount { get; set; }
			
			protected internal int TotalListCount { get; set; }
			
			protected internal bool HasUniqueRoleDefinitions { get; set; }
			
			/// <summary>
			/// Copied from the web; the XML writes it as the SiteInheritsSecurity attribute.
			/// </summary>
			protected internal bool HasUniqueRoleAssingments { get; set; }
			
			protected internal string InheritSecuritySiteTitle { get; set; }
			
			protected internal string InheritSecuritySiteIconUrl { get; set; }
			
			protected internal string InheritSecuritySiteUrl { get; set; }
			
			protected internal string WebIconUrl { get; set; }
			
			/// <summary>
			/// List rows of the web. ProcessWebAudit fills them only when ShowLists is set.
			/// </summary>
			protected internal System.Data.DataTable CurrentSiteListsDataTable { get; set; }
			
			protected internal bool HasSiteLists { get; set; }
			
			protected internal bool HasListItems { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site/List/Item Security Groups =]
			
			/// <summary>
			/// Domain groups found on the audited object, handed back to the outer class through
			/// GetXmlData's out parameter.
			/// </summary>
			protected internal List<AuditSecurityGroup> SecurityGroupsMembers { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site/List/Item SharePoint Groups =]
			
			protected internal List<AuditSharePointGroup> SharePointGroupsMembers { get; set; }
			
			protected internal System.Data.DataTable DataTableCurrentSecurityGroupMembers { get; set; }
			
			protected internal string CurrentSelectedSecurityGroupLogin { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Site/List/Item SharePoint Groups =]
			
			protected internal System.Data.DataTable DataTableCurrentSPGroupMembers { get; set; }
			
			protected internal string CurrentSelectedSharePointGroupName { get; set; }
			
			#endregion
			
			#region [= Detail Audit ~ Permission Levels =]
			
			protected internal string CurrentSelectedRoleName { get; set; }
			
			protected internal string CurrentSelectedRoleDescription { get; set; }
			
			protected internal System.Data.DataTable DataTableCurrentRolePermissions { get; set; }
			
			#endregion
			
			#endregion
			
			#region [== Constructors ==]
			
			/// <summary>
			/// Creates empty group and role lists so the collection steps can add to them. Every
			/// DataTable property stays null until a collection step fills it.
			/// </summary>
			public ObjectPermissionSecurityAuditData() {
				this.SecurityGroupsMembers = new List<AuditSecurityGroup>(0);
				this.SharePointGroupsMembers = new List<AuditSharePointGroup>(0);
				this.RoleDefinitionsData = new List<RoleDefinitionData>();
			}
			#endregion
			
			#region [== Methods ==]
			
			#region [= Detail Audit ~ Site/List/Item SecurityGroups =]
			
			/// <summary>
			/// Adds an AuditSecurityGroup for each role assignment whose member is a user flagged
			/// as a domain group, along with that assignment's permission string. Ordinary users
			/// and SharePoint groups are skipped.
			/// </summary>
			private void AuditListItemSecurityGroups(SPRoleAssignmentCollection oRoleAssignments, SPWeb oWeb, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [= PROCESS SITE/LIST/Item PERMISSIONS - SE Groups =]
				// Gets security groups
				foreach(SPRoleAssignment oRoleAssign in oRoleAssignments)
				{
					// The permission string is read from the list or item assignment being
					// iterated, so it shows the permissions granted on that object.
					SPRoleAssignment roleAssign = oRoleAssign;
					string strPermissions = roleAssign.GetPermissionsString();
					
					if(oRoleAssign.Member is SPUser)
					{
						SPUser user = (SPUser)oRoleAssign.Member;
						if(user.IsDomainGroup == true)
						{
							AuditSecurityGroup securityGroup = new AuditSecurityGroup(true, user, securityManager);
							securityGroup.Permissions = strPermissions;
							
							this.SecurityGroupsMembers.Add(securityGroup);
						}
					}
				}
				#endregion
			}
			#endregion
			
			#region [= Detail Audit ~ Site/List/Item SharePoint Groups =]
			
			/// <summary>
			/// Adds an AuditSharePointGroup for each role assignment whose member is a SharePoint
			/// group, along with that assignment's permission string.
			/// </summary>
			private void AuditListItemSharePointGroups(SPRoleAssignmentCollection oRoleAssignments)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [= PROCESS SITE/LIST/Item PERMISSIONS - SP Groups =]
				// Gets share point groups
				foreach(SPRoleAssignment oRoleAssign in oRoleAssignments)
				{
					// As in the security group version, this uses the list or item assignment
					// itself, so the permissions shown are the ones granted on that object.
					SPRoleAssignment roleAssign = oRoleAssign;
					string strPermissions = roleAssign.GetPermissionsString();
					
					if(oRoleAssign.Member is SPGroup)
					{
						SPGroup group = (SPGroup)oRoleAssign.Member;
						
						AuditSharePointGroup spGroup = new AuditSharePointGroup(group);
						spGroup.Permissions = strPermissions;
						
						this.SharePointGroupsMembers.Add(spGroup);
					}
				}
				#endregion
			}
			
			#endregion
			
			#region [= Detail Audit ~ Site (from Web) =]
			
			// GENERAL WEB PROPERTIES
			private void AuditWebGeneralSettings(SPWeb oWeb, ApplicationManager oAppManager)
			{
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// Copies the web's URL, title, template and web application name. The icon is
				// chosen for unique or inherited permissions, based on the web's template ID and
				// configuration.
				this.WebUrl = oWeb.Url;
				this.WebTitle = oWeb.Title;
				this.WebTypeName = oWeb.WebTemplate;
				
				this.WebApplicationName = oWeb.Site.WebApplication.DisplayName;
				
				if(oWeb.HasUniqueRoleAssignments == true)
				{
					this.WebIconUrl = oAppManager.GetIconUniqueUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
				}else{
					this.WebIconUrl = oAppManager.GetIconInheritedUrl(oWeb.WebTemplateId, Convert.ToInt32(oWeb.Configuration));
				}
				
				// The owner lookup and the secondary contact lookup each sit in their own empty
				// catch. A failure leaves those fields null without stopping the audit.
				try{
					if(oWeb.Site.Owner != null)
					{
						this.PrimaryOwnerTitle = oWeb.Site.Owner.Name;
						this.PrimaryOwnerLogin = this.GetSiteOwnerLoginString(oWeb.Site.Owner.LoginName);
						this.PrimaryOwnerEmail = this.GetSiteOwnerEmailString(oWeb.Site.Owner.Email);
					}
				}catch{
				}
				
				try{
					if(oWeb.Site.SecondaryContact != null)
					{
						this.SecondaryOwnerTitle = oWeb.Site.SecondaryContact.Name;
						this.SecondaryOwnerLogin = this.GetSiteOwnerLoginString(oWeb.Site.SecondaryContact.LoginName);
						this.SecondaryOwnerEmail = this.GetSiteOwnerEmailString(oWeb.Site.SecondaryContact.Email);
					}
				}catch{
				}
			}
			
			// GENERAL WEB PROPERTIES [helpers]
			private string GetSiteOwnerLoginString(string login)
			{
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// Formats a login as a suffix: ' - ' followed by the login, or an empty string for
				// null or empty input.
				if(!login.IsNullOrEmpty())
				{
					return (" - " + login);
				}
				
				return string.Empty;
			}
			
			private string GetSiteOwnerEmailString(string email)
			{
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// Example: an address e becomes ' (e)'; null or empty input gives an empty string.
				if(!email.IsNullOrEmpty())
				{
					return (" (" + email + ")");
				}
				
				return string.Empty;
			}
			
			// SETTINGS
			private void AuditWebSecuritySettings(SPWeb oWeb, ApplicationManager oAppManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				
				// Primary Security Settings
				this.HasUniqueRoleAssingments = oWeb.HasUniqueRoleAssignments;
				this.HasUniqueRoleDefinitions = oWeb.HasUniqueRoleDefinitions;
				
				// For a web that inherits, the title, icon and URL of its first ancestor with
				// unique permissions are recorded. For a unique web, those three fields stay null.
				if(oWeb.HasUniqueRoleAssignments == false)
				{
					this.InheritSecuritySiteTitle = oWeb.FirstUniqueAncestorWeb.Title;
					this.InheritSecuritySiteIconUrl = oAppManager.GetIconUniqueUrl(oWeb.FirstUniqueAncestorWeb.WebTemplateId, Convert.ToInt32(oWeb.FirstUniqueAncestorWeb.Configuration));
					this.InheritSecuritySiteUrl = oWeb.FirstUniqueAncestorWeb.Url;
				}
				
				this.AnonymousAccessEnabled = oWeb.AllowAnonymousAccess;
				
				// Each list is counted once, as either unique or inheriting, so TotalListCount
				// equals unique plus inherit. Example: 5 lists of which 2 are unique give 5, 2 and
				// 3.
				foreach(SPList lst in oWeb.Lists)
				{
					this.TotalListCount += 1;
					if(lst.HasUniqueRoleAssignments){
						this.TotalListUniqueCount += 1;
					}else{
						this.TotalListInheritCount += 1;
					}
				}
				
				// Sub-webs opened by the enumeration are disposed in the finally, even when
				// reading HasUniqueRoleAssignments throws; that exception still propagates
				// afterwards.
				foreach(SPWeb sub in oWeb.Webs)
				{
					try{
						this.TotalSubSitesCount += 1;
						if(sub.HasUniqueRoleAssignments){
							this.TotalSubSitesUniqueCount += 1;
						}else{
							this.TotalSubSitesInheritCount += 1;
						}
					}finally{
						if(sub != null)
						{
							sub.Dispose();
						}
					}
				}
				
			}
			#endregion
			
			#region [= Detail Audit by SE Group & IF Group (Explicit) - FOR DETAIL PAGE =]
			
			/// <summary>
			/// Returns the first collected group whose Login matches exactly (case-sensitive string
			/// equality), or null when none does.
			/// </summary>
			protected internal AuditSecurityGroup GetSecurityGroupByLogin(string securityGroupLogin)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				foreach(AuditSecurityGroup um in this.SecurityGroupsMembers)
				{
					if(um.Login.Equals(securityGroupLogin))
					{
						return um;
					}
				}
				
				return null;
			}
			#endregion
			
			#region [= Detail Audit (Defaults: Show all for each pagetype) =]
			
			/// <summary>
			/// Collects everything a web fragment can show: general and security settings, role
			/// assignments, domain and SharePoint groups, permission levels, admins and policies,
			/// each controlled by its own flag. It also fills the list table when ShowLists is set.
			/// A null web skips collection but still marks the audit complete, leaving the tables
			/// null.
			/// </summary>
			protected internal void ProcessWebAudit(SecurityManager securityManager, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.SPWebObject = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
				
				if(this.SPWebObject != null)
				{
					
					this.AuditWebGeneralSettings(this.SPWebObject, appManager);
					this.AuditWebSecuritySettings(this.SPWebObject, appManager);
					
					this.ProcessWebSpecificAuditSections(this.SPWebObject, securityManager);
					this.ProcessGeneralAuditSections(this.SPWebObject);
					
					// Get list
					if(this.ShowLists)
					{
						this.CurrentSiteListsDataTable = this.SPWebObject.GetDataTableSiteLists(this.SPWebObject.Url, appManager.DatabaseManager);
					}else{
						this.CurrentSiteListsDataTable = null;
					}
				}
				
				this.IsAuditComplete = true;
			}
			
			/// <summary>
			/// At web application level only the policies are collected, from the web application
			/// found by ID; IsAuditComplete is not set here.
			/// </summary>
			protected internal void ProcessWebAppAudit(ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.ProcessWebApplicationPolicies( appManager.GetWebApplicationByLinq(this.WebAppGuid) );
			}
			
			/// <summary>
			/// Same collection as ProcessWebAudit, but without the list table and without setting
			/// IsAuditComplete.
			/// </summary>
			protected internal void ProcessSiteAudit(SecurityManager securityManager, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.SPWebObject = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
				
				if(this.SPWebObject != null)
				{
					
					this.AuditWebGeneralSettings(this.SPWebObject, appManager);
					this.AuditWebSecuritySettings(this.SPWebObject, appManager);
					
					this.ProcessWebSpecificAuditSections(this.SPWebObject, securityManager);
					this.ProcessGeneralAuditSections(this.SPWebObject);
				}
			}
			
			/// <summary>
			/// Resolves ListGuid on SPWebObject and keeps the list in SPListObject. A web lookup
			/// must have run first.
			/// </summary>
			private SPList GetSPListOBject(){
				
				this.SPListObject = this.SPWebObject.Lists[this.ListGuid];
				
				return this.SPListObject;
			}
			
			/// <summary>
			/// Collects a list's data. A list with unique permissions gets its own role assignments
			/// and groups. An inheriting list gets the web's; its recorded source is the web itself
			/// when the web is unique, or else the web's first uniquely secured ancestor. The
			/// general sections (permission levels, admins, policies) come from the web in either
			/// case.
			/// </summary>
			protected internal void ProcessListAudit(SecurityManager securityManager, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.SPWebObject = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
				
				if(this.SPWebObject != null)
				{
					
					// Set web settings for page
					this.AuditWebGeneralSettings(this.SPWebObject, appManager);
					
					// List Properties
					this.GetSPListOBject();
					
					this.ListImageUrl = this.SPListObject.ImageUrl;
					this.ListTitle = this.SPListObject.Title;
					// The default view URL is combined with the site URL by an extension, as in
					// the item path below.
					this.ListDefaultViewUrl = this.SPWebObject.Site.Url.CleanUrl(this.SPListObject.DefaultViewUrl);
					this.ListVersion = this.SPListObject.Version;
					
					if(this.SPListObject.HasUniqueRoleAssignments)
					{
						// List has unique security
						this.ListInheritSecurity = false;
						this.ListInheritSecurityTitle = "";
						this.ListInheritSecurityUrl = "";
						
						// Process permissions
						this.ProcessListSpecificAuditSections(this.SPWebObject, this.SPListObject, securityManager);
					}else{
						// List inherits security
						this.ListInheritSecurity = true;
						
						// Process site level
						this.ProcessWebSpecificAuditSections(this.SPWebObject, securityManager);
						
						if(this.SPWebObject.HasUniqueRoleAssignments)
						{
							this.ListInheritSecurityTitle = this.SPWebObject.Title;
							this.ListInheritSecurityUrl = this.SPWebObject.Url;
						}else{
							this.ListInheritSecurityTitle = this.SPWebObject.FirstUniqueAncestorWeb.Title;
							this.ListInheritSecurityUrl = this.SPWebObject.FirstUniqueAncestorWeb.Url;
						}
					}
					
					this.ProcessGeneralAuditSections(this.SPWebObject);
					
				}
				
				this.IsAuditComplete = true;
				
			}
			
			/// <summary>
			/// Collects an item's or folder's data. The permission source is resolved in three
			/// steps: the item itself if it is unique, otherwise its list if the list is unique,
			/// otherwise the web or its first unique ancestor. Role assignments and groups come
			/// from that source. The list's own properties and the general web sections are filled
			/// in every case.
			/// </summary>
			protected internal void ProcessItemAudit(SecurityManager securityManager, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.SPWebObject = appManager.GetCacheWeb(this.SiteGuid, this.WebGuid);
				
				if(this.SPWebObject != null)
				{
					
					// Set web settings for page
					this.AuditWebGeneralSettings(this.SPWebObject, appManager);
					
					// List Properties
					
					SPList oList = this.SPWebObject.Lists[this.ListGuid];
					// Looks up the item by ID on the list found by ListGuid.
					SPListItem item = oList.GetItemById(this.ItemID);
					
					this.ItemTitle = item.DisplayName;
					
					// Library items link to the file itself; items in other lists link to the
					// display form with the item ID. Example: item 7 in a list gives the web URL,
					// a slash, the display form's relative URL, then '?ID=7'.
					if(oList.BaseType == SPBaseType.DocumentLibrary)
					{
						this.ItemUrl = string.Format("{0}/{1}", this.SPWebObject.Url, item.Url);
					}else{
						this.ItemUrl = string.Format("{0}/{1}?ID={2}", this.SPWebObject.Url, oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, item.ID);
					}

					// Reading Level may throw; in that case the version stays null.
					try{
						this.ItemVersion = item.Level.ToString();
					}catch{
					}
					
					this.ItemImageUrl = "/_layouts/images/itgen.gif";
					
					if(item.HasUniqueRoleAssignments)
					{
						// Item has unique security
						this.ItemInheritSecurity = false;
						this.ItemInheritSecurityTitle = "";
						this.ItemInheritSecurityUrl = "";
					
						// Process permissions
						this.ProcessItemSpecificAuditSections(this.SPWebObject, item, securityManager);
					}else{
						// Item inherits security
						this.ItemInheritSecurity = true;
						
						// When the list is unique, an inheriting item takes its source title from
						// the list and its source URL from the list's default view.
						if(oList.HasUniqueRoleAssignments)
						{
							this.ItemInheritSecurityTitle = oList.Title;
							this.ItemInheritSecurityUrl = this.SPWebObject.Site.Url.CleanUrl(oList.DefaultViewUrl);
							
							// Process list level
							this.ProcessListSpecificAuditSections(this.SPWebObject, oList, securityManager);
						}else{
							
							// Process site level
							this.ProcessWebSpecificAuditSections(this.SPWebObject, securityManager);
							
							if(this.SPWebObject.HasUniqueRoleAssignments)
							{
								this.ItemInheritSecurityTitle = this.SPWebObject.Title;
								this.ItemInheritSecurityUrl = this.SPWebObject.Url;
							}else{
								this.ItemInheritSecurityTitle = this.SPWebObject.FirstUniqueAncestorWeb.Title;
								this.ItemInheritSecurityUrl = this.SPWebObject.FirstUniqueAncestorWeb.Url;
							}
							
						}
						
					}
					
					this.ListImageUrl = oList.ImageUrl;
					this.ListTitle = oList.Title;
					this.ListDefaultViewUrl = this.SPWebObject.Site.Url.CleanUrl(oList.DefaultViewUrl);
					this.ListVersion = oList.Version;
					
					this.ProcessGeneralAuditSections(this.SPWebObject);
					
				}
				
				this.IsAuditComplete = true;
				
			}
			
			/// <summary>
			/// Collects the web's role assignments, domain groups and SharePoint groups, each only
			/// when its own flag is set.
			/// </summary>
			private void ProcessWebSpecificAuditSections(SPWeb web, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.ProcessSitePermissions(web);
				this.ProcessSecurityGroups(web, securityManager);
				this.ProcessSharePointGroups(web);
			}
			
			/// <summary>
			/// The same three steps, run against the list's own role assignments.
			/// </summary>
			private void ProcessListSpecificAuditSections(SPWeb web, SPList list, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.ProcessSitePermissions(list);
				this.ProcessSecurityGroups(web, list, securityManager);
				this.ProcessSharePointGroups(list);
			}
			
			/// <summary>
			/// The same three steps, run against the item's own role assignments.
			/// </summary>
			private void ProcessItemSpecificAuditSections(SPWeb web, SPListItem item, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.ProcessSitePermissions(item);
				this.ProcessSecurityGroups(web, item, securityManager);
				this.ProcessSharePointGroups(item);
			}
			
			/// <summary>
			/// Permission levels, admins and policies come from the web, whatever kind of object is
			/// being audited.
			/// </summary>
			private void ProcessGeneralAuditSections(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				this.ProcessPermissionLevels(web);
				this.ProcessSiteCollectionAdmins(web);
				this.ProcessWebApplicationPolicies(web);
			}
			
			#region [= Detail Audit ~ Site Permissions (SP Groups & Security Users) =]
			
			/// <summary>
			/// Builds the user, domain group and SharePoint group tables for the web through the
			/// project's collection extensions.
			/// </summary>
			private void ProcessSitePermissions(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowSitePermissions)
				{
					this.DataTableSecurityUsers = web.Users.GetDataTableSiteSecurityUsers();
					this.DataTableSecurityGroups = web.Users.GetDataTableSiteSecurityGroups();
					this.DataTableSharePointGroups = web.Groups.GetDataTableSiteSharePointGroups();
				}
			}
			
			/// <summary>
			/// For a list, the three tables come from the list's own role assignments.
			/// </summary>
			private void ProcessSitePermissions(SPList list)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowSitePermissions)
				{
					this.DataTableSecurityUsers = list.RoleAssignments.GetDataTableRoleAssignmentsSecurityUsers();
					this.DataTableSecurityGroups = list.RoleAssignments.GetDataTableRoleAssignmentsSecurityGroups();
					this.DataTableSharePointGroups = list.RoleAssignments.GetDataTableRoleAssignmentsSPGroups();
				}
			}
			
			/// <summary>
			/// For an item or folder, the three tables come from its own role assignments.
			/// </summary>
			private void ProcessSitePermissions(SPListItem item)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowSitePermissions)
				{
					this.DataTableSecurityUsers = item.RoleAssignments.GetDataTableRoleAssignmentsSecurityUsers();
					this.DataTableSecurityGroups = item.RoleAssignments.GetDataTableRoleAssignmentsSecurityGroups();
					this.DataTableSharePointGroups = item.RoleAssignments.GetDataTableRoleAssignmentsSPGroups();
				}
			}
			
			#endregion
			
			#region [= Detail Audit ~ Site Permission Levels =]
			
			/// <summary>
			/// Fills the roles table and adds one RoleDefinitionData per role definition of the
			/// web.
			/// </summary>
			private void ProcessPermissionLevels(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowPermissionLevels)
				{
					this.DataTableRoles = web.GetDataTableSiteRoles();
					
					foreach(SPRoleDefinition roleDef in web.RoleDefinitions)
					{
						RoleDefinitionData roleDefinitionData = new RoleDefinitionData(roleDef);
						this.RoleDefinitionsData.Add(roleDefinitionData);
					}
					
				}
				
			}
			
			/// <summary>
			/// Lists the base permissions of one role as rows sorted by permission type. If the
			/// role's only entry is FullMask, it is expanded to the complete permission list minus
			/// the FullMask and EmptyMask entries. If its only entry is EmptyMask, no rows are
			/// produced. Otherwise the role's own list is used.
			/// </summary>
			public System.Data.DataTable GetRolePermissionsDataTable(RoleDefinitionData roleDefinitionData)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// PermissionRow
				System.Data.DataTable rolePermissionsDataTable = new System.Data.DataTable();
				
				rolePermissionsDataTable.Columns.Add("EditSettingUrl");
				rolePermissionsDataTable.Columns.Add("ImageUrl");
				rolePermissionsDataTable.Columns.Add("DisplayName");
				
				rolePermissionsDataTable.Columns.Add("PermissionName");
				rolePermissionsDataTable.Columns.Add("PermissionDescription");
				rolePermissionsDataTable.Columns.Add("PermissionType");
				
				rolePermissionsDataTable.Columns.Add("OrderTerm", typeof(int));
				
				List<BasePermission> permissionsList = roleDefinitionData.BasePermissionsList;
				
				// Only a single-entry list is checked for the two masks. A role whose list holds
				// FullMask together with other entries is listed as it stands.
				if(roleDefinitionData.BasePermissionsList.Count == 1)
				{
					if(roleDefinitionData.BasePermissionsList.First().SPBasePermission == SPBasePermissions.FullMask)
					{
						permissionsList = BasePermissions.CompleteBasePermissionsList.FindAll(s => s.SPBasePermission != SPBasePermissions.FullMask && s.SPBasePermission != SPBasePermissions.EmptyMask);
					}else if(roleDefinitionData.BasePermissionsList.First().SPBasePermission == SPBasePermissions.EmptyMask)
					{
						permissionsList = new List<BasePermission>();
					}
				}
				
				foreach(BasePermission permission in permissionsList)
				{
					
					System.Data.DataRow newDataRow = rolePermissionsDataTable.NewRow();
					
					newDataRow["PermissionName"] = permission.Name;
					newDataRow["PermissionDescription"] = permission.Description;
					newDataRow["PermissionType"] = permission.Type;
					
					newDataRow["OrderTerm"] = this.PermissionPolicySortOrder(permission.Type.ToString());
					
					newDataRow["EditSettingUrl"] = roleDefinitionData.RoleEditSettingsUrl;
					newDataRow["ImageUrl"] = roleDefinitionData.ImageUrl;
					newDataRow["DisplayName"] = roleDefinitionData.Name;
					
					rolePermissionsDataTable.Rows.Add(newDataRow);
					
				}
				
				// Sorting through DefaultView and ToTable returns a new table ordered by
				// OrderTerm: unmatched types (0) first, then list (1), site (2) and personal (3)
				// permissions.
				System.Data.DataView dataView = rolePermissionsDataTable.DefaultView;
				dataView.Sort = "OrderTerm ASC";
				rolePermissionsDataTable = dataView.ToTable();
				
				return rolePermissionsDataTable;
				
			}
			
			/// <summary>
			/// Describes one web application policy role. Each permission named in its grant mask
			/// becomes a 'Grant' row, and each one in its deny mask a 'Deny' row; list-type
			/// permissions are skipped. The rows are then sorted by type. The policy role is looked
			/// up by name on the web application found by WebAppGuid.
			/// </summary>
			public System.Data.DataTable GetPermissionPolicyDataTable(string permissionPolicyName)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// Permission names reported as denied in the special deny case below.
				string[] personalPermissionNames = {"ManageLists", "CancelCheckout", "EditListItems", "ApproveItems", "DeleteVersions", "CreateAlerts", "ManagePermissions", "ManageSubwebs", "ManageWeb", "AddAndCustomizePages", "ApplyThemeAndBorder", "ApplyStyleSheets", "CreateGroups", "CreateSSCSite", "ManageAlerts", "EditMyUserInfo", "ManagePersonalViews", "AddDelPrivateWebParts", "UpdatePersonalWebParts"};
				
				System.Data.DataTable permissionPolicyDataTable = new System.Data.DataTable();
				
				permissionPolicyDataTable.Columns.Add("PermissionPolicyDisplayName", typeof(string));
				permissionPolicyDataTable.Columns.Add("PermissionPolicyState", typeof(string));
				permissionPolicyDataTable.Columns.Add("PermissionPolicyDescription", typeof(string));
				permissionPolicyDataTable.Columns.Add("PermissionPolicyType", typeof(string));
				permissionPolicyDataTable.Columns.Add("OrderByTerm", typeof(int));
				
				SPFarm farm = SPFarm.Local;
				SPWebApplication webApp = farm.GetWebApplicationByLinq(this.WebAppGuid);
				SPPolicyRole policyRole = webApp.PolicyRoles[permissionPolicyName];
				
				// The flags value's string form lists names separated by commas, and each piece is
				// handled separately. FullMask expands to every non-list permission. Other names
				// are parsed back into SPBasePermissions, and pieces that fail to parse are
				// skipped by the empty catch.
				string[] arrGrantMask = policyRole.GrantRightsMask.ToString().Split(new Char[] { ',' });
				
				foreach(var p in arrGrantMask)
				{
					if(!string.IsNullOrEmpty(p))
					{
						if(p.Equals(SPBasePermissions.FullMask.ToString()))
						{
							var permissions = BasePermissions.CompleteBasePermissionsList;
							
							foreach(var permission in permissions)
							{
								if(permission.Type != BasePermissionType.ListSPBase){
									try{
										System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
										
										newDataRow["PermissionPolicyDisplayName"] = permission.Name;
										newDataRow["PermissionPolicyDescription"] = permission.Description;
										newDataRow["PermissionPolicyType"] = permission.Type;
										
										newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(permission.Type.ToString());
										
										newDataRow["PermissionPolicyState"] = "Grant";
										
										permissionPolicyDataTable.Rows.Add(newDataRow);
									}catch{
									}
								}
							}
						}else{
							try{
								SPBasePermissions permission = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), p);
								
								if(BasePermissions.GetType(permission) != BasePermissionType.ListSPBase)
								{
									
									System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
									
									newDataRow["PermissionPolicyDisplayName"] = BasePermissions.GetName(permission);
									newDataRow["PermissionPolicyDescription"] = BasePermissions.GetDescription(permission);
									newDataRow["PermissionPolicyType"] = BasePermissions.GetType(permission);
									
									newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(BasePermissions.GetType(permission).ToString());
									
									newDataRow["PermissionPolicyState"] = "Grant";
									
									permissionPolicyDataTable.Rows.Add(newDataRow);
								}
							}catch{
							}
						}
					}
				}
				
				string[] arrDenyMask;
				
				// When the deny mask's string form equals this fixed value, the fixed
				// personalPermissionNames list is reported as denied instead of parsing the mask.
				if(!policyRole.DenyRightsMask.ToString().Equals("4611685812065333150")){
					arrDenyMask = policyRole.DenyRightsMask.ToString().Split(new Char[] { ',' });
					foreach(var p in arrDenyMask)
					{
						if(!string.IsNullOrEmpty(p))
						{
							if(p.Equals(SPBasePermissions.FullMask.ToString()))
							{
								var permissions = BasePermissions.CompleteBasePermissionsList;
								
								foreach(var permission in permissions)
								{
									if(permission.Type != BasePermissionType.ListSPBase){
										try{
											System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
											
											newDataRow["PermissionPolicyDisplayName"] = permission.Name;
											newDataRow["PermissionPolicyDescription"] = permission.Description;
											newDataRow["PermissionPolicyType"] = permission.Type;
											
											newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(permission.Type.ToString());
											
											newDataRow["PermissionPolicyState"] = "Deny";
											
											permissionPolicyDataTable.Rows.Add(newDataRow);
										}catch{
										}
									}
								}
							}else{
								try{
									SPBasePermissions permission = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), p);
									
									if(BasePermissions.GetType(permission) != BasePermissionType.ListSPBase)
									{
										System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
										
										newDataRow["PermissionPolicyDisplayName"] = BasePermissions.GetName(permission);
										newDataRow["PermissionPolicyDescription"] = BasePermissions.GetDescription(permission);
										newDataRow["PermissionPolicyType"] = BasePermissions.GetType(permission);
										
										newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(BasePermissions.GetType(permission).ToString());
										
										newDataRow["PermissionPolicyState"] = "Deny";
										
										permissionPolicyDataTable.Rows.Add(newDataRow);
									}
								}catch{
								}
							}
							
						}
					}
				}else{
					
					foreach(var p in personalPermissionNames)
					{
						if(!string.IsNullOrEmpty(p))
						{
							
							if(p.Equals(SPBasePermissions.FullMask.ToString()))
							{
								var permissions = BasePermissions.CompleteBasePermissionsList;
								
								foreach(var permission in permissions)
								{
									if(permission.Type != BasePermissionType.ListSPBase){
										try{
											System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
											
											newDataRow["PermissionPolicyDisplayName"] = permission.Name;
											newDataRow["PermissionPolicyDescription"] = permission.Description;
											newDataRow["PermissionPolicyType"] = permission.Type;
											
											newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(permission.Type.ToString());
											
											newDataRow["PermissionPolicyState"] = "Deny";
											
											permissionPolicyDataTable.Rows.Add(newDataRow);
										}catch{
										}
									}
								}
							}else{
								try{
									SPBasePermissions permission = (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), p);
									
									if(BasePermissions.GetType(permission) != BasePermissionType.ListSPBase)
									{
										System.Data.DataRow newDataRow = permissionPolicyDataTable.NewRow();
										
										newDataRow["PermissionPolicyDisplayName"] = BasePermissions.GetName(permission);
										newDataRow["PermissionPolicyDescription"] = BasePermissions.GetDescription(permission);
										newDataRow["PermissionPolicyType"] = BasePermissions.GetType(permission);
										
										newDataRow["OrderByTerm"] = this.PermissionPolicySortOrder(BasePermissions.GetType(permission).ToString());
										
										newDataRow["PermissionPolicyState"] = "Deny";
										
										permissionPolicyDataTable.Rows.Add(newDataRow);
									}
								}catch{
								}
							}
							
						}
					}
					
				}
				
				System.Data.DataView dataView = permissionPolicyDataTable.DefaultView;
				dataView.Sort = "OrderByTerm ASC";
				permissionPolicyDataTable = dataView.ToTable();
				
				return permissionPolicyDataTable;
				
			}
			
			/// <summary>
			/// Maps a permission type name to its sort rank, ignoring case: List 1, Site 2,
			/// Personal 3, anything else 0. Example: 'Personal' is upper-cased to 'PERSONAL' and
			/// returns 3.
			/// </summary>
			private int PermissionPolicySortOrder(string policyType)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				int orderByTerm = 0;
				
				switch(policyType.ToUpper())
				{
					case "LIST":
						orderByTerm = 1;
						break;
						
					case "SITE":
						orderByTerm = 2;
						break;
						
					case "PERSONAL":
						orderByTerm = 3;
						break;
				}
				
				return orderByTerm;
				
			}
			
			#endregion
			
			#region [= Detail Audit ~ Site/List/Item SE Groups =]
			
			// Separate process method from Site
			private void ProcessSecurityGroups(SPWeb web, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [== PROCESS New SE/SP Groups ==]
				
				// Only users of the web that are flagged as domain groups are taken. Each one's
				// permissions come from its role assignment on its parent web.
				if(this.ShowSecurityGroups == true)
				{
					// Gets security groups
					foreach(SPUser user in web.Users)
					{
						if(user.IsDomainGroup == true)
						{
							
							SPRoleAssignment roleAssign = user.ParentWeb.GetRoleAssignmentForMember(user);
							string strPermissions = roleAssign.GetPermissionsString();
							
							AuditSecurityGroup securityGroup = new AuditSecurityGroup(true, user, securityManager);
							securityGroup.Permissions = strPermissions;
							
							this.SecurityGroupsMembers.Add(securityGroup);
						}
					}
				}
				#endregion
			}
			
			// Separate process method for List
			private void ProcessSecurityGroups(SPWeb web, SPList list, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [= ListRoleGroups =]
				
				if(this.ShowSecurityGroups == true)
				{
					// The list and item overloads read the object's own role assignments instead
					// of the web's users.
					this.AuditListItemSecurityGroups(list.RoleAssignments, web, securityManager);
				}
				#endregion
			}
			
			// Separate process method for Item
			private void ProcessSecurityGroups(SPWeb web, SPListItem item, SecurityManager securityManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [= ListItemRoleGroups =]
				
				if(this.ShowSecurityGroups == true)
				{
					this.AuditListItemSecurityGroups(item.RoleAssignments, web, securityManager);
				}
				#endregion
			}
			#endregion
	
			#region [= Detail Audit ~ Site/List/Item SP Groups =]
			
			// Separate process method from Site
			private void ProcessSharePointGroups(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [== SPGroupRows ==]
				
				// Each group in web.Groups becomes an AuditSharePointGroup carrying its permission
				// string.
				if(this.ShowSharePointGroups == true)
				{
					foreach(SPGroup group in web.Groups)
					{
						
						// The role assignment is looked up on the web being audited.
						SPRoleAssignment roleAssign = web.GetRoleAssignmentForMember(group);
						string strPermissions = roleAssign.GetPermissionsString();
						
						AuditSharePointGroup spGroup = new AuditSharePointGroup(group);
						spGroup.Permissions = strPermissions;
						
						this.SharePointGroupsMembers.Add(spGroup);
					}
				}
				#endregion
			}
			
			// Separate process method for List
			private void ProcessSharePointGroups(SPList list)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [== ListRoleGroups ==]
				if(this.ShowSharePointGroups == true)
				{
					this.AuditListItemSharePointGroups(list.RoleAssignments);
				}
				#endregion
			}
			
			// Separate process method for Item
			private void ProcessSharePointGroups(SPListItem item)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				#region [== ListItemRoleGroups ==]
				if(this.ShowSharePointGroups == true)
				{
					this.AuditListItemSharePointGroups(item.RoleAssignments);
				}
				#endregion
				
			}
			#endregion
			
			#region [= Detail Audit ~ Site Collection Admins =]
			/// <summary>
			/// The admin table is filled only when ShowSiteCollectionAdmins is set.
			/// AddXmlSiteAdminsNode reads it under the same flag.
			/// </summary>
			private void ProcessSiteCollectionAdmins(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowSiteCollectionAdmins)
				{
					this.DataTableSiteCollectionAdmins = web.GetDataTableSiteAdministrators();
				}
			}
			
			#endregion
			
			#region [= Detail Audit ~ Web App Policies =]
			/// <summary>
			/// Reads the policy table through the web and the policy role names through its web
			/// application. A failure while reading the names is ignored and leaves
			/// WebApplicationPermissionPolicies null. The permission policy node is then left empty
			/// when the XML is built.
			/// </summary>
			private void ProcessWebApplicationPolicies(SPWeb web)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowWebApplicationPolicies)
				{
					this.DataTableWebApplicationPolicies = web.GetDataTableSiteWebAppPolicies();
					
					try{
						this.WebApplicationPermissionPolicies = web.Site.WebApplication.GetWebAppPermissionPolicy();
					
					}catch{
						// Do Nothing
					}
				}
			}
			
			/// <summary>
			/// Web application overload of the same step, used by ProcessWebAppAudit.
			/// </summary>
			private void ProcessWebApplicationPolicies(SPWebApplication webApp)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(this.ShowWebApplicationPolicies)
				{
					this.DataTableWebApplicationPolicies = webApp.GetDataTableSiteWebAppPolicies();
					
					try{
						this.WebApplicationPermissionPolicies = webApp.GetWebAppPermissionPolicy();
						
					}catch{
						// Do Nothing
					}
				}
			}
			#endregion

			#endregion
			
			#endregion
			
			#region [= XML Generators =]
			/// <summary>
			/// Builds the SecurityAudit element for this object: a type attribute, the page-break
			/// flag, the security settings node that fits AuditType, and the SharePoint group,
			/// permission level, admin, membership and policy nodes whose flags are set, added in
			/// that order. A null firsHasChildNodes means this is the first object of the run.
			/// Domain groups are returned through SecurityGroups rather than written here.
			/// ShowSecurityOrLevelPermission records whether any security, level or policy section
			/// was produced.
			/// </summary>
			public XmlDocument GetXmlData(ApplicationManager appManager, bool? firsHasChildNodes, out List<AuditSecurityGroup> SecurityGroups)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlDocument xmlDoc = new XmlDocument();
				
				XmlElement xmlElem = xmlDoc.CreateElement("SecurityAudit");
				xmlDoc.AppendChild(xmlElem);
				
				xmlElem.AppendAttribute("Type", this.AuditType);
				
				if(firsHasChildNodes == null)
				{
					xmlElem.AppendAttribute("BreakPageAtt", false);
				}else{
					// A page break is requested only for the 'Site', 'Web' and web application
					// types, and only when the caller passes true. Example: a list fragment gets
					// false even when firsHasChildNodes is true.
					xmlElem.AppendAttribute("BreakPageAtt", ((this.AuditType == "Site" || this.AuditType == "Web" || this.AuditType == AuditTypes.WebApplication.ToString()) && firsHasChildNodes.Value ? true : false));
				}
				
				bool atLeastOneSecuritySectionPresent = false;
				
				#region [= PROCESS WEB SITE (SECURITY SECTION) =]
				
				if(this.ShowSecuritySettings == true)
				{
					
					// At most one branch matches AuditType; the Site and WebApplication types add
					// no security settings node.
					if(this.AuditType.Equals(AuditTypes.WebSite.ToString()))
					{
						this.AddXmlSiteSecuritySettingsNodeObjectPermission(xmlElem);
						
						xmlElem.AppendAttribute("ShowSiteSecuritySettings", true);
						
						atLeastOneSecuritySectionPresent = true;
						
						xmlElem.AppendAttribute("IsUniquePermissionSiteLevel", this.IsUniquePermission);
						
					}else if(this.AuditType.Equals(AuditTypes.List.ToString()))
					{
						this.AddXmlListSecuritySettingsNodeObjectPermission(xmlElem);
						
						atLeastOneSecuritySectionPresent = true;
						
						xmlElem.AppendAttribute("ShowListSecuritySettings", true);
						
						xmlElem.AppendAttribute("IsUniquePermission", this.IsUniquePermission);
						
					}else if(this.AuditType.Equals(AuditTypes.Folder.ToString()))
					{
						xmlElem.AppendAttribute("ShowFolderSettings", true);
						
						this.AddXmlFolderSecuritySettingsNodeObjectPermission(xmlElem);
						
						// A folder or item counts as having a security section only when it does
						// not inherit.
						atLeastOneSecuritySectionPresent = !this.ItemInheritSecurity;
						
						xmlElem.AppendAttribute("IsUniquePermission", this.IsUniquePermission);
						
					}else if(this.AuditType.Equals(AuditTypes.Item.ToString()))
					{
						this.AddXmlItemSecuritySettingsNodeObjectPermission(xmlElem);
						atLeastOneSecuritySectionPresent = !this.ItemInheritSecurity;
						
						xmlElem.AppendAttribute("ShowItemSecuritySettings", true);
						
					}
				}
				
				#endregion
				
				if(this.ShowSitePermissions)
				{
					xmlElem.AppendAttribute("ShowSharePointGroups", true);
					this.AddXmlSharePointGroupsNode(xmlElem);
				}
				
				if(this.ShowPermissionLevels)
				{
					xmlElem.AppendAttribute("ShowPermissionLevels", true);
					this.AddXmlPermissionLevelsNodeObjectPermission(xmlElem);
					// Needs SPWebObject, set by a web, site, list or item audit.
					xmlElem.AppendAttribute("HasUniqueRoleDefinitions", this.SPWebObject.HasUniqueRoleDefinitions);
					
					atLeastOneSecuritySectionPresent = true;
				}
				
				#region [= PROCESS SE Groups =]
				if(this.ShowSecurityGroups)
				{
					// Returns the collected list itself, not a copy. The outer class reads it
					// before Dispose, which leaves this list untouched.
					SecurityGroups = this.SecurityGroupsMembers;
				}else{
					SecurityGroups = new List<AuditSecurityGroup>();
				}
				#endregion
				
				
				// Admins
				if(this.ShowSiteCollectionAdmins)
				{
					// The admin node is added whenever admins are requested, but its visibility
					// attribute also requires SharePoint group membership to be requested.
					if(this.ShowSharePointGroups)
					{
						xmlElem.AppendAttribute("ShowSiteCollectionAdministrators", true);
					}
					
					this.AddXmlSiteAdminsNode(xmlElem, appManager);
				}
				
				
				// SP Groups
				if(this.ShowSharePointGroups)
				{
					xmlElem.AppendAttribute("ShowSharePointGroupMemberships", true);
					
					this.AddXmlSharePointGroupMembershipsNode(xmlElem, appManager);
				}
				
				
				// Web App Policies
				if(this.ShowWebApplicationPolicies == true)
				{
					xmlElem.AppendAttribute("ShowWebApplicationPolicies", true);
					
					this.AddXmlWebAppPoliciesNode(xmlElem, appManager);
					
					// A null policy name string makes Split throw inside the node builder; this
					// catch keeps the rest of the fragment.
					try{
						this.AddXmlWebAppPermissionPoliciesNode(xmlElem);
					}catch{}
					
					atLeastOneSecuritySectionPresent = true;
				}
				
				xmlElem.AppendAttribute("ShowSecurityOrLevelPermission", atLeastOneSecuritySectionPresent);
				
				return xmlDoc;
				
			}
			
			#region [= PROCESS WEB SITE (SECURITY SECTION) =]
			
			/// <summary>
			/// Writes the web's security settings: inheritance, title, icon and URL, one
			/// SiteSecuritySetting per security user row and per SharePoint group row, and one
			/// ChildObjectsSite per list row when the list table was collected. It needs
			/// DataTableSecurityUsers and DataTableSharePointGroups, which exist when
			/// ShowSitePermissions was set. AuditWeb ties that flag to ShowSecuritySettings, the
			/// only case in which this method runs.
			/// </summary>
			private void AddXmlSiteSecuritySettingsNodeObjectPermission(XmlElement xmlParent)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlSiteSecuritySettings = xmlParent.OwnerDocument.CreateElement("SiteSecuritySettings");
				xmlParent.AppendChild(xmlSiteSecuritySettings);
				
				// The attribute is written from HasUniqueRoleAssingments through the ToStringYn
				// extension.
				xmlSiteSecuritySettings.AppendAttribute("SiteInheritsSecurity", this.HasUniqueRoleAssingments.ToStringYn());
				xmlSiteSecuritySettings.AppendAttribute("SiteInheritsSecurityTitle", this.InheritSecuritySiteTitle);
				
				xmlSiteSecuritySettings.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", this.WebIconUrl));
				
				xmlSiteSecuritySettings.AppendAttribute("Title", this.WebTitle);
				
				xmlSiteSecuritySettings.AppendAttribute("Url", this.WebUrl);
				
				foreach(System.Data.DataRow dr in this.DataTableSecurityUsers.Rows)
				{
					
					XmlElement xmlSiteSecuritySetting = xmlParent.OwnerDocument.CreateElement("SiteSecuritySetting");
					xmlSiteSecuritySettings.AppendChild(xmlSiteSecuritySetting);
					
					xmlSiteSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
					xmlSiteSecuritySetting.AppendAttribute("Type", "Security User");
					xmlSiteSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
				}
				
				foreach(System.Data.DataRow dr in this.DataTableSharePointGroups.Rows)
				{
					
					XmlElement xmlSiteSecuritySetting = xmlParent.OwnerDocument.CreateElement("SiteSecuritySetting");
					xmlSiteSecuritySettings.AppendChild(xmlSiteSecuritySetting);
					
					xmlSiteSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
					xmlSiteSecuritySetting.AppendAttribute("Type", "SharePoint Group");
					xmlSiteSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
				}
				// List
				try{
					
					int countUniqueObject = 0;
					
					if(this.CurrentSiteListsDataTable != null){
						foreach(System.Data.DataRow dr in this.CurrentSiteListsDataTable.Rows)
						{
							System.Xml.XmlElement xmlSiteListSetting = xmlParent.OwnerDocument.CreateElement("ChildObjectsSite");
							xmlSiteSecuritySettings.AppendChild(xmlSiteListSetting);
							
							xmlSiteListSetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
							xmlSiteListSetting.AppendAttribute("URL", dr.GetStringValue("ListUrl"));
							
							if(dr.GetBoolValue("HasUniqueRoleAssignments") == true || dr.GetIntValue("NumberUniquePermissionItem") > 0){
								countUniqueObject++;
							}
							
							xmlSiteListSetting.AppendAttribute("ListInheritsSecurity", dr.GetBoolValue("HasUniqueRoleAssignments").ToStringYn());
							xmlSiteListSetting.AppendAttribute("ListInheritsSecurityTitle", dr.GetStringValue("InheritsSecurityForm"));
							// Any list type other than GenericList is labelled Library.
							xmlSiteListSetting.AppendAttribute("Type", dr.GetStringValue("Type").Equals("GenericList") ? "List" : "Library");
							xmlSiteListSetting.AppendAttribute("ItemCount", dr.GetStringValue("ItemCount"));
						}
					}
					// With ShowChildObject false this writes false. Otherwise it reads the list
					// table's row count. When that table is null, the access throws into the empty
					// catch and the attribute is not written.
					xmlParent.AppendAttribute("ShowChildObjects", ((this.ShowChildObject == false) ? false : (this.CurrentSiteListsDataTable.Rows.Count > 0 ? true : false)));
				}catch{
				}

			}
			
			/// <summary>
			/// Writes the list's security settings. For a list with unique permissions it adds one
			/// ListSecuritySetting per user, domain group and SharePoint group row. It then lists
			/// top-level folders, and the list's items when ShowItems is set, as ChildObjectsList
			/// entries. It needs SPListObject, which ProcessListAudit sets.
			/// </summary>
			private void AddXmlListSecuritySettingsNodeObjectPermission(XmlElement xmlParent){
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlListSecuritySettings = xmlParent.OwnerDocument.CreateElement("ListSecuritySettings");
				xmlParent.AppendChild(xmlListSecuritySettings);
				
				xmlListSecuritySettings.AppendAttribute("Name", this.ListTitle);
				xmlListSecuritySettings.AppendAttribute("Url", this.ListDefaultViewUrl);
				xmlListSecuritySettings.AppendAttribute("Version", this.ListVersion);
				// Example: ListInheritSecurity true gives 'True', upper-cased to 'TRUE', so the
				// attribute is 'Yes'.
				xmlListSecuritySettings.AppendAttribute("ListInheritsSecurity", this.ListInheritSecurity.ToString().ToUpper().Equals("TRUE") ? "Yes" : "No");
				xmlListSecuritySettings.AppendAttribute("ListInheritsSecurityFrom", this.ListInheritSecurityTitle);
				
				xmlListSecuritySettings.AppendAttribute("IsUniquePermission", this.IsUniquePermission);
				
				xmlListSecuritySettings.AppendAttribute("ListHasUniquePermission", !ListInheritSecurity);
				
				if(!this.ListInheritSecurity){
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityUsers.Rows)
					{
						
						XmlElement xmlListSecuritySetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
						xmlListSecuritySettings.AppendChild(xmlListSecuritySetting);
						
						xmlListSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlListSecuritySetting.AppendAttribute("Type", "Security User");
						xmlListSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityGroups.Rows)
					{
						
						XmlElement xmlListSecuritySetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
						xmlListSecuritySettings.AppendChild(xmlListSecuritySetting);
						
						xmlListSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlListSecuritySetting.AppendAttribute("Type", "Security Group");
						xmlListSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSharePointGroups.Rows)
					{
						
						XmlElement xmlListSecuritySetting = xmlParent.OwnerDocument.CreateElement("ListSecuritySetting");
						xmlListSecuritySettings.AppendChild(xmlListSecuritySetting);
						
						xmlListSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlListSecuritySetting.AppendAttribute("Type", "SharePoint Group");
						xmlListSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
				}
				
				// List Items
				try{
					SPListItemCollection oItems = null;
					SPQuery oSpQuery = new SPQuery();
					oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
					oItems = this.SPListObject.GetItems(oSpQuery);
					
					// The child entries, DoesListHaveItems and ShowChildObjects are written only
					// when the list has folders or non-folder items. Any failure in this block is
					// swallowed, which drops the remaining children and both attributes.
					bool hasUniquePermission = false;
					int cntChildObject = 0;
					
					// Process SubFolder
					if((SPListObject.Folders.Count > 0) || (oItems != null && oItems.Count > 0)){
						
						foreach(SPFolder oFolder in SPListObject.RootFolder.SubFolders)
						{
							if((oFolder.Item != null)){
								
								System.Xml.XmlElement xmlChildObject = xmlParent.OwnerDocument.CreateElement("ChildObjectsList");
								xmlListSecuritySettings.AppendChild(xmlChildObject);
								
								xmlChildObject.AppendAttribute("Name", oFolder.Item.DisplayName);
								xmlChildObject.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", oFolder.Item.ParentList.ParentWeb.Url, SPListObject.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, oFolder.Item.ID));
								
								// hasUniquePermission latches: once any folder or item is unique
								// it stays true, and DoesListHaveItems carries that value.
								if(hasUniquePermission == false){
									hasUniquePermission = oFolder.Item.HasUniqueRoleAssignments;
								}
								
								xmlChildObject.AppendAttribute("ItemInheritsSecurity", oFolder.Item.HasUniqueRoleAssignments.ToStringYn());
								string itemInheritsSecurityTitle = (oFolder.Item.HasUniqueRoleAssignments == true) ? string.Empty : oFolder.Item.ParentList.Title;
								xmlChildObject.AppendAttribute("ItemInheritsSecurityTitle", itemInheritsSecurityTitle);
								xmlChildObject.AppendAttribute("Type", "Folder");
								
								// The folder's item count comes from the project's folder
								// extension.
								int itemCount = oFolder.ItemCountSP2007();
								xmlChildObject.AppendAttribute("ItemCount", itemCount.ToString());
								
								cntChildObject++;
							}
						}
						
						if(this.ShowItems == true)
						{
							foreach(SPListItem item in oItems)
							{
								
								System.Xml.XmlElement xmlChildObject = xmlParent.OwnerDocument.CreateElement("ChildObjectsList");
								xmlListSecuritySettings.AppendChild(xmlChildObject);
								
								xmlChildObject.AppendAttribute("Name", item.DisplayName);
								xmlChildObject.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", item.ParentList.ParentWeb.Url, SPListObject.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, item.ID));
								
								if(hasUniquePermission == false){
									hasUniquePermission = item.HasUniqueRoleAssignments;
								}
								
								xmlChildObject.AppendAttribute("ItemInheritsSecurity", item.HasUniqueRoleAssignments.ToStringYn());
								string itemInheritsSecurityTitle = (item.HasUniqueRoleAssignments == true) ? string.Empty : item.ParentList.Title;
								xmlChildObject.AppendAttribute("ItemInheritsSecurityTitle", itemInheritsSecurityTitle);
								xmlChildObject.AppendAttribute("Type", "Item");
								
								xmlChildObject.AppendAttribute("ItemCount", "");
								
								cntChildObject++;
							}
						}
						
						xmlParent.AppendAttribute("DoesListHaveItems", hasUniquePermission);
						
						xmlParent.AppendAttribute("ShowChildObjects", ((this.ShowChildObject == false) ? false : (cntChildObject > 0 ? true : false)));

					}
				}catch{
				}
			}
			
			/// <summary>
			/// Writes a FolderSecuritySettings node only for a folder with unique permissions. The
			/// node holds the folder's title, URL and version, one row per user, domain group and
			/// SharePoint group assignment, and its direct subfolders and (with ShowItems) items as
			/// ChildObjectsFolder entries. There is no catch here, so an error ends this folder's
			/// fragment inside AuditFolder.
			/// </summary>
			private void AddXmlFolderSecuritySettingsNodeObjectPermission(XmlElement xmlParent){
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(!this.ItemInheritSecurity)
				{
					XmlElement xmlFolderSecuritySettings = xmlParent.OwnerDocument.CreateElement("FolderSecuritySettings");
					xmlParent.AppendChild(xmlFolderSecuritySettings);
					
					xmlFolderSecuritySettings.AppendAttribute("Name", this.ItemTitle);
					xmlFolderSecuritySettings.AppendAttribute("Url", this.ItemUrl);
					xmlFolderSecuritySettings.AppendAttribute("Version", this.ItemVersion);
					xmlFolderSecuritySettings.AppendAttribute("FolderInheritsSecurity", this.ItemInheritSecurity);
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityUsers.Rows)
					{
						
						XmlElement xmlFolderSecuritySetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
						xmlFolderSecuritySettings.AppendChild(xmlFolderSecuritySetting);
						
						xmlFolderSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlFolderSecuritySetting.AppendAttribute("Type", "Security User");
						xmlFolderSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityGroups.Rows)
					{
						
						XmlElement xmlFolderSecuritySetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
						xmlFolderSecuritySettings.AppendChild(xmlFolderSecuritySetting);
						
						xmlFolderSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlFolderSecuritySetting.AppendAttribute("Type", "Security Group");
						xmlFolderSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSharePointGroups.Rows)
					{
						
						XmlElement xmlFolderSecuritySetting = xmlParent.OwnerDocument.CreateElement("FolderSecuritySetting");
						xmlFolderSecuritySettings.AppendChild(xmlFolderSecuritySetting);
						
						xmlFolderSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlFolderSecuritySetting.AppendAttribute("Type", "SharePoint Group");
						xmlFolderSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					// ProcessItemAudit works with a local list variable, so the list is resolved
					// here on first use.
					if(this.SPListObject == null)
					{
						this.GetSPListOBject();
					}
					
					SPListItemCollection oItems = null;
					
					SPQuery oSpQuery = new SPQuery();
					oSpQuery.Query = "<Where>\r\n                                      <And>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ID' />\r\n                                            <Value Type='Counter'>0</Value>\r\n                                         </Neq>\r\n                                         <Neq>\r\n                                            <FieldRef Name='ContentType' />\r\n                                            <Value Type='Computed'>Folder</Value>\r\n                                         </Neq>\r\n                                      </And>\r\n                                   </Where>";
					// The query is limited to the folder itself, found again through the folder's
					// item ID.
					oSpQuery.Folder = this.SPListObject.GetItemById(this.ItemID).Folder;
					
					oItems = this.SPListObject.GetItems(oSpQuery);
					
					bool hasUniquePermission = false;
					int cntChildObject = 0;
					
					// Process SubFolder
					if((this.SPListObject.GetItemById(this.ItemID).Folder.SubFolders.Count > 0) || (oItems != null && oItems.Count > 0)){
						
						foreach(SPFolder oFolder in this.SPListObject.GetItemById(this.ItemID).Folder.SubFolders)
						{
							
							XmlElement xmlFolderSecuritySetting = xmlParent.OwnerDocument.CreateElement("ChildObjectsFolder");
							xmlFolderSecuritySettings.AppendChild(xmlFolderSecuritySetting);
							
							xmlFolderSecuritySetting.AppendAttribute("Name", oFolder.Item.DisplayName);
							xmlFolderSecuritySetting.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", oFolder.Item.ParentList.ParentWeb.Url, this.SPListObject.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, oFolder.Item.ID));
							
							if(hasUniquePermission == false){
								hasUniquePermission = oFolder.Item.HasUniqueRoleAssignments;
							}
							
							xmlFolderSecuritySetting.AppendAttribute("ItemInheritsSecurity", oFolder.Item.HasUniqueRoleAssignments.ToStringYn());
							string itemInheritsSecurityTitle = (oFolder.Item.HasUniqueRoleAssignments == true) ? string.Empty : oFolder.Item.ParentList.Title;
							xmlFolderSecuritySetting.AppendAttribute("ItemInheritsSecurityTitle", itemInheritsSecurityTitle);
							xmlFolderSecuritySetting.AppendAttribute("Type", "Folder");
							
							int itemCount = oFolder.ItemCountSP2007();
							xmlFolderSecuritySetting.AppendAttribute("ItemCount", itemCount.ToString());
							
							cntChildObject++;
						}
						
						if(this.ShowItems == true)
						{
							foreach(SPListItem item in oItems)
							{
								
								XmlElement xmlFolderSecuritySetting = xmlParent.OwnerDocument.CreateElement("ChildObjectsFolder");
								xmlFolderSecuritySettings.AppendChild(xmlFolderSecuritySetting);
								
								xmlFolderSecuritySetting.AppendAttribute("Name", item.DisplayName);
								xmlFolderSecuritySetting.AppendAttribute("URL", string.Format("{0}/{1}?ID={2}", item.ParentList.ParentWeb.Url, this.SPListObject.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url, item.ID));
								
								if(hasUniquePermission == false){
									hasUniquePermission = item.HasUniqueRoleAssignments;
								}
								
								xmlFolderSecuritySetting.AppendAttribute("ItemInheritsSecurity", item.HasUniqueRoleAssignments.ToStringYn());
								string itemInheritsSecurityTitle = (item.HasUniqueRoleAssignments == true) ? string.Empty : item.ParentList.Title;
								xmlFolderSecuritySetting.AppendAttribute("ItemInheritsSecurityTitle", itemInheritsSecurityTitle);
								xmlFolderSecuritySetting.AppendAttribute("Type", "Item");
								
								xmlFolderSecuritySetting.AppendAttribute("ItemCount", "");
								
								cntChildObject++;
							}
						}
						
						xmlParent.AppendAttribute("DoesFolderHaveItems", hasUniquePermission);
						
						xmlParent.AppendAttribute("ShowChildObjects", ((this.ShowChildObject == false) ? false : (cntChildObject > 0 ? true : false)));
					}
				}
			}
			
			/// <summary>
			/// Writes an ItemSecuritySettings node only for an item with unique permissions. The
			/// node holds the item's title, URL, version and inheritance fields, and one
			/// ItemSecuritySetting per user, domain group and SharePoint group row. Inheriting
			/// items produce nothing.
			/// </summary>
			private void AddXmlItemSecuritySettingsNodeObjectPermission(XmlElement xmlParent){
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				if(!this.ItemInheritSecurity)
				{
					XmlElement xmlItemSecuritySettings = xmlParent.OwnerDocument.CreateElement("ItemSecuritySettings");
					xmlParent.AppendChild(xmlItemSecuritySettings);
					
					xmlItemSecuritySettings.AppendAttribute("Name", this.ItemTitle);
					xmlItemSecuritySettings.AppendAttribute("Url", this.ItemUrl);
					xmlItemSecuritySettings.AppendAttribute("Version", this.ItemVersion);
					xmlItemSecuritySettings.AppendAttribute("ItemInheritsSecurity", this.ItemInheritSecurity);
					xmlItemSecuritySettings.AppendAttribute("ItemInheritsSecurityFrom", this.ItemInheritSecurityTitle);
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityUsers.Rows)
					{
						
						XmlElement xmlItemSecuritySetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
						xmlItemSecuritySettings.AppendChild(xmlItemSecuritySetting);
						
						xmlItemSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlItemSecuritySetting.AppendAttribute("Type", "Security User");
						xmlItemSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSecurityGroups.Rows)
					{
						
						XmlElement xmlItemSecuritySetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
						xmlItemSecuritySettings.AppendChild(xmlItemSecuritySetting);
						
						xmlItemSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlItemSecuritySetting.AppendAttribute("Type", "Security Group");
						xmlItemSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
					
					foreach(System.Data.DataRow dr in this.DataTableSharePointGroups.Rows)
					{
						
						XmlElement xmlItemSecuritySetting = xmlParent.OwnerDocument.CreateElement("ItemSecuritySetting");
						xmlItemSecuritySettings.AppendChild(xmlItemSecuritySetting);
						
						xmlItemSecuritySetting.AppendAttribute("Name", dr.GetStringValue("DisplayName"));
						xmlItemSecuritySetting.AppendAttribute("Type", "SharePoint Group");
						xmlItemSecuritySetting.AppendAttribute("PermissionLevels", dr.GetStringValue("Permissions"));
						
					}
				}
			}
			#endregion
			
			#region [= PROCESS OBJECT - SHAREPOINT GROUPS =]
			/// <summary>
			/// Writes one SharePointGroup per row of the SharePoint group permission table, copying
			/// its ID, names, permissions and web and management URLs. The image URL is prefixed
			/// with a fixed host.
			/// </summary>
			private void AddXmlSharePointGroupsNode(XmlElement xmlParent)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlSharePointGroups = xmlParent.OwnerDocument.CreateElement("SharePointGroups");
				xmlParent.AppendChild(xmlSharePointGroups);
				
				foreach(System.Data.DataRow dr in this.DataTableSharePointGroups.Rows)
				{
					
					XmlElement xmlSharePointGroup = xmlParent.OwnerDocument.CreateElement("SharePointGroup");
					xmlSharePointGroups.AppendChild(xmlSharePointGroup);
					
					xmlSharePointGroup.AppendAttribute("GroupID", dr.GetIntValue("GroupID"));
					xmlSharePointGroup.AppendAttribute("DisplayName", dr.GetStringValue("DisplayName"));
					xmlSharePointGroup.AppendAttribute("Permissions", dr.GetStringValue("Permissions"));
					xmlSharePointGroup.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", dr.GetStringValue("ImageUrl")));
					xmlSharePointGroup.AppendAttribute("WebTitle", dr.GetStringValue("WebTitle"));
					xmlSharePointGroup.AppendAttribute("WebUrl", dr.GetStringValue("WebUrl"));
					xmlSharePointGroup.AppendAttribute("Description", dr.GetStringValue("Description"));
					xmlSharePointGroup.AppendAttribute("EditPermissionsUrl", dr.GetStringValue("EditPermissionsUrl"));
					xmlSharePointGroup.AppendAttribute("ViewMembersUrl", dr.GetStringValue("ViewMembersUrl"));
					xmlSharePointGroup.AppendAttribute("EditSettingUrl", dr.GetStringValue("EditSettingUrl"));
				}
			}
			#endregion
			
			#region [= PROCESS OBJECT - PERMISSION LEVELS =]
			
			// Permission level/policy support methods
			private void AddXmlPermissionLevelsNodeObjectPermission(XmlElement xmlParent)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// The element is named RolePermissions for a web with its own permission levels
				// and InheritedRoles otherwise. Only the first kind gets one RolePermissionGroup
				// per role, with that role's sorted permissions.
				string nodeName = "";
				
				if(this.SPWebObject.HasUniqueRoleDefinitions)
				{
					nodeName = "RolePermissions";
				}else{
					nodeName = "InheritedRoles";
				}
				
				XmlElement xmlRolePermissions = xmlParent.OwnerDocument.CreateElement(nodeName);
				xmlParent.AppendChild(xmlRolePermissions);
				
				xmlRolePermissions.AppendAttribute("DoesPermissionLevelsNotInherit", this.SPWebObject.HasUniqueRoleDefinitions);
				xmlRolePermissions.AppendAttribute("SiteName", this.SPWebObject.Title);
				xmlRolePermissions.AppendAttribute("SiteUrl", this.SPWebObject.Url);
				
				if(this.SPWebObject.HasUniqueRoleDefinitions)
				{
					// RoleDefinitionsData is filled only when ShowPermissionLevels is set, the
					// same flag that leads to this method.
					foreach(RoleDefinitionData roleDefinitionData in this.RoleDefinitionsData)
					{
						
						XmlElement xmlRolePermissionGroup = xmlRolePermissions.OwnerDocument.CreateElement("RolePermissionGroup");
						xmlRolePermissions.AppendChild(xmlRolePermissionGroup);
						
						xmlRolePermissionGroup.AppendAttribute("RoleName", roleDefinitionData.Name);
						
						System.Data.DataTable permissionsTable = this.GetRolePermissionsDataTable(roleDefinitionData);
						
						foreach(System.Data.DataRow dr in permissionsTable.Rows)
						{
							
							XmlElement xmlRolePermission = xmlRolePermissions.OwnerDocument.CreateElement("RolePermission");
							xmlRolePermissionGroup.AppendChild(xmlRolePermission);
							
							xmlRolePermission.AppendAttribute("PermissionName", dr["PermissionName"].ToString());
							xmlRolePermission.AppendAttribute("PermissionDescription", dr["PermissionDescription"].ToString());
							xmlRolePermission.AppendAttribute("PermissionType", dr["PermissionType"].ToString());
							
							
						}
					}
					
				}
			}
			#endregion
			
			#region [= PROCESS OBJECT - SHAREPOINT GROUP MEMBERSHIPS =]
			/// <summary>
			/// Writes the site collection's title and URL, then each collected SharePoint group
			/// with its member rows. The cached site is disposed by the using.
			/// </summary>
			private void AddXmlSharePointGroupMembershipsNode(XmlElement xmlParent, ApplicationManager appManager)
			{
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlSharePointGroupMemberships = xmlParent.OwnerDocument.CreateElement("SharePointGroupMemberships");
				xmlParent.AppendChild(xmlSharePointGroupMemberships);
				
				string webTitle, webUrl;
				
				// Without an appManager, the title and URL attributes are left out entirely. A
				// null site writes both as empty strings.
				if(appManager != null)
				{
					webTitle = "";
					webUrl = "";
					
					using(SPSite site = appManager.GetCacheSite(this.SiteGuid))
					{
						if(site != null){
							webUrl = site.Url;
							webTitle = site.RootWeb.Title;
						}
						
						xmlSharePointGroupMemberships.AppendAttribute("SiteColTitle", webTitle);
						xmlSharePointGroupMemberships.AppendAttribute("SiteColUrl", webUrl);
					}
					
				}
				
				foreach(AuditSharePointGroup sg in this.SharePointGroupsMembers)
				{
					
					XmlElement xmlSharePointGroup = xmlSharePointGroupMemberships.OwnerDocument.CreateElement("SharePointGroup");
					xmlSharePointGroupMemberships.AppendChild(xmlSharePointGroup);
					
					xmlSharePointGroup.AppendAttribute("ImageUrl", "http://intranet.example/_layouts/spem/assets/images/spgroup.png");
					xmlSharePointGroup.AppendAttribute("DisplayName", sg.Name);
					xmlSharePointGroup.AppendAttribute("MemberCount", sg.MembersCount);
					xmlSharePointGroup.AppendAttribute("Permissions", sg.Permissions);
					
					xmlSharePointGroup.AppendAttribute("DisplayName", sg.Name);
					
					foreach(System.Data.DataRow dr in sg.DataTableMembers.Rows)
					{
						XmlElement xmlSharePointGroupMember = xmlSharePointGroupMemberships.OwnerDocument.CreateElement("SharePointGroupMember");
						xmlSharePointGroup.AppendChild(xmlSharePointGroupMember);
						
						xmlSharePointGroupMember.AppendAttribute("UserID", dr.GetIntValue("UserID"));
						xmlSharePointGroupMember.AppendAttribute("AccountName", dr.GetStringValue("AccountName"));
						xmlSharePointGroupMember.AppendAttribute("DisplayName", dr.GetStringValue("DisplayName"));
						xmlSharePointGroupMember.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", dr.GetStringValue("ImageUrl")));
						xmlSharePointGroupMember.AppendAttribute("WebTitle", dr.GetStringValue("WebTitle"));
						xmlSharePointGroupMember.AppendAttribute("WebUrl", dr.GetStringValue("WebUrl"));
						xmlSharePointGroupMember.AppendAttribute("EditPermissionsUrl", dr.GetStringValue("EditPermissionsUrl"));
						xmlSharePointGroupMember.AppendAttribute("ViewUserUrl", dr.GetStringValue("ViewUserUrl"));
						xmlSharePointGroupMember.AppendAttribute("EditUserUrl", dr.GetStringValue("EditUserUrl"));
						xmlSharePointGroupMember.AppendAttribute("IsSecurityGroup", dr.GetBoolValue("IsSecurityGroup") ? "Yes" : "No");
						
					}
				}
			}
			#endregion
			
			#region [= PROCESS OBJECT - Site Collection Admins =]
			
			/// <summary>
			/// Writes the site collection's title and URL, then one SiteCollectionAdministrator per
			/// row of the admin table, with Yes or No for domain groups.
			/// </summary>
			private void AddXmlSiteAdminsNode(XmlElement xmlParent, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlSiteCollectionAdministrators = xmlParent.OwnerDocument.CreateElement("SiteCollectionAdministrators");
				xmlParent.AppendChild(xmlSiteCollectionAdministrators);
				
				string webTitle, webUrl;
				
				if(appManager != null)
				{
					webTitle = "";
					webUrl = "";
					
					using(SPSite site = appManager.GetCacheSite(this.SiteGuid))
					{
						
						if(site != null){
							webUrl = site.Url;
							webTitle = site.RootWeb.Title;
						}
						
						xmlSiteCollectionAdministrators.AppendAttribute("SiteTitle", webTitle);
						xmlSiteCollectionAdministrators.AppendAttribute("SiteUrl", webUrl);
					}
					
				}
				
				foreach(System.Data.DataRow dr in this.DataTableSiteCollectionAdmins.Rows)
				{
					
					XmlElement xmlSiteCollectionAdministrator = xmlSiteCollectionAdministrators.OwnerDocument.CreateElement("SiteCollectionAdministrator");
					xmlSiteCollectionAdministrators.AppendChild(xmlSiteCollectionAdministrator);
					
					xmlSiteCollectionAdministrator.AppendAttribute("UserID", dr.GetIntValue("UserID"));
					xmlSiteCollectionAdministrator.AppendAttribute("AccountName", dr.GetStringValue("AccountName"));
					xmlSiteCollectionAdministrator.AppendAttribute("DisplayName", dr.GetStringValue("DisplayName"));
					xmlSiteCollectionAdministrator.AppendAttribute("IsDomainGroup", dr.GetBoolValue("IsDomainGroup") ? "Yes" : "No");
					xmlSiteCollectionAdministrator.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", dr.GetStringValue("ImageUrl")));
					xmlSiteCollectionAdministrator.AppendAttribute("WebTitle", dr.GetStringValue("WebTitle"));
					xmlSiteCollectionAdministrator.AppendAttribute("WebUrl", dr.GetStringValue("WebUrl"));
				}
			}
			#endregion
			
			#region [= PROCESS OBJECT - WEB APPLICATION POLICIES =]
			// Web App Policies support methods
			private void AddXmlWebAppPoliciesNode(XmlElement xmlParent, ApplicationManager appManager)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				// Creates the WebApplicationPolicies element with the web application's display
				// name and default URL, then adds one WebApplicationPolicy per row of the policy
				// table. An error while reading the name or URL is ignored and leaves those
				// attributes off.
				XmlElement xmlWebAppPolicies = xmlParent.OwnerDocument.CreateElement("WebApplicationPolicies");
				
				if(appManager != null)
				{
					SPWebApplication webApp = appManager.GetWebApplicationByLinq(this.WebAppGuid);
					
					try{
						string webTitle = "";
						string webUrl = "";
						
						if(webApp != null)
						{
							webTitle = webApp.DisplayName;
							webUrl = webApp.GetDefaultUrl();
						}
						
						xmlWebAppPolicies.AppendAttribute("WebTitle", webTitle);
						xmlWebAppPolicies.AppendAttribute("WebUrl", webUrl);
					}catch{}finally{
						if(webApp != null)
						{
							GC.SuppressFinalize(webApp);
							webApp = null;
						}
					}
				}
				
				xmlParent.AppendChild(xmlWebAppPolicies);
				
				foreach(System.Data.DataRow dr in this.DataTableWebApplicationPolicies.Rows)
				{
					
					XmlElement xmlWebAppPolicy = xmlWebAppPolicies.OwnerDocument.CreateElement("WebApplicationPolicy");
					xmlWebAppPolicies.AppendChild(xmlWebAppPolicy);
					
					xmlWebAppPolicy.AppendAttribute("AccountName", dr.GetStringValue("AccountName"));
					xmlWebAppPolicy.AppendAttribute("DisplayName", dr.GetStringValue("DisplayName"));
					xmlWebAppPolicy.AppendAttribute("Permissions", dr.GetStringValue("Permissions"));
					xmlWebAppPolicy.AppendAttribute("IsSecurity", dr.GetBoolValue("IsSecurity") ? "Yes" : "No");
					xmlWebAppPolicy.AppendAttribute("ImageUrl", string.Format("http://intranet.example{0}", dr.GetStringValue("ImageUrl")));
					xmlWebAppPolicy.AppendAttribute("WebTitle", dr.GetStringValue("WebTitle"));
					xmlWebAppPolicy.AppendAttribute("WebUrl", dr.GetStringValue("WebUrl"));
				}
			}
			
			/// <summary>
			/// Splits the comma-separated policy role names and writes each one with its grant and
			/// deny details from GetPermissionPolicyDataTable. Empty pieces are skipped. The
			/// container element is added before the split, so it is present even when the split
			/// throws.
			/// </summary>
			private void AddXmlWebAppPermissionPoliciesNode(XmlElement xmlParent)
			{
				
				if(this.stopwatchProcess.ElapsedMilliseconds > this.TimeOutLimited)
				{
					throw new Exception("Process is timeout.");
				}
				
				XmlElement xmlWebAppPermissionPolicies = xmlParent.OwnerDocument.CreateElement("WebAppPermissionPolicies");
				
				xmlParent.AppendChild(xmlWebAppPermissionPolicies);
				
				string[] policies = this.WebApplicationPermissionPolicies.Split(new Char[] { ',' });
				
				foreach(var p in policies)
				{
					if(!string.IsNullOrEmpty(p))
					{
						XmlElement xmlWebAppPermissionPolicy = xmlParent.OwnerDocument.CreateElement("WebAppPermissionPolicy");
						xmlWebAppPermissionPolicies.AppendChild(xmlWebAppPermissionPolicy);
						
						xmlWebAppPermissionPolicy.AppendAttribute("PermissionPolicyName", p);
						
						System.Data.DataTable permissionsTable = this.GetPermissionPolicyDataTable(p);
						
						foreach(System.Data.DataRow dr in permissionsTable.Rows)
						{
							XmlElement xmlPermissionPolicyDetail = xmlParent.OwnerDocument.CreateElement("PermissionPolicyDetail");
							xmlWebAppPermissionPolicy.AppendChild(xmlPermissionPolicyDetail);
							
							xmlPermissionPolicyDetail.AppendAttribute("PermissionPolicyDisplayName", dr["PermissionPolicyDisplayName"].ToString());
							xmlPermissionPolicyDetail.AppendAttribute("PermissionPolicyState", dr["PermissionPolicyState"].ToString());
							xmlPermissionPolicyDetail.AppendAttribute("PermissionPolicyDescription", dr["PermissionPolicyDescription"].ToString());
							xmlPermissionPolicyDetail.AppendAttribute("PermissionPolicyType", dr["PermissionPolicyType"].ToString());
						}
					}
				}
			}
			#endregion
			
			/// <summary>
			/// Disposes and clears every DataTable property that is set; any exception is ignored.
			/// The web and list references held by this instance are left as they are.
			/// </summary>
			public void Dispose()
			{
				try{
					
					if(this.DataTableCurrentRolePermissions != null)
					{
						this.DataTableCurrentRolePermissions.Dispose();
						this.DataTableCurrentRolePermissions = null;
					}
					
					if(this.DataTableCurrentSecurityGroupMembers != null)
					{
						this.DataTableCurrentSecurityGroupMembers.Dispose();
						this.DataTableCurrentSecurityGroupMembers = null;
					}
					
					if(this.DataTableCurrentSPGroupMembers != null)
					{
						this.DataTableCurrentSPGroupMembers.Dispose();
						this.DataTableCurrentSPGroupMembers = null;
					}
					
					if(this.DataTableRoles != null)
					{
						this.DataTableRoles.Dispose();
						this.DataTableRoles = null;
					}
					
					if(this.DataTableSecurityGroups != null)
					{
						this.DataTableSecurityGroups.Dispose();
						this.DataTableSecurityGroups = null;
					}
					
					if(this.DataTableSecurityUsers != null)
					{
						this.DataTableSecurityUsers.Dispose();
						this.DataTableSecurityUsers = null;
					}
					
					if(this.DataTableSharePointGroups != null)
					{
						this.DataTableSharePointGroups.Dispose();
						this.DataTableSharePointGroups = null;
					}
					
					if(this.DataTableSiteCollectionAdmins != null)
					{
						this.DataTableSiteCollectionAdmins.Dispose();
						this.DataTableSiteCollectionAdmins = null;
					}
					
					if(this.DataTableWebApplicationPolicies != null)
					{
						this.DataTableWebApplicationPolicies.Dispose();
						this.DataTableWebApplicationPolicies = null;
					}
					
					GC.SuppressFinalize(this);
				}catch{
				}
			}

			#endregion
		
		}
		
		#endregion

		#endregion
	}
}
