/*
 * Entity classes that turn database rows, SharePoint role and policy objects, and a feature's
 * execute XML into in-memory objects describing a user, the features granted to that user, where
 * each feature may run, and the permissions behind role assignments. User and UserFeature are
 * filled from DataRow columns through extension readers. The User constructor leaves its feature
 * list empty, and User.FullExecute and the User lookups work over whatever list is attached to it.
 * A UserFeature built from a row parses its ExecuteXml into a tree of UserExecuteWebApp entries,
 * each holding prefixes and a flattened site dictionary. Its CanExecute methods walk that tree
 * from the broadest FullExecute flag down to a single site collection. UserAccess gathers accounts
 * and UserRole objects, and each UserRole splits a SharePoint permission mask into three lists of
 * display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Entity class that represents the User table
    /// </summary>
    [Serializable]
    public class User
    {
        #region User Fields

        /// <summary>
        /// The only constructor assigns every one of these fields, so these initial values hold
        /// only until that constructor body runs.
        /// </summary>
        private bool propActive = false;
        private bool propAdmin = false;
        private DateTime propDateCreated = DateTime.MinValue;
        private DateTime propDateModified = DateTime.MinValue;
        private int propDefaultTreeExpandLevel = -1;
        private int propDefaultGridRowsPerPage = -1;
        private bool propDeleted = false;
        private string propDisplayName = "";
        private int propID = -1;
        private string propLogin = "";
        /// <summary>
        /// The DataRow constructor leaves this list empty. FullExecute, ContainsFeatureByID and
        /// both GetUserFeature methods see only the features attached to it afterwards.
        /// </summary>
        private List<UserFeature> propUserFeatures = new List<UserFeature>(0);
        
        #endregion

        #region User Properites

        /// <summary>
        /// Active data field
        /// </summary>
        public bool Active
        {
          get { return propActive; }
          set { propActive = value; }
        }

        /// <summary>
        /// Admin data field
        /// </summary>
        public bool Admin
        {
          get { return propAdmin; }
          set { propAdmin = value; }
        }

        /// <summary>
        /// DateCreated data field
        /// </summary>
        public DateTime DateCreated
        {
          get { return propDateCreated; }
          set { propDateCreated = value; }
        }

        /// <summary>
        /// DateModified data field
        /// </summary>
        public DateTime DateModified
        {
          get { return propDateModified; }
          set { propDateModified = value; }
        }

        /// <summary>
        /// DefaultTreeExpandLevel data field
        /// </summary>
        public int DefaultTreeExpandLevel
        {
          get { return propDefaultTreeExpandLevel; }
          set { propDefaultTreeExpandLevel = value; }
        }

        /// <summary>
        /// DefaultGridRowsPerPage data field
        /// </summary>
        public int DefaultGridRowsPerPage
        {
            get { return propDefaultGridRowsPerPage; }
            set { propDefaultGridRowsPerPage = value; }
        }

        /// <summary>
        /// Deleted data field
        /// </summary>
        public bool Deleted
        {
          get { return propDeleted; }
          set { propDeleted = value; }
        }

        /// <summary>
        /// DisplayName data field
        /// </summary>
        public string DisplayName
        {
          get { return propDisplayName; }
          set { propDisplayName = value; }
        }

        /// <summary>
        /// Returns true only when at least one feature is attached and every attached feature has
        /// FullExecute set. For example, features flagged true and false give false, and two
        /// features flagged true give true. The loop does not stop at the first false, but the
        /// result is the same.
        /// </summary>
        public bool FullExecute 
        {
            get
            {
                bool isFullExecute = true;
                // An empty feature list counts as not full, so a user with no features never
                // reports FullExecute.
                if (this.UserFeatures.Count > 0)
                {
                    foreach (UserFeature feature in this.UserFeatures)
                    {
                        if (!feature.FullExecute)
                        {
                            isFullExecute = false;
                        }
                    }
                }
                else
                {
                    isFullExecute = false;
                }
                return isFullExecute;
            } 
        }

        /// <summary>
        /// ID data field
        /// </summary>
        public int ID
        {
          get { return propID; }
          set { propID = value; }
        }

        /// <summary>
        /// Login data field
        /// </summary>
        public string Login
        {
          get { return propLogin; }
          set { propLogin = value; }
        }

        /// <summary>
        /// Assigning null here makes FullExecute and the lookup methods throw
        /// NullReferenceException when they touch the list.
        /// </summary>
        public List<UserFeature> UserFeatures
        {
            get { return propUserFeatures; }
            set { propUserFeatures = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the User class from a data row.
        /// </summary>
        public User(DataRow dataRow)
        {
            // Every property set in this block except UserFeatures is assigned again from the row
            // below. Its final value therefore comes from the row read and not from these
            // defaults; for example, the 25 rows per page is replaced by the
            // DefaultGridRowsPerPage column.
            this.Active = false;
            this.Admin = false;
            this.DateCreated = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DateModified = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DefaultGridRowsPerPage = 25;
            this.Deleted = false;
            this.UserFeatures = new List<UserFeature>(0);
            // Only the bool reads pass an explicit fallback of false. The date, int and string
            // reads take none, so their result for an empty column is whatever those extension
            // methods return.
            this.Active = dataRow.GetBoolValue("Active", false);
            this.Admin = dataRow.GetBoolValue("Admin", false);
            this.DateCreated = dataRow.GetDateTimeValue("DateCreated");
            this.DateModified = dataRow.GetDateTimeValue("DateModified");
            this.DefaultTreeExpandLevel = dataRow.GetIntValue("DefaultTreeExpandLevel");
            this.DefaultGridRowsPerPage = dataRow.GetIntValue("DefaultGridRowsPerPage");
            this.Deleted = dataRow.GetBoolValue("Deleted", false);
            this.DisplayName = dataRow.GetStringValue("DisplayName");
            // The row's UserID column becomes ID; there is no separate user-id property on this
            // class.
            this.ID = dataRow.GetIntValue("UserID");
            this.Login = dataRow.GetStringValue("Login");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Matches on FeatureID, the id of the feature definition, not on the UserFeature's own ID.
        /// Returns true at the first match and false for an empty list.
        /// </summary>
        public bool ContainsFeatureByID(int featureID)
        {
            foreach (UserFeature userFeature in this.UserFeatures)
            {
                if (userFeature.FeatureID == featureID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// string.Equals is ordinal and case-sensitive, so "Report" does not match "report".
        /// Returns the first match or null, and a feature whose Key is null throws here.
        /// </summary>
        public UserFeature GetUserFeature(string key)
        {
            foreach (UserFeature userFeature in this.UserFeatures)
            {
                if (userFeature.Key.Equals(key))
                {
                    return userFeature;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the UserFeature's own ID, read from the UserFeatureID column, not its FeatureID.
        /// Returns the first match or null.
        /// </summary>
        public UserFeature GetUserFeatureByID(int userFeatureID)
        {
            foreach (UserFeature userFeature in this.UserFeatures)
            {
                if (userFeature.ID == userFeatureID)
                {
                    return userFeature;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// One access entry: the accounts it covers, the roles granted, and flags telling what kind of
    /// principal or policy it came from. The constructor starts both lists empty and every flag
    /// false. SiteGuid, WebGuid, GroupID and GroupName keep their type defaults (Guid.Empty, 0,
    /// null) until a caller sets them.
    /// </summary>
    [Serializable]
    public class UserAccess
    {
        #region Constructors

        public UserAccess()
        {
            this.UserAccounts = new List<UserAccount>(0);
            this.UserRoles = new List<UserRole>(0);
            this.IsDomainGroup = false;
            this.IsSharePointGroup = false;
            this.IsSiteCollectionAdmin = false;
            this.IsWebAppPolicy = false;
            this.HasDenyPolicy = false;
            this.HasGrantPolicy = false;
        }

        #endregion

        #region Properties
        
        public List<UserAccount> UserAccounts { get; set; }

        public List<UserRole> UserRoles { get; set; }

        public Guid SiteGuid { get; set; }

        public Guid WebGuid { get; set; }

        public int GroupID { get; set; }

        public string GroupName { get; set; }
        
        public bool IsDomainGroup { get; set; }

        public bool IsSharePointGroup { get; set; }

        public bool IsSiteCollectionAdmin { get; set; }

        public bool IsWebAppPolicy { get; set; }

        public bool HasDenyPolicy { get; set; }

        public bool HasGrantPolicy { get; set; }

        /// <summary>
        /// For a site collection administrator this returns "Administrator" and ignores UserRoles.
        /// Otherwise it joins role names in list order: roles "Read" and "Contribute" give "Read,
        /// Contribute", and no roles give "". A first role with an empty name leaves s empty, so
        /// the next name starts the string with no leading separator.
        /// </summary>
        public string UserRoleNames
        {
            get 
            {
                string s = "";
                if (this.IsSiteCollectionAdmin)
                {
                    s = "Administrator";                    
                }
                else
                {
                    foreach (UserRole userRole in this.UserRoles)
                    {
                        if (s.Length == 0)
                        {
                            s = userRole.Name;
                        }
                        else
                        {
                            s = string.Format("{0}, {1}", s, userRole.Name);
                        }
                    }
                }
                return s;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each call appends a new account with no check for an existing ID or login, so repeated
        /// calls produce duplicates.
        /// </summary>
        public void AddUserAccount(int userID, string email, string login, string name, string type)
        {
            UserAccount userAccount = new UserAccount();
            userAccount.ID = userID;
            userAccount.Email = email;
            userAccount.LoginName = login;
            userAccount.DisplayName = name;
            userAccount.Type = type;
            this.UserAccounts.Add(userAccount);
        }

        /// <summary>
        /// Adds one UserRole per role definition bound to the assignment, after any roles already
        /// present, so calling it twice for the same assignment duplicates them.
        /// </summary>
        public void AddUserRoles(SPRoleAssignment roleAssignment)
        {
            UserRole userRole;
            foreach (SPRoleDefinition roleDefinition in roleAssignment.RoleDefinitionBindings)
            {
                userRole = new UserRole(roleDefinition);
                this.UserRoles.Add(userRole);
            }
        }

        /// <summary>
        /// Sets IsWebAppPolicy even when the policy has no role bindings. HasDenyPolicy and
        /// HasGrantPolicy can both end up true across different roles, and this method never resets
        /// either flag to false.
        /// </summary>
        public void AddUserPolicies(SPPolicy policy)
        {
            IsWebAppPolicy = true;
            UserRole userRole;
            foreach (SPPolicyRole policyRole in policy.PolicyRoleBindings)
            {
                userRole = new UserRole(policyRole);
                // The policy-role constructor sets exactly one of IsDenyPolicy and IsGrantPolicy,
                // so every role here raises one of the two flags.
                if (userRole.IsDenyPolicy)
                {
                    this.HasDenyPolicy = true;
                }
                else if (userRole.IsGrantPolicy)
                {
                    this.HasGrantPolicy = true;
                }
                this.UserRoles.Add(userRole);
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain holder for one account in an access entry. All values are set by the caller, for
    /// example through UserAccess.AddUserAccount.
    /// </summary>
    [Serializable]
    public class UserAccount
    {
        #region Constructors
        #endregion

        #region Properties

        public int ID { get; set; }

        public string Email { get; set; }

        public string LoginName { get; set; }

        public string DisplayName { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Equals is ordinal and case-sensitive. A login of "LOGIN" with display name "LOGIN" gives
        /// "LOGIN", and with display name "Name" gives "LOGIN - Name". A null LoginName throws.
        /// </summary>
        public string FullName
        {
            get
            {
                if (LoginName.Equals(DisplayName))
                { 
                    return LoginName;
                }
                else
                {
                    return string.Format("{0} - {1}", LoginName, DisplayName);
                }
            }
        }

        #endregion

        #region Methods
        #endregion
    }

    /// <summary>
    /// One site collection a feature may run on, read from a Site element of the execute XML.
    /// UserExecuteWebApp stores these keyed by SiteGuid.
    /// </summary>
    [Serializable]
    public class UserExecuteSite
    {
        #region Execute Site Fields

        private bool propFullExecute = false;
        /// <summary>
        /// FullExecute data field
        /// </summary>
        public bool FullExecute
        {
            get { return propFullExecute; }
            set { propFullExecute = value; }
        }

        private Guid propSiteGuid = Guid.Empty;
        /// <summary>
        /// SiteGuid data field
        /// </summary>
        public Guid SiteGuid
        {
            get { return propSiteGuid; }
            set { propSiteGuid = value; }
        }

        private string propTitle = "";
        /// <summary>
        /// Title data field
        /// </summary>
        public string Title
        {
            get { return propTitle; }
            set { propTitle = value; }
        }

        private Guid propWebGuid = Guid.Empty;
        /// <summary>
        /// WebGuid data field
        /// </summary>
        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        private Guid propWebAppGuid = Guid.Empty;
        /// <summary>
        /// WebAppGuid data field
        /// </summary>
        public Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }

        #endregion
      
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserExecuteSite class.
        /// </summary>
        public UserExecuteSite(XmlElement xmlNode)
        { 
            // Title goes through the extension reader, while the other attributes use the indexer
            // directly. A missing attribute makes .Value throw NullReferenceException, malformed
            // GUID text makes new Guid throw FormatException, and Convert.ToBoolean accepts only
            // "true" or "false" in any case.
            this.FullExecute = false;
            this.Title = xmlNode.GetAttributeStringValue("Title");
            this.WebAppGuid = new Guid(xmlNode.Attributes["WebAppGuid"].Value);
            this.SiteGuid = new Guid(xmlNode.Attributes["SiteGuid"].Value);
            this.WebGuid = new Guid(xmlNode.Attributes["WebGuid"].Value);
            this.FullExecute = Convert.ToBoolean(xmlNode.Attributes["FullExecute"].Value);
        }
        
        #endregion
    }

    /// <summary>
    /// One web entry read from an element carrying FullExecute and WebGuid attributes. Either
    /// attribute missing or malformed throws, as in UserExecuteSite.
    /// </summary>
    [Serializable]
    public class UserExecuteWeb
    {
        #region Execute Web Fields

        private bool propFullExecute = false;
        /// <summary>
        /// FullExecute data field
        /// </summary>
        public bool FullExecute
        {
            get { return propFullExecute; }
            set { propFullExecute = value; }
        }

        private Guid propWebGuid = Guid.Empty;
        /// <summary>
        /// WebGuid data field
        /// </summary>
        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }        
      
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserExecuteWeb class.
        /// </summary>
        public UserExecuteWeb(XmlElement xmlNode)
        {
            this.FullExecute = false;
            this.FullExecute = Convert.ToBoolean(xmlNode.Attributes["FullExecute"].Value);
            this.WebGuid = new Guid(xmlNode.Attributes["WebGuid"].Value);
        }
        
        #endregion
    }

    /// <summary>
    /// One web application a feature may run on, read from a WebApp element. It holds its Prefix
    /// entries and, flattened across them, the Site entries keyed by SiteGuid.
    /// </summary>
    [Serializable]
    public class UserExecuteWebApp
    {
        #region Execute Web Application Fields

        private List<UserExecutePrefix> propExecutePrefixes = new List<UserExecutePrefix>(0);
        /// <summary>
        /// ExecutePrefixes data field
        /// </summary>
        public List<UserExecutePrefix> ExecutePrefixes
        {
            get { return propExecutePrefixes; }
            set { propExecutePrefixes = value; }
        }

        /// <summary>
        /// Sites from every prefix of this web application share this one dictionary. The same
        /// SiteGuid under two prefixes makes Add throw ArgumentException while the XML is parsed.
        /// </summary>
        private Dictionary<Guid, UserExecuteSite> propExecuteSites = new Dictionary<Guid, UserExecuteSite>();
        /// <summary>
        /// ExecuteSites data field
        /// </summary>
        public Dictionary<Guid, UserExecuteSite> ExecuteSites
        {
            get { return propExecuteSites; }
            set { propExecuteSites = value; }
        }

        private bool propFullExecute = false;
        /// <summary>
        /// FullExecute data field
        /// </summary>
        public bool FullExecute
        {
            get { return propFullExecute; }
            set { propFullExecute = value; }
        }

        private Guid propWebAppGuid = Guid.Empty;
        /// <summary>
        /// WebAppGuid data field
        /// </summary>
        public Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserExecuteWebApp class.
        /// </summary>
        public UserExecuteWebApp(XmlElement xmlNode)
        {
            // Without a WebAppGuid attribute the object is left with Guid.Empty, FullExecute false
            // and empty collections. UserFeature still adds it under Guid.Empty, so a second such
            // element in one document collides on that key.
            if (xmlNode.Attributes["WebAppGuid"] == null)
            {
                return;
            }
            this.WebAppGuid = new Guid(xmlNode.Attributes["WebAppGuid"].Value);
            this.FullExecute = Convert.ToBoolean(xmlNode.Attributes["FullExecute"].Value);

            UserExecuteSite executeSite = null;
            UserExecutePrefix executePrefix = null;
            // When the web application is marked full, no Prefix or Site children are read, so
            // ExecutePrefixes and ExecuteSites stay empty for it.
            if (!FullExecute)
            {              
                // SelectNodes with a bare name selects only direct child elements called Prefix,
                // and the site query below works the same way under each prefix.
                XmlNodeList nodes = xmlNode.SelectNodes("Prefix");
                foreach (XmlElement node in nodes)
                {
                    executePrefix = new UserExecutePrefix(node);
                    this.ExecutePrefixes.Add(executePrefix);
                    // Sites are recorded only under prefixes that are not themselves full; a full
                    // prefix contributes no entries to ExecuteSites.
                    if (!executePrefix.FullExecute)
                    {
                        XmlNodeList siteCollectionNodes = node.SelectNodes("Site");
                        foreach (XmlElement siteCollectionNode in siteCollectionNodes)
                        {
                            executeSite = new UserExecuteSite(siteCollectionNode);
                            this.ExecuteSites.Add(executeSite.SiteGuid, executeSite);
                        }
                    }
                }
            }                
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Ordinal, case-sensitive match on Name, returning the first match or null.
        /// CanExecutePrefix runs its own query and does not call this method.
        /// </summary>
        public UserExecutePrefix GetExecutePrefix(string name)
        {
            foreach (UserExecutePrefix executePrefix in ExecutePrefixes)
            {
                if (executePrefix.Name.Equals(name))
                {
                    return executePrefix;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Entity class that represents the UserFeature table
    /// </summary>
    [Serializable]
    public class UserFeature
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the UserFeature class.
        /// </summary>
        public UserFeature()
        { 
            // Init gives the collection and dates a value, so a UserFeature built this way has an
            // empty ExecuteWebApps and never a null one.
            this.Init();
        }

        /// <summary>
        /// Initializes a new instance of the UserFeature class.
        /// </summary>
        public UserFeature(DataRow dataRow)
        {
            // Init runs first so ExecuteWebApps exists before the XML parsing below adds to it.
            this.Init();
            this.ID = dataRow.GetIntValue("UserFeatureID");
            this.UserID = dataRow.GetIntValue("UserID");
            this.FeatureID = dataRow.GetIntValue("FeatureID");
            this.Key = dataRow.GetStringValue("FeatureKey");
            this.Title = dataRow.GetStringValue("Title");
            this.Description = dataRow.GetStringValue("Description");
            this.Compatibility = dataRow.GetStringValue("Compatibility");
            this.Url = dataRow.GetStringValue("Url");
            this.ReportUrl = dataRow.GetStringValue("ReportUrl");
            this.HelpUrl = dataRow.GetStringValue("HelpUrl");
            // FullExecute must be read before the parsing below, because its value decides whether
            // ExecuteXml is read at all.
            this.FullExecute = dataRow.GetBoolValue("FullExecute", false);
            this.ExecuteXml = dataRow.GetStringValue("ExecuteXml");
            this.DateCreated = dataRow.GetDateTimeValue("DateCreated");
            this.DateModified = dataRow.GetDateTimeValue("DateModified");
            this.FeatureType = dataRow.GetStringValue("FeatureType");
            this.QuickLinkUrl = dataRow.GetStringValue("QuickLinkUrl");
            this.QuickLinkOrderNumber = dataRow.GetIntValue("QuickLinkOrderNumber");
            this.DateFeatureCreated = dataRow.GetDateTimeValue("DateFeatureCreated");
            this.DateFeatureModified = dataRow.GetDateTimeValue("DateFeatureModified");
            // For a feature that is not full, ExecuteXml must hold well-formed XML; empty or
            // malformed text makes LoadXml throw XmlException. A full feature never parses it and
            // keeps ExecuteWebApps empty.
            if (!FullExecute)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(this.ExecuteXml);
                // The expected shape is a FeatureExecute root with WebApp children, each WebApp
                // holding Prefix children that in turn hold Site children.
                XmlNodeList nodes = xmlDoc.SelectNodes("FeatureExecute/WebApp");
                UserExecuteWebApp executeWebApp = null;
                foreach (XmlElement node in nodes)
                {
                    executeWebApp = new UserExecuteWebApp(node);
                    // Keyed by the GUID from the WebApp element, so two elements with the same
                    // WebAppGuid make Add throw ArgumentException.
                    this.ExecuteWebApps.Add(executeWebApp.WebAppGuid, executeWebApp);
                }
            
            }
        }

        /// <summary>
        /// SqlDateTime.MinValue is the smallest value SQL Server's datetime type accepts. It is
        /// used as the starting value for all four dates in place of DateTime.MinValue.
        /// </summary>
        private void Init()
        {
            this.DateCreated = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DateFeatureCreated = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DateFeatureModified = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.DateModified = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this.ExecuteWebApps = new Dictionary<Guid, UserExecuteWebApp>();
            this.FullExecute = false;
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// Cached on first read from FeatureType. If the lookup returns an empty string, it is
        /// repeated on every read. A later change to FeatureType does not refresh a value already
        /// cached.
        /// </summary>
        private string _imageIconUrl = string.Empty;
        public string ImageIconUrl
        {
            get
            {
                if (this._imageIconUrl.IsNullOrEmpty())
                {
                    _imageIconUrl = ImagePath.GetFeatureIconUrl(this.FeatureType);
                }
                return _imageIconUrl;
            }
        }

        public string Compatibility { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateFeatureCreated { get; set; }

        public DateTime DateFeatureModified { get; set; }

        public DateTime DateModified { get; set; }

        public string Description { get; set; }

        public Dictionary<Guid, UserExecuteWebApp> ExecuteWebApps { get; set; }

        /// <summary>
        /// Returns "All" for a full feature, otherwise the number of recorded site collections as
        /// text. Web applications with 3 and 2 sites give "5". A web application marked full has no
        /// parsed sites, so it adds 0.
        /// </summary>
        public string ExecuteSiteCollectionCount
        {
            get 
            {
                if (FullExecute)
                {
                    return "All";
                }
                else
                {
                    Int32 totalSites = 0;
                    foreach (UserExecuteWebApp executeWebApp in ExecuteWebApps.Values)
                    {
                        totalSites += executeWebApp.ExecuteSites.Count;
                    }
                    return totalSites.ToString();
                }
            }
        }
    
        public string ExecuteXml { get; set; }

        public int FeatureID { get; set; } 

        public bool FullExecute { get; set; }
        
        public string HelpUrl { get; set; }

        public int ID { get; set; } 

        public string Key { get; set; }

        public string ReportUrl { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public int UserID { get; set; }

        public string FeatureType { get; set; }

        public string QuickLinkUrl { get; set; }

        public Int32 QuickLinkOrderNumber { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// True for a full feature. Otherwise it needs an entry for the web application that
        /// contains a prefix whose WebAppGuid and Name both match; prefixName is compared ordinally
        /// and case-sensitively. The prefix's own FullExecute flag is not checked here.
        /// </summary>
        public bool CanExecutePrefix(Guid webAppGuid, string prefixName)
        {
            bool feature = false;
            if (this.FullExecute)
            {
                feature = true;
            }
            else if (this.ExecuteWebApps.ContainsKey(webAppGuid))
            {
                // ContainsKey has just succeeded, so GetExecuteWebApp returns a non-null entry.
                UserExecuteWebApp webApp = this.GetExecuteWebApp(webAppGuid);
                UserExecutePrefix prefix = webApp.ExecutePrefixes.FirstOrDefault(o => o.WebAppGuid == webAppGuid && o.Name.Equals(prefixName));
                if (prefix != null)
                { 
                    feature = true;
                }
            }
            return feature;
        }

        /// <summary>
        /// Same lookup as CanExecutePrefix, but the matching prefix must also be flagged
        /// FullExecute, so a prefix limited to listed sites gives false.
        /// </summary>
        public bool CanExecutePrefixFull(Guid webAppGuid, string prefixName)
        {
            bool feature = false;
            if (this.FullExecute)
            {
                feature = true;
            }
            else if (this.ExecuteWebApps.ContainsKey(webAppGuid))
            {
                UserExecuteWebApp webApp = this.GetExecuteWebApp(webAppGuid);
                UserExecutePrefix prefix = webApp.ExecutePrefixes.FirstOrDefault(o => o.WebAppGuid == webAppGuid && o.Name.Equals(prefixName));
                if (prefix != null && prefix.FullExecute)
                {
                    feature = true;
                }
            }
            return feature;
        }

        /// <summary>
        /// Checks from broad to narrow: a full feature, then a full web application, then the root
        /// site GUID among the sites collected from all prefixes of that web application. Any
        /// unknown web application gives false.
        /// </summary>
        public bool CanExecuteSiteCollection(Guid webAppGuid, Guid siteGuidRoot)
        {
            bool feature = false;
            if (this.FullExecute)
            {
                feature = true;
            }
            else if (this.ExecuteWebApps.ContainsKey(webAppGuid))
            {
                UserExecuteWebApp webApp = this.GetExecuteWebApp(webAppGuid);
                if (webApp.FullExecute)
                {
                    feature = true;
                }
                else if (webApp.ExecuteSites.ContainsKey(siteGuidRoot))
                {
                    feature = true;
                }
            }
            return feature;
        }

        /// <summary>
        /// Any entry for the web application is enough, whether it is full or lists only some
        /// prefixes or sites.
        /// </summary>
        public bool CanExecuteWebApplication(Guid webAppGuid)
        {
            bool feature = false;
            if (this.FullExecute)
            {
                feature = true;
            }
            else if (this.ExecuteWebApps.ContainsKey(webAppGuid))
            {
                feature = true;
            }
            return feature;
        }

        /// <summary>
        /// Returns null for an unknown GUID; the CanExecute methods check ContainsKey themselves
        /// before using the result.
        /// </summary>
        public UserExecuteWebApp GetExecuteWebApp(Guid webAppGuid)
        {
            if (this.ExecuteWebApps.ContainsKey(webAppGuid))
            {
                return this.ExecuteWebApps[webAppGuid];
            }
            return null;
        }

        /// <summary>
        /// Flattens the tree into two GUID lists in dictionary enumeration order. A web application
        /// with no recorded sites adds only its own GUID. For a feature read from a row with
        /// FullExecute set, nothing was parsed, so both lists come back empty.
        /// </summary>
        public void LoadExecuteLists(out List<Guid> listWebApps, out List<Guid> listSites)
        {
            listWebApps = new List<Guid>(0);
            listSites = new List<Guid>(0);
            foreach (UserExecuteWebApp webApp in this.ExecuteWebApps.Values)
            {
                listWebApps.Add(webApp.WebAppGuid);
                foreach (UserExecuteSite site in webApp.ExecuteSites.Values)
                {
                    listSites.Add(site.SiteGuid);
                }
            }            
        }
        #endregion
    }
    /// <summary>
    /// Describes one role definition or web application policy role. Its permission mask is kept as
    /// comma-separated names in Permissions and mapped into list, site and personal display names.
    /// </summary>
    [Serializable]
    public class UserRole
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the UserRole class.
        /// </summary>
        public UserRole(SPRoleDefinition roleDef)
        {
            Init();
            this.Name = roleDef.Name;
            // ToString on this flags enum gives comma-separated member names, or the single name
            // "FullMask" when the value equals that member exactly.
            this.Permissions = roleDef.BasePermissions.ToString();
            // "FullMask" matches no branch in ParsePermissions, so it is expanded into individual
            // names first; without this, all three permission lists would stay empty for
            // full-control roles.
            if (this.Permissions.Equals("FullMask"))
            {
                this.Permissions = "ManageLists, CancelCheckout, AddListItems, EditListItems, DeleteListItems, ViewListItems, ApproveItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewPages, ManagePermissions, ViewUsageData, ManageSubwebs, ManageWeb, AddAndCustomizePages, ApplyThemeAndBorder, ApplyStyleSheets, CreateGroups, BrowseDirectories, CreateSSCSite, ViewFormPages, EnumeratePermissions, BrowseUserInfo, ManageAlerts, UseRemoteAPIs, UseClientIntegration, Open, EditMyUserInfo, ManagePersonalViews, AddDelPrivateWebParts, UpdatePersonalWebParts";
            }
            ParsePermissions();
        }
        /// <summary>
        /// Initializes a new instance of the UserRole class.
        /// </summary>
        public UserRole(SPPolicyRole policyRole)
        {
            Init();
            this.Name = policyRole.Name;

            // A non-empty deny mask takes precedence. A role carrying both deny and grant rights
            // is recorded only as a deny policy with its deny names, and the grant mask is not
            // read.
            if (policyRole.DenyRightsMask != SPBasePermissions.EmptyMask)
            {
                this.IsDenyPolicy = true;
                this.Permissions = policyRole.DenyRightsMask.ToString();
            }
            else
            {
                this.IsGrantPolicy = true;
                this.Permissions = policyRole.GrantRightsMask.ToString();
            }

            // Same expansion as in the role-definition constructor, so a full deny or grant mask
            // yields every mapped name.
            if (this.Permissions.Equals("FullMask"))
            {
                this.Permissions = "ManageLists, CancelCheckout, AddListItems, EditListItems, DeleteListItems, ViewListItems, ApproveItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts, ViewPages, ManagePermissions, ViewUsageData, ManageSubwebs, ManageWeb, AddAndCustomizePages, ApplyThemeAndBorder, ApplyStyleSheets, CreateGroups, BrowseDirectories, CreateSSCSite, ViewFormPages, EnumeratePermissions, BrowseUserInfo, ManageAlerts, UseRemoteAPIs, UseClientIntegration, Open, EditMyUserInfo, ManagePersonalViews, AddDelPrivateWebParts, UpdatePersonalWebParts";
            }
            ParsePermissions();
        }
        
        /// <summary>
        /// Must run before ParsePermissions, which appends to these lists, and it is what leaves
        /// both policy flags false for role definitions.
        /// </summary>
        private void Init()
        {
            this.ListPermissions = new List<string>(0);
            this.SitePermissions = new List<string>(0);
            this.PersonalPermissions = new List<string>(0);
            this.IsDenyPolicy = false;
            this.IsGrantPolicy = false;
        }

        /// <summary>
        /// Splits on commas, trims each name and compares it case-sensitively. "ViewListItems,
        /// Open, ManagePersonalViews" gives "View Items" in ListPermissions, "Open" in
        /// SitePermissions and "Manage Personal Views" in PersonalPermissions. Names with no
        /// branch, such as "EmptyMask", are skipped, and a repeated name is added again.
        /// </summary>
        private void ParsePermissions()
        {
            string[] permList = this.Permissions.Split(',');
            string permission;
            foreach (string permValue in permList)
            {
                permission = permValue.Trim();
                if (permission.Equals("ManageLists"))
                {
                    this.ListPermissions.Add("Manage Lists");
                }
                else if (permission.Equals("CancelCheckout"))
                {
                    this.ListPermissions.Add("Override Check Out");
                }
                else if (permission.Equals("AddListItems"))
                {
                    this.ListPermissions.Add("Add Items");
                }
                else if (permission.Equals("EditListItems"))
                {
                    this.ListPermissions.Add("Edit Items");
                }
                else if (permission.Equals("DeleteListItems"))
                {
                    this.ListPermissions.Add("Delete Items");
                }
                else if (permission.Equals("ViewListItems"))
                {
                    this.ListPermissions.Add("View Items");
                }
                else if (permission.Equals("ApproveItems"))
                {
                    this.ListPermissions.Add("Approve Items");
                }
                else if (permission.Equals("OpenItems"))
                {
                    this.ListPermissions.Add("Open Items");
                }
                else if (permission.Equals("ViewVersions"))
                {
                    this.ListPermissions.Add("View Versions");
                }
                else if (permission.Equals("DeleteVersions"))
                {
                    this.ListPermissions.Add("Delete Versions");
                }
                else if (permission.Equals("CreateAlerts"))
                {
                    this.ListPermissions.Add("Create Alerts");
                }
                else if (permission.Equals("ViewPages"))
                {
                    // ViewPages maps to "View Application Pages" in the list group, while
                    // ViewFormPages maps to "View Pages" in the site group, so the two display
                    // names are not a direct copy of the mask names.
                    this.ListPermissions.Add("View Application Pages");
                }
                else if (permission.Equals("ManagePermissions"))
                {
                    this.SitePermissions.Add("Manage Permissions");
                }
                else if (permission.Equals("ViewUsageData"))
                {
                    this.SitePermissions.Add("View Usage Data");
                }
                else if (permission.Equals("ManageSubwebs"))
                {
                    this.SitePermissions.Add("Create Subsites");
                }
                else if (permission.Equals("ManageWeb"))
                {
                    this.SitePermissions.Add("Manage Web Site");
                }
                else if (permission.Equals("AddAndCustomizePages"))
                {
                    this.SitePermissions.Add("Add and Customize Pages");
                }
                else if (permission.Equals("ApplyThemeAndBorder"))
                {
                    this.SitePermissions.Add("Apply Themes and Borders");
                }
                else if (permission.Equals("ApplyStyleSheets"))
                {
                    this.SitePermissions.Add("Apply Style Sheets");
                }
                else if (permission.Equals("CreateGroups"))
                {
                    this.SitePermissions.Add("Create Groups");
                }
                else if (permission.Equals("BrowseDirectories"))
                {
                    this.SitePermissions.Add("Browse Directories");
                }
                else if (permission.Equals("CreateSSCSite"))
                {
                    this.SitePermissions.Add("Use Self-Service Site Creation");
                }
                else if (permission.Equals("ViewFormPages"))
                {
                    this.SitePermissions.Add("View Pages");
                }
                else if (permission.Equals("EnumeratePermissions"))
                {
                    this.SitePermissions.Add("Enumerate Permissions");
                }
                else if (permission.Equals("BrowseUserInfo"))
                {
                    this.SitePermissions.Add("Browse User Information");
                }
                else if (permission.Equals("ManageAlerts"))
                {
                    this.SitePermissions.Add("Manage Alerts");
                }
                else if (permission.Equals("UseRemoteAPIs"))
                {
                    this.SitePermissions.Add("Use Remote Interfaces");
                }
                else if (permission.Equals("UseClientIntegration"))
                {
                    this.SitePermissions.Add("Use Client Integration Features");
                }
                else if (permission.Equals("Open"))
                {
                    this.SitePermissions.Add("Open");
                }
                else if (permission.Equals("EditMyUserInfo"))
                {
                    this.SitePermissions.Add("Edit Personal User Information");
                }
                else if (permission.Equals("ManagePersonalViews"))
                {
                    this.PersonalPermissions.Add("Manage Personal Views");
                }
                else if (permission.Equals("AddDelPrivateWebParts"))
                {
                    this.PersonalPermissions.Add("Add/Remove Web Parts");
                }
                else if (permission.Equals("UpdatePersonalWebParts"))
                {
                    this.PersonalPermissions.Add("Update Personal Web Parts");
                }
            }
        }
        #endregion

        #region Properties

        public string Name { get; set; }

        public List<string> ListPermissions { get; set; }

        public List<string> SitePermissions { get; set; }

        public List<string> PersonalPermissions { get; set; }

        /// <summary>
        /// Holds the mask as text after any FullMask expansion; ParsePermissions reads it once in
        /// each constructor, so a later change does not update the three lists.
        /// </summary>
        public string Permissions { get; set; }

        public bool IsDenyPolicy { get; set; }

        public bool IsGrantPolicy { get; set; }

        #endregion
        
    }
    /// <summary>
    /// Plain holder for a web template's name, title, ids and a count. It has no behavior here and,
    /// unlike the other classes here, is not marked Serializable.
    /// </summary>
    public class WebTemplate
    {
        #region Properties

        public string Name { get; set; }
        public string Title { get; set; }
        public int TemplateID { get; set; }
        public int ConfigurationID { get; set; }
        public int Count { get; set; }

        #endregion
    }
}
