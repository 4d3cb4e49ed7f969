/*
 * Maps SharePoint objects to icon paths under the site's layouts folder, and maps some of those
 * paths back to localized accessibility text and tooltips. Every icon is a public const string, so
 * callers and the switch statements below can use them as compile-time case labels. The image-URL
 * methods and GetFeatureIconUrl pick a path from template IDs, configuration IDs, guid comparisons
 * or a feature-type string. GetIconMeaning and GetIconToolTip take such a path together with an
 * object type and look up text in the resource class aliased as ImagePathResource. The class holds
 * no state, so its static methods can be called in any order.
 */
using System;
using ImagePathResource = FENSAREX.SharePoint.Core.SPEM.Resources.ImagePath;

namespace FENSAREX.SharePoint.Core.SPEM
{
    /// <summary>
    /// Provides constant strings for SharePoint Management Images.
    /// </summary>
    public class ImagePath
    {
        #region Images Directories

        /// <summary>
        /// SharePoint Images Directory.
        /// </summary>
        public const string SharePointImagesDir = "/_layouts/images/";

        #endregion
        
        #region Constants (Management Images)

        /// <summary>
        /// Icons from here down to Yield sit directly in the spem images folder, with no size
        /// subfolder. All path values in this class are lowercase, and GetIconMeaning and
        /// GetIconToolTip rely on that because they lowercase the incoming path before comparing it
        /// with these constants. Because they are const, their values are copied into every
        /// assembly compiled against them, so changing a path also means rebuilding those callers.
        /// </summary>
        public const string About = "/_layouts/spem/assets/images/about.png";
        /// <summary>
        /// Access shares its file, access.png, with ItemAccessGreen and ListAccessGreen. Changing
        /// one of these values without the others leaves them pointing at different images.
        /// </summary>
        public const string Access = "/_layouts/spem/assets/images/access.png";
        public const string ADComputer = "/_layouts/spem/assets/images/adcomputer.png";
        public const string ADContainer = "/_layouts/spem/assets/images/adcontainer.png";
        public const string Add = "/_layouts/spem/assets/images/add.png";
        /// <summary>
        /// ADDisabled has the same value as SecurityDisabled further down. ADGroup, ADUser,
        /// ADNotFound and ADUserNotFound likewise have Security-named counterparts with identical
        /// paths.
        /// </summary>
        public const string ADDisabled = "/_layouts/spem/assets/images/addisabled.png";
        public const string ADDomain = "/_layouts/spem/assets/images/addomain.png";
        public const string ADDomainAdd = "/_layouts/spem/assets/images/addomainadd.png";
        public const string ADDomainCancel = "/_layouts/spem/assets/images/addomaincancel.png";
        public const string ADDomainController = "/_layouts/spem/assets/images/addomaincontroller.png";
        public const string ADDomainDelete = "/_layouts/spem/assets/images/addomaindelete.png";
        public const string ADDomainEdit = "/_layouts/spem/assets/images/addomainedit.png";
        public const string ADDomainImport = "/_layouts/spem/assets/images/addomainimport.png";
        public const string ADDomainSearch = "/_layouts/spem/assets/images/addomainsearch.png";
        public const string ADDomainUpdate = "/_layouts/spem/assets/images/addomainupdate.png";
        public const string ADForest = "/_layouts/spem/assets/images/adforest.png";
        public const string ADGroup = "/_layouts/spem/assets/images/adgroup.png";
        public const string ADGroupEmbedded = "/_layouts/spem/assets/images/adgroupembedded.png";
        public const string ADNotFound = "/_layouts/spem/assets/images/adnotfound.png";
        public const string ADOrgUnit = "/_layouts/spem/assets/images/adorgunit.png";
        public const string ADUser = "/_layouts/spem/assets/images/aduser.png";
        public const string ADUserAdmin = "/_layouts/spem/assets/images/aduseradmin.png";
        public const string ADUserDown = "/_layouts/spem/assets/images/aduserdown.png";
        public const string ADUserEmbedded = "/_layouts/spem/assets/images/aduserembedded.png";
        public const string ADUserNotFound = "/_layouts/spem/assets/images/adusernotfound.png";
        public const string ADUserSiteAdmin = "/_layouts/spem/assets/images/adusersiteadmin.png";
        public const string Alert = "/_layouts/spem/assets/images/alert.png";
        public const string ArrowRight = "/_layouts/spem/assets/images/arrowright.png";
        public const string Backup = "/_layouts/spem/assets/images/backup.png";
        /// <summary>
        /// The Ball, Check, Flag, Square, Star and Triangle families each come in colour variants
        /// named by suffix, and each variant has its own file.
        /// </summary>
        public const string BallBlue = "/_layouts/spem/assets/images/ballblue.png";
        public const string BallGreen = "/_layouts/spem/assets/images/ballgreen.png";
        public const string BallGrey = "/_layouts/spem/assets/images/ballgrey.png";
        public const string BallRed = "/_layouts/spem/assets/images/ballred.png";
        public const string BallYellow = "/_layouts/spem/assets/images/ballyellow.png";
        /// <summary>
        /// Blank is the starting value in the guid-taking image-URL methods. In every one of them a
        /// later branch overwrites it, so it is never what they return.
        /// </summary>
        public const string Blank = "/_layouts/spem/assets/images/blank.png";
        public const string Calendar = "/_layouts/spem/assets/images/calendar.png";
        public const string Cancel = "/_layouts/spem/assets/images/cancel.png";
        public const string CentralAdmin = "/_layouts/spem/assets/images/centraladmin.png";
        public const string CheckBlue = "/_layouts/spem/assets/images/checkblue.png";
        public const string CheckGreen = "/_layouts/spem/assets/images/checkgreen.png";
        public const string CheckRed = "/_layouts/spem/assets/images/checkred.png";
        public const string Close = "/_layouts/spem/assets/images/close.png";
        /// <summary>
        /// The CompareMatch set appears at this base level and again under the 24, 32 and 48
        /// subfolders, where each file name carries the folder's number as a suffix.
        /// </summary>
        public const string CompareMatchNone = "/_layouts/spem/assets/images/comparematchnone.png";
        public const string CompareMatchOk = "/_layouts/spem/assets/images/comparematchok.png";
        public const string CompareMatchPermissions = "/_layouts/spem/assets/images/comparematchpermissions.png";
        public const string CompareMatchProperties = "/_layouts/spem/assets/images/comparematchproperties.png";
        public const string ContentType = "/_layouts/spem/assets/images/contenttype.png";
        public const string Database = "/_layouts/spem/assets/images/database.png";
        public const string DatabaseDisabled = "/_layouts/spem/assets/images/databasedisabled.png";
        public const string DatabaseOffline = "/_layouts/spem/assets/images/databaseoffline.png";
        public const string DatabaseOnline = "/_layouts/spem/assets/images/databaseonline.png";
        public const string DatabaseProvisioning = "/_layouts/spem/assets/images/databaseprovisioning.png";
        public const string DatabaseUnProvisioning = "/_layouts/spem/assets/images/databaseunprovisioning.png";
        public const string DatabaseUpgrading = "/_layouts/spem/assets/images/databaseupgrading.png";
        public const string Delete = "/_layouts/spem/assets/images/delete.png";
        public const string DeleteRecursive = "/_layouts/spem/assets/images/deleterecursive.png";
        public const string Diagram = "/_layouts/spem/assets/images/diagram.png";
        public const string Document = "/_layouts/spem/assets/images/document.png";
        public const string DocumentDeleted = "/_layouts/spem/assets/images/documentdeleted.png";
        public const string DocumentDraft = "/_layouts/spem/assets/images/documentdraft.png";
        public const string DocumentPublished = "/_layouts/spem/assets/images/documentpublished.png";
        public const string DocumentVersion = "/_layouts/spem/assets/images/documentversion.png";
        public const string Email = "/_layouts/spem/assets/images/email.png";
        public const string Eraser = "/_layouts/spem/assets/images/eraser.png";
        public const string Error = "/_layouts/spem/assets/images/error.png";
        public const string ErrorLog = "/_layouts/spem/assets/images/errorlog.png";
        public const string ErrorLogBack = "/_layouts/spem/assets/images/errorlogback.png";
        public const string ErrorLogClear = "/_layouts/spem/assets/images/errorlogclear.png";
        public const string ErrorLogView = "/_layouts/spem/assets/images/errorlogview.png";
        public const string Event = "/_layouts/spem/assets/images/event.png";
        public const string Excel = "/_layouts/spem/assets/images/excel.png";
        public const string Exit = "/_layouts/spem/assets/images/exit.png";
        public const string Export = "/_layouts/spem/assets/images/export.png";
        public const string ExportCSV = "/_layouts/spem/assets/images/exportcsv.png";
        public const string ExportPDF = "/_layouts/spem/assets/images/exportpdf.png";
        public const string ExportRTF = "/_layouts/spem/assets/images/exportrtf.png";
        public const string ExportXLS = "/_layouts/spem/assets/images/exportxls.png";
        public const string Farm = "/_layouts/spem/assets/images/farm.png";
        public const string Feature = "/_layouts/spem/assets/images/feature.png";
        public const string FeatureActive = "/_layouts/spem/assets/images/featureactive.png";
        public const string FeatureGeneral = "/_layouts/spem/assets/images/featuregeneral.png";
        public const string FeatureInActive = "/_layouts/spem/assets/images/featureinactive.png";
        public const string FeatureInstall = "/_layouts/spem/assets/images/featureinstall.png";
        public const string FeatureInstalled = "/_layouts/spem/assets/images/featureinstalled.png";
        public const string FeatureManager = "/_layouts/spem/assets/images/featuremanager.png";
        public const string FeatureNotInstalled = "/_layouts/spem/assets/images/featurenotinstalled.png";
        public const string FeatureSave = "/_layouts/spem/assets/images/featuresave.png";
        public const string FeatureUnActive = "/_layouts/spem/assets/images/featureunactive.png";
        public const string FeatureUnInstall = "/_layouts/spem/assets/images/featureuninstall.png";
        public const string FeatureView = "/_layouts/spem/assets/images/featureview.png";
        public const string Field = "/_layouts/spem/assets/images/field.png";
        public const string FileXml = "/_layouts/spem/assets/images/filexml.png";
        public const string Find = "/_layouts/spem/assets/images/find.png";
        public const string FindAgain = "/_layouts/spem/assets/images/findagain.png";
        public const string FindNext = "/_layouts/spem/assets/images/findnext.png";
        public const string FindPrevious = "/_layouts/spem/assets/images/findprevious.png";
        public const string FlagBlue = "/_layouts/spem/assets/images/flagblue.png";
        public const string FlagGreen = "/_layouts/spem/assets/images/flaggreen.png";
        public const string FlagGrey = "/_layouts/spem/assets/images/flaggrey.png";
        public const string FlagRed = "/_layouts/spem/assets/images/flagred.png";
        public const string FlagYellow = "/_layouts/spem/assets/images/flagyellow.png";
        /// <summary>
        /// Folder is the value GetFolderImageUrl returns for every input.
        /// </summary>
        public const string Folder = "/_layouts/spem/assets/images/folder.png";
        public const string FolderDatabases = "/_layouts/spem/assets/images/folderdatabases.png";
        public const string FolderFeatures = "/_layouts/spem/assets/images/folderfeatures.png";
        public const string FolderJobs = "/_layouts/spem/assets/images/folderjobs.png";
        public const string FolderJobsDefs = "/_layouts/spem/assets/images/folderjobsdefs.png";
        public const string FolderOpen = "/_layouts/spem/assets/images/folderopen.png";
        public const string FolderPolicies = "/_layouts/spem/assets/images/folderpolicies.png";
        public const string FolderServers = "/_layouts/spem/assets/images/folderservers.png";
        public const string FolderSiteCollections = "/_layouts/spem/assets/images/foldersitecollections.png";
        public const string FolderSiteDefCategory = "/_layouts/spem/assets/images/foldersitedefcategory.png";
        public const string FolderSiteDefs = "/_layouts/spem/assets/images/foldersitedefs.png";
        public const string FolderSolutions = "/_layouts/spem/assets/images/foldersolutions.png";
        public const string FolderWebApps = "/_layouts/spem/assets/images/folderwebapps.png";
        public const string Forbidden = "/_layouts/spem/assets/images/forbidden.png";
        public const string Help = "/_layouts/spem/assets/images/help.png";
        public const string History = "/_layouts/spem/assets/images/history.png";
        public const string Home = "/_layouts/spem/assets/images/home.png";
        public const string Import = "/_layouts/spem/assets/images/import.png";
        public const string Info = "/_layouts/spem/assets/images/info.png";
        public const string InfoPopup = "/_layouts/spem/assets/images/infopopup.png";
        public const string InternetExplorer = "/_layouts/spem/assets/images/internetexplorer.png";
        /// <summary>
        /// Item is the value GetItemImageUrl returns for every input.
        /// </summary>
        public const string Item = "/_layouts/spem/assets/images/item.png";
        /// <summary>
        /// The ItemAccess and ListAccess constants reuse the files of Access, PathAccess, NoAccess
        /// and LimitedAccess instead of having images of their own. The Item and List blocks in
        /// GetIconMeaning and GetIconToolTip use the Green, Yellow and Red members as case labels.
        /// The labels inside one switch block must therefore stay distinct: giving two of them the
        /// same value would stop that switch from compiling.
        /// </summary>
        public const string ItemAccessGreen = "/_layouts/spem/assets/images/access.png";
        public const string ItemAccessPath = "/_layouts/spem/assets/images/pathaccess.png";
        public const string ItemAccessRed = "/_layouts/spem/assets/images/noaccess.png";
        public const string ItemAccessYellow = "/_layouts/spem/assets/images/limitedaccess.png";
        /// <summary>
        /// ItemInherit, Inherit and ListInherit all resolve to inherit.png.
        /// </summary>
        public const string ItemInherit = "/_layouts/spem/assets/images/inherit.png";
        /// <summary>
        /// ItemUnique has its own file, itemunique.png, which differs from Unique. The Item
        /// branches of GetIconMeaning and GetIconToolTip match Unique, so a path equal to
        /// ItemUnique produces empty text there.
        /// </summary>
        public const string ItemUnique = "/_layouts/spem/assets/images/itemunique.png";
        public const string ItemView = "/_layouts/spem/assets/images/itemview.png";
        public const string Inherit = "/_layouts/spem/assets/images/inherit.png";
        public const string Job = "/_layouts/spem/assets/images/job.png";
        public const string JobAdd = "/_layouts/spem/assets/images/jobadd.png";
        public const string JobDefinition = "/_layouts/spem/assets/images/jobdefinition.png";
        public const string JobDisable = "/_layouts/spem/assets/images/jobdisable.png";
        public const string JobDisabled = "/_layouts/spem/assets/images/jobdisabled.png";
        public const string JobEnable = "/_layouts/spem/assets/images/jobenable.png";
        public const string JobExecute = "/_layouts/spem/assets/images/jobexecute.png";
        public const string JobRunning = "/_layouts/spem/assets/images/jobrunning.png";
        public const string LibraryDataConnection = "/_layouts/spem/assets/images/librarydataconnection.png";
        public const string LibraryDocuments = "/_layouts/spem/assets/images/librarydocuments.png";
        public const string LibraryForm = "/_layouts/spem/assets/images/libraryform.png";
        /// <summary>
        /// LibraryImage is the value GetLibraryImageUrl returns on every call.
        /// </summary>
        public const string LibraryImage = "/_layouts/spem/assets/images/libraryimage.png";
        public const string LibrarySlide = "/_layouts/spem/assets/images/libraryslide.png";
        public const string LibraryTranslationMgmt = "/_layouts/spem/assets/images/librarytranslationmgmt.png";
        public const string LibraryXmlForm = "/_layouts/spem/assets/images/libraryxmlform.png";
        public const string LicenseImport = "/_layouts/spem/assets/images/licenseimport.png";
        public const string LicenseSave = "/_layouts/spem/assets/images/licensesave.png";
        public const string LicenseValidate = "/_layouts/spem/assets/images/licensevalidate.png";
        /// <summary>
        /// LimitedAccess has the same value as ItemAccessYellow and ListAccessYellow, so an icon
        /// set through any of the three is recognized by the Yellow case labels in the lookup
        /// methods.
        /// </summary>
        public const string LimitedAccess = "/_layouts/spem/assets/images/limitedaccess.png";
        /// <summary>
        /// List is the value GetListImageUrl returns for every pair of guids.
        /// </summary>
        public const string List = "/_layouts/spem/assets/images/list.png";
        public const string ListAccessGreen = "/_layouts/spem/assets/images/access.png";
        public const string ListAccessPath = "/_layouts/spem/assets/images/pathaccess.png";
        public const string ListAccessRed = "/_layouts/spem/assets/images/noaccess.png";
        public const string ListAccessYellow = "/_layouts/spem/assets/images/limitedaccess.png";
        public const string ListAgenda = "/_layouts/spem/assets/images/listagenda.png";
        public const string ListAnnouncements = "/_layouts/spem/assets/images/listannouncements.png";
        public const string ListCategory = "/_layouts/spem/assets/images/listcategory.png";
        public const string ListComments = "/_layouts/spem/assets/images/listcomments.png";
        public const string ListContacts = "/_layouts/spem/assets/images/listcontacts.png";
        public const string ListDatasheet = "/_layouts/spem/assets/images/listdatasheet.png";
        public const string ListDecision = "/_layouts/spem/assets/images/listdecision.png";
        public const string ListDiscussionBoard = "/_layouts/spem/assets/images/listdiscussionboard.png";
        public const string ListEvents = "/_layouts/spem/assets/images/listevents.png";
        public const string ListGeneric = "/_layouts/spem/assets/images/listgeneric.png";
        public const string ListInherit = "/_layouts/spem/assets/images/inherit.png";
        public const string ListIssues = "/_layouts/spem/assets/images/listissues.png";
        public const string ListItem = "/_layouts/spem/assets/images/listitem.png";
        public const string ListKpi = "/_layouts/spem/assets/images/listkpi.png";
        public const string ListLinks = "/_layouts/spem/assets/images/listlinks.png";
        public const string ListObject = "/_layouts/spem/assets/images/listobject.png";
        public const string ListPortalListings = "/_layouts/spem/assets/images/listportallistings.png";
        public const string ListPosts = "/_layouts/spem/assets/images/listposts.png";
        public const string ListProjectTasks = "/_layouts/spem/assets/images/listprojecttasks.png";
        public const string ListReports = "/_layouts/spem/assets/images/listreports.png";
        public const string ListSurvey = "/_layouts/spem/assets/images/listsurvey.png";
        public const string ListTasks = "/_layouts/spem/assets/images/listtasks.png";
        public const string ListTextBox = "/_layouts/spem/assets/images/listtextbox.png";
        public const string ListTranslationMgmt = "/_layouts/spem/assets/images/listtranslationmgmt.png";
        /// <summary>
        /// ListUnique reuses unique.png, the same file as Unique. In GetIconMeaning and
        /// GetIconToolTip, that one path therefore yields list text or item text depending only on
        /// the object type passed in.
        /// </summary>
        public const string ListUnique = "/_layouts/spem/assets/images/unique.png";
        public const string ListWorkFlowHistory = "/_layouts/spem/assets/images/listworkflowhistory.png";
        public const string Log = "/_layouts/spem/assets/images/log.png";
        public const string MagicWand = "/_layouts/spem/assets/images/magicwand.png";
        /// <summary>
        /// MenuItemAction and MenuItemReport are the only two non-empty values GetFeatureIconUrl
        /// can return.
        /// </summary>
        public const string MenuItemAction = "/_layouts/spem/assets/images/menuitemaction.png";
        public const string MenuItemHelp = "/_layouts/spem/assets/images/menuitemhelp.png";
        public const string MenuItemHome = "/_layouts/spem/assets/images/menuitemhome.png";
        public const string MenuItemLink = "/_layouts/spem/assets/images/menuitemlink.png";
        public const string MenuItemReport = "/_layouts/spem/assets/images/menuitemreport.png";
        /// <summary>
        /// MenuSharePoint and SP16 both resolve to sp16.png.
        /// </summary>
        public const string MenuSharePoint = "/_layouts/spem/assets/images/sp16.png";
        public const string New = "/_layouts/spem/assets/images/new.png";
        public const string Next = "/_layouts/spem/assets/images/next.png";
        /// <summary>
        /// NoAccess has the same value as ItemAccessRed and ListAccessRed, which makes it match the
        /// Red case labels in the lookup methods.
        /// </summary>
        public const string NoAccess = "/_layouts/spem/assets/images/noaccess.png";
        public const string Ok = "/_layouts/spem/assets/images/ok.png";
        /// <summary>
        /// PathAccess is shared with ItemAccessPath and ListAccessPath. None of these appears as a
        /// case label in the lookup methods, so this path always yields empty text there.
        /// </summary>
        public const string PathAccess = "/_layouts/spem/assets/images/pathaccess.png";
        public const string Policy = "/_layouts/spem/assets/images/policy.png";
        public const string PolicyAccess = "/_layouts/spem/assets/images/policyaccess.png";
        public const string PolicyDeny = "/_layouts/spem/assets/images/policydeny.png";
        public const string PolicyMixed = "/_layouts/spem/assets/images/policymixed.png";
        public const string PolicyRole = "/_layouts/spem/assets/images/policyrole.png";
        public const string Previous = "/_layouts/spem/assets/images/previous.png";
        public const string Print = "/_layouts/spem/assets/images/print.png";
        public const string PrintPreview = "/_layouts/spem/assets/images/printpreview.png";
        public const string PropertyBag = "/_layouts/spem/assets/images/propertybag.png";
        public const string Redo = "/_layouts/spem/assets/images/redo.png";
        public const string Refresh = "/_layouts/spem/assets/images/refresh.png";
        public const string Replace = "/_layouts/spem/assets/images/replace.png";
        public const string Restore = "/_layouts/spem/assets/images/restore.png";
        public const string RptChart = "/_layouts/spem/assets/images/rptchart.png";
        public const string RptTable = "/_layouts/spem/assets/images/rpttable.png";
        public const string RunWizard = "/_layouts/spem/assets/images/runwizard.png";
        public const string Save = "/_layouts/spem/assets/images/save.png";
        public const string SaveAll = "/_layouts/spem/assets/images/saveall.png";
        public const string SaveAs = "/_layouts/spem/assets/images/saveas.png";
        public const string Search = "/_layouts/spem/assets/images/search.png";
        /// <summary>
        /// The Security constants reuse the AD-named image files, with one exception.
        /// SecurityGroupNotFound points at adgroupnotfound.png, which has no AD-named constant in
        /// this list.
        /// </summary>
        public const string SecurityNotFound = "/_layouts/spem/assets/images/adnotfound.png";
        public const string SecurityDisabled = "/_layouts/spem/assets/images/addisabled.png";
        public const string SecurityGroup = "/_layouts/spem/assets/images/adgroup.png";
        public const string SecurityGroupNotFound = "/_layouts/spem/assets/images/adgroupnotfound.png";
        public const string SecurityUser = "/_layouts/spem/assets/images/aduser.png";
        public const string SecurityUserNotFound = "/_layouts/spem/assets/images/adusernotfound.png";
        public const string Server = "/_layouts/spem/assets/images/server.png";
        public const string Setting = "/_layouts/spem/assets/images/setting.png";
        public const string Settings = "/_layouts/spem/assets/images/settings.png";
        /// <summary>
        /// SharePointGroup and SPGroup share spgroup.png, and SharePointRole has the same value as
        /// SPRole. SharePointNotFound points at spgroupnotfound.png.
        /// </summary>
        public const string SharePointGroup = "/_layouts/spem/assets/images/spgroup.png";
        public const string SharePointNotFound = "/_layouts/spem/assets/images/spgroupnotfound.png";
        public const string SharePointRole = "/_layouts/spem/assets/images/sprole.png";
        public const string SiteAlert = "/_layouts/spem/assets/images/sitealert.png";
        public const string SiteColumn = "/_layouts/spem/assets/images/sitecolumn.png";
        public const string SiteContentType = "/_layouts/spem/assets/images/sitecontenttype.png";
        /// <summary>
        /// The SiteCustom, SiteDoc, SiteMeeting and SitePortal pairs are the icons GetWebImageUrl
        /// chooses between. It takes the Unique member when the web guid equals the security guid
        /// and the Inherited member otherwise.
        /// </summary>
        public const string SiteCustomInherited = "/_layouts/spem/assets/images/sitecustominherited.png";
        public const string SiteCustomUnique = "/_layouts/spem/assets/images/sitecustomunique.png";
        public const string SiteDocInherited = "/_layouts/spem/assets/images/sitedocinherited.png";
        public const string SiteDocUnique = "/_layouts/spem/assets/images/sitedocunique.png";
        public const string SiteEvent = "/_layouts/spem/assets/images/siteevent.png";
        public const string SiteEventReceiver = "/_layouts/spem/assets/images/siteeventreceiver.png";
        public const string SiteFeature = "/_layouts/spem/assets/images/sitefeature.png";
        public const string SiteField = "/_layouts/spem/assets/images/sitefield.png";
        public const string SiteGeneric = "/_layouts/spem/assets/images/sitegeneric.png";
        public const string SiteInfo = "/_layouts/spem/assets/images/siteinfo.png";
        public const string SiteInherited = "/_layouts/spem/assets/images/siteinherited.png";
        /// <summary>
        /// SiteInheritGreen, SiteInheritPath, SiteInheritRed and SiteInheritYellow are colour-named
        /// aliases for the SiteInheritUser constants below. Green maps to UserAccess, Path to
        /// UserPathAccess, Red to UserNoAccessAll and Yellow to UserNoAccessParent.
        /// </summary>
        public const string SiteInheritGreen = "/_layouts/spem/assets/images/siteinherituseraccess.png";
        public const string SiteInheritPath = "/_layouts/spem/assets/images/siteinherituserpathaccess.png";
        public const string SiteInheritRed = "/_layouts/spem/assets/images/siteinheritusernoaccessall.png";
        public const string SiteInheritUserAccess = "/_layouts/spem/assets/images/siteinherituseraccess.png";
        public const string SiteInheritUserNoAccessAll = "/_layouts/spem/assets/images/siteinheritusernoaccessall.png";
        public const string SiteInheritUserNoAccessParent = "/_layouts/spem/assets/images/siteinheritusernoaccessparent.png";
        public const string SiteInheritUserPathAccess = "/_layouts/spem/assets/images/siteinherituserpathaccess.png";
        public const string SiteInheritYellow = "/_layouts/spem/assets/images/siteinheritusernoaccessparent.png";
        public const string SiteLookup = "/_layouts/spem/assets/images/sitelookup.png";
        public const string SiteMeetingInherited = "/_layouts/spem/assets/images/sitemeetinginherited.png";
        public const string SiteMeetingUnique = "/_layouts/spem/assets/images/sitemeetingunique.png";
        public const string SitePortalHome = "/_layouts/spem/assets/images/siteportalhome.png";
        public const string SitePortalInherited = "/_layouts/spem/assets/images/siteportalinherited.png";
        public const string SitePortalUnique = "/_layouts/spem/assets/images/siteportalunique.png";
        public const string SiteUnique = "/_layouts/spem/assets/images/siteunique.png";
        /// <summary>
        /// The SiteUnique colour names map onto the SiteUniqueUser files in the same way as the
        /// SiteInherit colour names above.
        /// </summary>
        public const string SiteUniqueGreen = "/_layouts/spem/assets/images/siteuniqueuseraccess.png";
        public const string SiteUniquePath = "/_layouts/spem/assets/images/siteuniqueuserpathaccess.png";
        public const string SiteUniqueRed = "/_layouts/spem/assets/images/siteuniqueusernoaccessall.png";
        public const string SiteUniqueUserAccess = "/_layouts/spem/assets/images/siteuniqueuseraccess.png";
        public const string SiteUniqueUserNoAccessAll = "/_layouts/spem/assets/images/siteuniqueusernoaccessall.png";
        public const string SiteUniqueUserNoAccessParent = "/_layouts/spem/assets/images/siteuniqueusernoaccessparent.png";
        public const string SiteUniqueUserPathAccess = "/_layouts/spem/assets/images/siteuniqueuserpathaccess.png";
        public const string SiteUniqueYellow = "/_layouts/spem/assets/images/siteuniqueusernoaccessparent.png";
        public const string Snapshot = "/_layouts/spem/assets/images/snapshot.png";
        public const string SnapshotPopup = "/_layouts/spem/assets/images/snapshotpopup.png";
        public const string SnapshotSave = "/_layouts/spem/assets/images/snapshotsave.png";
        public const string SnapshotSettings = "/_layouts/spem/assets/images/snapshotsettings.png";
        public const string Solution = "/_layouts/spem/assets/images/solution.png";
        public const string SolutionAdd = "/_layouts/spem/assets/images/solutionadd.png";
        public const string SolutionDelete = "/_layouts/spem/assets/images/solutiondelete.png";
        public const string SolutionDeploy = "/_layouts/spem/assets/images/solutiondeploy.png";
        public const string SolutionDeployed = "/_layouts/spem/assets/images/solutiondeployed.png";
        public const string SolutionManager = "/_layouts/spem/assets/images/solutionmanager.png";
        public const string SolutionRetract = "/_layouts/spem/assets/images/solutionretract.png";
        /// <summary>
        /// SP16 has the same value as MenuSharePoint.
        /// </summary>
        public const string SP16 = "/_layouts/spem/assets/images/sp16.png";
        public const string SPGroup = "/_layouts/spem/assets/images/spgroup.png";
        public const string SPRole = "/_layouts/spem/assets/images/sprole.png";
        public const string SPRoleAssignment = "/_layouts/spem/assets/images/sproleassignment.png";
        public const string SquareBlue = "/_layouts/spem/assets/images/squareblue.png";
        public const string SquareGreen = "/_layouts/spem/assets/images/squaregreen.png";
        public const string SquareGrey = "/_layouts/spem/assets/images/squaregrey.png";
        public const string SquareRed = "/_layouts/spem/assets/images/squarered.png";
        public const string SquareYellow = "/_layouts/spem/assets/images/squareyellow.png";
        public const string StarBlue = "/_layouts/spem/assets/images/starblue.png";
        public const string StarGreen = "/_layouts/spem/assets/images/stargreen.png";
        public const string StarGrey = "/_layouts/spem/assets/images/stargrey.png";
        public const string StarRed = "/_layouts/spem/assets/images/starred.png";
        public const string StarYellow = "/_layouts/spem/assets/images/staryellow.png";
        public const string Stop = "/_layouts/spem/assets/images/stop.png";
        public const string TriangleBlue = "/_layouts/spem/assets/images/triangleblue.png";
        public const string TriangleGreen = "/_layouts/spem/assets/images/trianglegreen.png";
        public const string TriangleGrey = "/_layouts/spem/assets/images/trianglegrey.png";
        public const string TriangleRed = "/_layouts/spem/assets/images/trianglered.png";
        public const string TriangleYellow = "/_layouts/spem/assets/images/triangleyellow.png";
        public const string Undo = "/_layouts/spem/assets/images/undo.png";
        public const string Unique = "/_layouts/spem/assets/images/unique.png";
        public const string Unknown = "/_layouts/spem/assets/images/unknown.png";
        public const string User = "/_layouts/spem/assets/images/user.png";
        public const string UserAssignFeatures = "/_layouts/spem/assets/images/userassignfeatures.png";
        public const string UserDeactivate = "/_layouts/spem/assets/images/userdeactivate.png";
        public const string UserDelete = "/_layouts/spem/assets/images/userdelete.png";
        public const string UserRemoveFeatures = "/_layouts/spem/assets/images/userremovefeatures.png";
        public const string UsersAdd = "/_layouts/spem/assets/images/usersadd.png";
        public const string UserSave = "/_layouts/spem/assets/images/usersave.png";
        public const string UsersBack = "/_layouts/spem/assets/images/usersback.png";
        public const string UserSearch = "/_layouts/spem/assets/images/usersearch.png";
        public const string UserView = "/_layouts/spem/assets/images/userview.png";
        public const string View = "/_layouts/spem/assets/images/view.png";
        public const string ViewDups = "/_layouts/spem/assets/images/viewdups.png";
        public const string Warning = "/_layouts/spem/assets/images/warning.png";
        public const string WarningLarge = "/_layouts/spem/assets/images/warninglarge.png";
        public const string WarningMedium = "/_layouts/spem/assets/images/warningmedium.png";
        public const string WarningMediumADUser = "/_layouts/spem/assets/images/warningmediumaduser.png";
        public const string WarningMediumSPGroup = "/_layouts/spem/assets/images/warningmediumspgroup.png";
        public const string WebApp = "/_layouts/spem/assets/images/webapp.png";
        public const string WebPart = "/_layouts/spem/assets/images/webpart.png";
        public const string WebPartAlert = "/_layouts/spem/assets/images/webpartalert.png";
        public const string WebPartArea = "/_layouts/spem/assets/images/webpartarea.png";
        public const string WebPartDocument = "/_layouts/spem/assets/images/webpartdocument.png";
        public const string WebPartError = "/_layouts/spem/assets/images/webparterror.png";
        public const string WebPartFilter = "/_layouts/spem/assets/images/webpartfilter.png";
        public const string WebPartKpiDetails = "/_layouts/spem/assets/images/webpartkpidetails.png";
        public const string WebPartKpiList = "/_layouts/spem/assets/images/webpartkpilist.png";
        public const string WebPartListing = "/_layouts/spem/assets/images/webpartlisting.png";
        public const string WebPartPage = "/_layouts/spem/assets/images/webpartpage.png";
        public const string WebPartPerson = "/_layouts/spem/assets/images/webpartperson.png";
        public const string WebPartPlus = "/_layouts/spem/assets/images/webpartplus.png";
        public const string Wizard = "/_layouts/spem/assets/images/wizard.png";
        public const string Word = "/_layouts/spem/assets/images/word.png";
        public const string Yield = "/_layouts/spem/assets/images/yield.png";
        
        /// <summary>
        /// Variants in the 24 subfolder end their file names in 24. SecurityGroup24, SecurityUser24
        /// and SecurityUserNotFound24 use AD-named files, just like their base-level Security
        /// counterparts.
        /// </summary>
        public const string CompareMatchNone24 = "/_layouts/spem/assets/images/24/comparematchnone24.png";
        public const string CompareMatchOk24 = "/_layouts/spem/assets/images/24/comparematchok24.png";
        public const string CompareMatchPermissions24 = "/_layouts/spem/assets/images/24/comparematchpermissions24.png";
        public const string CompareMatchProperties24 = "/_layouts/spem/assets/images/24/comparematchproperties24.png";
        public const string SecurityGroup24 = "/_layouts/spem/assets/images/24/adgroup24.png";
        public const string SecurityUser24 = "/_layouts/spem/assets/images/24/aduser24.png";
        public const string SecurityUserNotFound24 = "/_layouts/spem/assets/images/24/adusernotfound24.png";
        public const string SharePointGroup24 = "/_layouts/spem/assets/images/24/spgroup24.png";
        
        /// <summary>
        /// Icons in the 32 subfolder. Only Help32, Info32 and the four CompareMatch icons have a
        /// base-level counterpart in this class; the rest exist only at this level.
        /// </summary>
        public const string AccountMgmt32 = "/_layouts/spem/assets/images/32/accountmgmt32.png";
        public const string AdminMgmt32 = "/_layouts/spem/assets/images/32/adminmgmt32.png";
        public const string AdminSearch32 = "/_layouts/spem/assets/images/32/adminsearch32.png";
        public const string ChartBar32 = "/_layouts/spem/assets/images/32/chartbar32.png";
        public const string ChartLine32 = "/_layouts/spem/assets/images/32/chartline32.png";
        public const string CompareMatchNone32 = "/_layouts/spem/assets/images/32/comparematchnone32.png";
        public const string CompareMatchOk32 = "/_layouts/spem/assets/images/32/comparematchok32.png";
        public const string CompareMatchPermissions32 = "/_layouts/spem/assets/images/32/comparematchpermissions32.png";
        public const string CompareMatchProperties32 = "/_layouts/spem/assets/images/32/comparematchproperties32.png";
        public const string ConfigAdmin32 = "/_layouts/spem/assets/images/32/configadmin32.png";
        public const string FeatureDelegationAdmin32 = "/_layouts/spem/assets/images/32/featuredelegationadmin32.png";
        public const string Help32 = "/_layouts/spem/assets/images/32/help32.png";
        public const string HomeMgmt32 = "/_layouts/spem/assets/images/32/homemgmt32.png";
        public const string Info32 = "/_layouts/spem/assets/images/32/info32.png";
        public const string ListItemMgmt32 = "/_layouts/spem/assets/images/32/listitemmgmt32.png";
        public const string PermMgmt32 = "/_layouts/spem/assets/images/32/permmgmt32.png";
        public const string QuickLinks32 = "/_layouts/spem/assets/images/32/quicklinks32.png";
        public const string QuickStats32 = "/_layouts/spem/assets/images/32/quickstats32.png";
        public const string Reports32 = "/_layouts/spem/assets/images/32/reports32.png";
        public const string SiteMgmt32 = "/_layouts/spem/assets/images/32/sitemgmt32.png";
        public const string StatsEnv32 = "/_layouts/spem/assets/images/32/statsenv32.png";
        public const string StatsUser32 = "/_layouts/spem/assets/images/32/statsuser32.png";
        public const string ToolsAdmin32 = "/_layouts/spem/assets/images/32/toolsadmin32.png";
        public const string TypeMgmt32 = "/_layouts/spem/assets/images/32/typemgmt32.png";
        public const string TypeReports32 = "/_layouts/spem/assets/images/32/typereports32.png";
        public const string UnderConstruction32 = "/_layouts/spem/assets/images/32/underconstruction32.png";
        
        /// <summary>
        /// The 48 subfolder holds only the four CompareMatch icons.
        /// </summary>
        public const string CompareMatchNone48 = "/_layouts/spem/assets/images/48/comparematchnone48.png";
        public const string CompareMatchOk48 = "/_layouts/spem/assets/images/48/comparematchok48.png";
        public const string CompareMatchPermissions48 = "/_layouts/spem/assets/images/48/comparematchpermissions48.png";
        public const string CompareMatchProperties48 = "/_layouts/spem/assets/images/48/comparematchproperties48.png";

        /// <summary>
        /// UnderConstruction256 is the only entry in the 256 subfolder, and UnderConstruction32 is
        /// its counterpart in the 32 subfolder.
        /// </summary>
        public const string UnderConstruction256 = "/_layouts/spem/assets/images/256/underconstruction256.png";
        
        /// <summary>
        /// The tree-view paging icons break the naming pattern used elsewhere. Their file names use
        /// underscores and colour words: arrow_up_blue.png for previous and arrow_down_blue.png for
        /// next.
        /// </summary>
        public const string TreeViewPagingPrevious = "/_layouts/spem/assets/images/arrow_up_blue.png";
        public const string TreeViewPagingNext = "/_layouts/spem/assets/images/arrow_down_blue.png";

        #endregion

        /// <summary>
        /// Gets the image url of the Web.
        /// </summary>
        /// <param name="templateID">The SharePoint Template ID</param>
        /// <param name="configurationID">The SharePoint Template Configuration ID.</param>
        /// <param name="webGuid">The Web Guid.</param>
        /// <param name="securityGuid">The Security Identifier.</param>
        /// <returns>Web Image Url.</returns>
        public static string GetWebImageUrl(int templateID, int configurationID, Guid webGuid, Guid securityGuid)
        {
            // Blank is only a starting value. Every branch of the nested if/else below assigns a
            // path, so this method never returns Blank.
            string imagePath = Blank;

            // Guid.Equals compares by value. Equal guids select the Unique icon family and any
            // differing pair selects the Inherited family. Two Guid.Empty arguments count as equal
            // and take this branch.
            if (webGuid.Equals(securityGuid))
            {
                // These fifteen template IDs share the standard site icon, and configurationID
                // chooses between its document and plain variants. The same fifteen IDs are
                // repeated in the inherited branch below. Adding or removing one here without
                // mirroring it there would give a web of that template icons from different
                // families depending on its guids.
                if (templateID == 0 || templateID == 1 || templateID == 3 || templateID == 4 || templateID == 9 || templateID == 15 || templateID == 16 || templateID == 2764 || templateID == 40 || templateID == 3100 || templateID == 21 || templateID == 22 || templateID == 34 || templateID == 54 || templateID == 61)
                {
                    // configurationID is only consulted for this template group. For example,
                    // templateID 1 with configurationID 2 gives SiteDocUnique, while templateID 1
                    // with configurationID 0, or any value other than 2, gives SiteUnique.
                    if (configurationID == 2)
                    {
                        imagePath = SiteDocUnique;
                    }
                    else
                    {
                        imagePath = SiteUnique;
                    }
                }
                else if (templateID == 2)
                {
                    // Template 2 alone maps to the meeting icon, whatever configurationID holds.
                    imagePath = SiteMeetingUnique;
                }
                else if (templateID == 7 || templateID == 14483 || templateID == 3200 || templateID == 30 || templateID == 31 || templateID == 32 || templateID == 39 || templateID == 53 || templateID == 33 || templateID == 36 || templateID == 38 || templateID == 50 || templateID == 51 || templateID == 52 || templateID == 56 || templateID == 90 || templateID == 2000)
                {
                    // Reached for any of the seventeen template IDs in the condition above. As
                    // with the first group, this list is duplicated in the inherited branch and
                    // the two copies must stay identical for the icon families to line up.
                    imagePath = SitePortalUnique;
                }
                else if (templateID == 20 || templateID == 47)
                {
                    // Templates 20 and 47 get SitePortalHome in both the unique and the inherited
                    // branch, so for them the guid comparison has no visible effect.
                    imagePath = SitePortalHome;
                }
                else
                {
                    // Any template ID outside the listed groups falls through to the custom icon,
                    // negative or unrecognized values included. For example, templateID 12345 with
                    // matching guids returns SiteCustomUnique.
                    imagePath = SiteCustomUnique;
                }
            }
            else
            {
                // Runs whenever webGuid and securityGuid differ. It uses the same template
                // grouping as the branch above but maps it to the Inherited icons.
                if (templateID == 0 || templateID == 1 || templateID == 3 || templateID == 4 || templateID == 9 || templateID == 15 || templateID == 16 || templateID == 2764 || templateID == 40 || templateID == 3100 || templateID == 21 || templateID == 22 || templateID == 34 || templateID == 54 || templateID == 61)
                {
                    if (configurationID == 2)
                    {
                        // Example: templateID 4, configurationID 2 and differing guids give
                        // SiteDocInherited.
                        imagePath = SiteDocInherited;
                    }
                    else
                    {
                        imagePath = SiteInherited;
                    }
                }
                else if (templateID == 2)
                {
                    // Template 2 with differing guids gives the inherited meeting icon, again
                    // ignoring configurationID.
                    imagePath = SiteMeetingInherited;
                }
                else if (templateID == 7 || templateID == 14483 || templateID == 3200 || templateID == 30 || templateID == 31 || templateID == 32 || templateID == 39 || templateID == 53 || templateID == 33 || templateID == 36 || templateID == 38 || templateID == 50 || templateID == 51 || templateID == 52 || templateID == 56 || templateID == 90 || templateID == 2000)
                {
                    // Any of the seventeen portal template IDs with differing guids lands here.
                    imagePath = SitePortalInherited;
                }
                else if (templateID == 20 || templateID == 47)
                {
                    imagePath = SitePortalHome;
                }
                else
                {
                    // Unlisted template IDs with differing guids fall back to SiteCustomInherited;
                    // templateID 12345 is one example.
                    imagePath = SiteCustomInherited;
                }
            }
            // The result is a site-relative path starting with /_layouts/, not an absolute URL.
            return imagePath;
        }

        /// <summary>
        /// Gets the image url of the Library.
        /// </summary>
        /// <returns>Library Image Url.</returns>
        public static string GetLibraryImageUrl()
        {
            // The method takes no input, so it returns LibraryImage on every call.
            string imagePath;
            imagePath = LibraryImage;
            return imagePath;
        }

        /// <summary>
        /// Gets the image url of the List.
        /// </summary>
        /// <param name="listGuid">The List Guid.</param>
        /// <param name="securityGuid">The Security Identifier.</param>
        /// <returns>List Image Url.</returns>
        public static string GetListImageUrl(Guid listGuid, Guid securityGuid)
        {
            // Blank is overwritten by both branches and is never returned.
            string imagePath = Blank;
            // Both branches assign List, so the guid comparison does not change the result. Two
            // equal guids and two different guids both return List.
            if (listGuid.Equals(securityGuid))
            {
                imagePath = List;
            }
            else
            {
                imagePath = List;
            }
            return imagePath;
        }
        
        /// <summary>
        /// Gets the image url of the Folder.
        /// </summary>
        /// <param name="folderGuid">The Folder Guid.</param>
        /// <param name="securityGuid">The Security Identifier.</param>
        /// <returns>Folder Image Url.</returns>
        public static string GetFolderImageUrl(Guid folderGuid, Guid securityGuid)
        {
            string imagePath = Blank;
            // Both branches assign Folder, so any pair of guids, including two Guid.Empty values,
            // returns Folder.
            if (folderGuid.Equals(securityGuid))
            {
                imagePath = Folder;
            }
            else
            {
                imagePath = Folder;
            }
            return imagePath;
        }
        
        /// <summary>
        /// Gets the image url of the Item.
        /// </summary>
        /// <param name="itemGuid">The Item Guid.</param>
        /// <param name="securityGuid">The Security Identifier.</param>
        /// <returns>Item Image Url.</returns>
        public static string GetItemImageUrl(Guid itemGuid, Guid securityGuid)
        {
            string imagePath = Blank;
            // Both branches assign Item, so the result is Item whether or not the two guids match.
            if (itemGuid.Equals(securityGuid))
            {
                imagePath = Item;
            }
            else
            {
                imagePath = Item;
            }
            return imagePath;
        }
        
        /// <summary>
        /// Gets the Permission Icon Meaning. For accessibility purposes.
        /// </summary>
        /// <param name="iconFilePath">The icon file path.</param>
        /// <param name="objectType">The SharePoint Object type.</param>
        /// <returns>
        /// Permission Icon Meaning.
        /// </returns>
        public static string GetIconMeaning(string iconFilePath, SharePointObjectType objectType)
        {
            // Lowercasing makes the match case-insensitive against the all-lowercase constants.
            // For example, /_LAYOUTS/SPEM/Assets/Images/Access.png becomes
            // /_layouts/spem/assets/images/access.png. ToLower uses the current culture, and a
            // null iconFilePath throws NullReferenceException before objectType is looked at. Only
            // whole-path equality counts: a path with a query string or a host prefix matches
            // nothing.
            string iconFilePathLower = iconFilePath.ToLower();

            // Empty string, never null, is the result whenever no case matches.
            string iconMeaning = string.Empty;

            // The object type decides which text comes back, not the path alone. access.png,
            // limitedaccess.png, noaccess.png, inherit.png and unique.png are each shared by a
            // List constant and an Item-side constant. Only List and Item produce text.
            switch (objectType)
            {
                case SharePointObjectType.List:

                    switch (iconFilePathLower)
                    {
                        // Example: objectType List with path access.png gives
                        // ListAccessIconMeaning, while the same path with Item gives
                        // ItemAccessIconMeaning.
                        case ImagePath.ListAccessGreen:
                            iconMeaning = ImagePathResource.ListAccessIconMeaning;
                            break;
                        // limitedaccess.png, the same value as LimitedAccess, so an icon set
                        // through either constant resolves here.
                        case ImagePath.ListAccessYellow:
                            iconMeaning = ImagePathResource.ListLimitedAccessIconMeaning;
                            break;
                        // noaccess.png, shared with NoAccess and ItemAccessRed.
                        case ImagePath.ListAccessRed:
                            iconMeaning = ImagePathResource.ListNoAccessIconMeaning;
                            break;
                        // inherit.png, shared with Inherit and ItemInherit.
                        case ImagePath.ListInherit:
                            iconMeaning = ImagePathResource.ListInheritedPermissionsIconMeaning;
                            break;
                        // unique.png, the same value that the Item block matches through Unique.
                        case ImagePath.ListUnique:
                            iconMeaning = ImagePathResource.ListUniquePermissionsIconMeaning;
                            break;
                        // Paths with no label here, such as pathaccess.png or list.png, return
                        // empty for a list.
                        default:
                            iconMeaning = string.Empty;
                            break;
                    }

                    break;
                case SharePointObjectType.Item:

                    // The Item block mirrors the List block's case values but returns Item
                    // resource strings.
                    switch (iconFilePathLower)
                    {
                        case ImagePath.ItemAccessGreen:
                            iconMeaning = ImagePathResource.ItemAccessIconMeaning;
                            break;
                        case ImagePath.ItemAccessYellow:
                            iconMeaning = ImagePathResource.ItemLimitedAccessIconMeaning;
                            break;
                        case ImagePath.ItemAccessRed:
                            iconMeaning = ImagePathResource.ItemNoAccessIconMeaning;
                            break;
                        case ImagePath.ItemInherit:
                            iconMeaning = ImagePathResource.ItemInheritedPermissionsIconMeaning;
                            break;
                        // This label is Unique (unique.png), not ItemUnique, so a path of
                        // itemunique.png lands in default and returns empty.
                        case ImagePath.Unique:
                            iconMeaning = ImagePathResource.ItemUniquePermissionsIconMeaning;
                            break;
                        default:
                            iconMeaning = string.Empty;
                            break;
                    }
                    break;
                // Any object type other than List or Item returns empty without examining the
                // path.
                default:
                    iconMeaning = string.Empty;
                    break;
            }

            return iconMeaning;
        }
        
        /// <summary>
        /// Gets the Permission Icon Tool Tip. 
        /// </summary>
        /// <param name="iconFilePath">The icon file path.</param>
        /// <param name="objectType">The SharePoint Object type.</param>
        /// <returns>
        /// Permission Icon Tool Tip.
        /// </returns>
        public static string GetIconToolTip(string iconFilePath, SharePointObjectType objectType)
        {
            // Lowercases and matches exactly as GetIconMeaning does, with the same null behaviour.
            // The two methods carry identical case lists; keeping them aligned means an icon that
            // has a tooltip also has an accessible meaning.
            string iconFilePathLower = iconFilePath.ToLower();

            string iconToolTip = string.Empty;

            switch (objectType)
            {
                // As in GetIconMeaning, the object type picks between list and item text for the
                // shared file names.
                case SharePointObjectType.List:

                    switch (iconFilePathLower)
                    {
                        // Example: objectType List with /_layouts/spem/assets/images/access.png
                        // returns ListAccessIconToolTip.
                        case ImagePath.ListAccessGreen:
                            iconToolTip = ImagePathResource.ListAccessIconToolTip;
                            break;
                        case ImagePath.ListAccessYellow:
                            iconToolTip = ImagePathResource.ListLimitedAccessIconToolTip;
                            break;
                        case ImagePath.ListAccessRed:
                            iconToolTip = ImagePathResource.ListNoAccessIconToolTip;
                            break;
                        case ImagePath.ListInherit:
                            iconToolTip = ImagePathResource.ListInheritedPermissionsIconToolTip;
                            break;
                        // unique.png with List gives the list tooltip, and the same path with Item
                        // gives the item tooltip.
                        case ImagePath.ListUnique:
                            iconToolTip = ImagePathResource.ListUniquePermissionsIconToolTip;
                            break;
                        // Unlisted paths, including pathaccess.png and list.png, give an empty
                        // tooltip.
                        default:
                            iconToolTip = string.Empty;
                            break;
                    }

                    break;
                case SharePointObjectType.Item:

                    switch (iconFilePathLower)
                    {
                        // Example: objectType Item with access.png returns ItemAccessIconToolTip.
                        case ImagePath.ItemAccessGreen:
                            iconToolTip = ImagePathResource.ItemAccessIconToolTip;
                            break;
                        case ImagePath.ItemAccessYellow:
                            iconToolTip = ImagePathResource.ItemLimitedAccessIconToolTip;
                            break;
                        case ImagePath.ItemAccessRed:
                            iconToolTip = ImagePathResource.ItemNoAccessIconToolTip;
                            break;
                        case ImagePath.ItemInherit:
                            iconToolTip = ImagePathResource.ItemInheritedPermissionsIconToolTip;
                            break;
                        // Matches Unique (unique.png), so itemunique.png gets no tooltip and falls
                        // to default.
                        case ImagePath.Unique:
                            iconToolTip = ImagePathResource.ItemUniquePermissionsIconToolTip;
                            break;
                        default:
                            iconToolTip = string.Empty;
                            break;
                    }
                    break;
                // Object types other than List and Item always get an empty tooltip.
                default:
                    iconToolTip = string.Empty;
                    break;
            }

            return iconToolTip;
        }

        /// <summary>
        /// Gets the feature icon URL.
        /// </summary>
        /// <param name="featureType">Type of the feature.</param>
        /// <returns>Feature Icon Url.</returns>
        public static string GetFeatureIconUrl(string featureType)
        {
            // Starting value, returned unchanged when no case matches.
            string featureImage = string.Empty;
            // String switch matching is exact and case-sensitive, so "reporting" or "Reporting "
            // returns empty. A null featureType matches no case and also yields empty rather than
            // throwing.
            switch (featureType)
            {
                // Only the exact string Reporting selects the report menu icon.
                case "Reporting":
                    featureImage = ImagePath.MenuItemReport;
                    break;
                // Only the exact string Management selects the action menu icon.
                case "Management":
                    featureImage = ImagePath.MenuItemAction;
                    break;
            }
            // Callers always get a string, never null: either one of the two menu icons or empty.
            return featureImage;
        }
        
    }
}
