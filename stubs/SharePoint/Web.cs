// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): site collections and webs of the in-memory farm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>A stored site collection; SPSite objects are handles on it.</summary>
    internal sealed partial class SPSiteData
    {
        private int lastPrincipalId;

        public Guid Id;
        public string ServerRelativeUrl;
        public SPWebApplication WebApplication;
        public SPContentDatabase ContentDatabase;
        public SPWeb RootWeb;
        public List<UserData> Users = new List<UserData>();
        public List<GroupData> Groups = new List<GroupData>();
        public List<SPFeature> Features = new List<SPFeature>();

        public IEnumerable<SPWeb> AllWebs
        {
            get { return RootWeb == null ? Enumerable.Empty<SPWeb>() : RootWeb.SelfAndDescendants(); }
        }

        public int NextPrincipalId()
        {
            lastPrincipalId = Math.Max(lastPrincipalId, Users.Select(u => u.Id).Concat(Groups.Select(g => g.Id)).DefaultIfEmpty(0).Max());
            return ++lastPrincipalId;
        }

        public PrincipalData FindPrincipal(int id)
        {
            return (PrincipalData)Users.FirstOrDefault(u => u.Id == id) ?? Groups.FirstOrDefault(g => g.Id == id);
        }

        /// <summary>The site user with this login, added to the site when it is not there yet.</summary>
        public UserData EnsureUser(string login, string name, string email)
        {
            if (string.IsNullOrEmpty(login)) throw new ArgumentException("The login name is empty.");
            UserData user = Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                user = new UserData { Id = NextPrincipalId(), Login = login, Name = string.IsNullOrEmpty(name) ? login : name, Email = email ?? "" };
                Users.Add(user);
            }
            return user;
        }

        /// <summary>Removes a principal from the site with its group memberships and role assignments.</summary>
        public void RemovePrincipal(PrincipalData principal)
        {
            Users.RemoveAll(u => u == principal);
            Groups.RemoveAll(g => g == principal);
            Groups.ForEach(g => g.Members.Remove(principal.Id));
            foreach (SPWeb web in AllWebs)
            {
                foreach (SPSecurableObject obj in web.SecurableObjects())
                {
                    if (obj.OwnAssignments != null) obj.OwnAssignments.RemoveAll(a => a.PrincipalId == principal.Id);
                }
            }
        }
    }

    /// <summary>
    /// The token carries no data in this stub, whereas in SharePoint it identifies a user whose
    /// identity a site can be opened under.
    /// </summary>
    public sealed class SPUserToken
    {
    }

    public partial class SPSite : IDisposable
    {
        private readonly string openedPath;

        internal SPSite(SPSiteData data)
        {
            Data = data;
        }

        /// <summary>Opens the site collection with this id; an unknown id is an error.</summary>
        public SPSite(Guid id)
        {
            SPFarm farm = SPFarm.Local;
            if (farm == null) throw new InvalidOperationException("This machine is not joined to a SharePoint farm.");
            Data = farm.AllWebApplications.SelectMany(w => w.SiteData).FirstOrDefault(s => s.Id == id);
            if (Data == null) throw new FileNotFoundException(string.Format("The site with the id {0} could not be found.", id));
        }

        /// <summary>
        /// The user token is ignored, so the site opens exactly as the constructor taking only an
        /// id would. SharePoint opens the site in the security context of the token's user.
        /// </summary>
        public SPSite(Guid id, SPUserToken userToken) : this(id)
        {
        }

        /// <summary>Opens the site collection holding the URL (any zone's host); the deepest matching site wins.</summary>
        public SPSite(string requestUrl)
        {
            SPFarm farm = SPFarm.Local;
            if (farm == null) throw new InvalidOperationException("This machine is not joined to a SharePoint farm.");
            Uri uri;
            if (!Uri.TryCreate(requestUrl, UriKind.Absolute, out uri)) throw new FileNotFoundException(string.Format("The Web application at {0} could not be found.", requestUrl));
            SPWebApplication webApp = SPWebApplication.Lookup(uri);
            if (webApp == null) throw new FileNotFoundException(string.Format("The Web application at {0} could not be found.", requestUrl));
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimEnd('/');
            Data = webApp.SiteData.Where(s => UrlStartsWith(path, s.ServerRelativeUrl))
                                  .OrderByDescending(s => s.ServerRelativeUrl.Length).FirstOrDefault();
            if (Data == null) throw new FileNotFoundException(string.Format("The site {0} could not be found in the Web application.", requestUrl));
            openedPath = path;
        }

        /// <summary>
        /// The user token is ignored here too; the site opens as with the URL alone, not as the
        /// token's user, unlike SharePoint.
        /// </summary>
        public SPSite(string requestUrl, SPUserToken userToken) : this(requestUrl)
        {
        }

        internal SPSiteData Data { get; private set; }

        internal static bool UrlStartsWith(string path, string prefix)
        {
            prefix = prefix.TrimEnd('/');
            if (prefix.Length == 0) return true;
            return path.Equals(prefix, StringComparison.OrdinalIgnoreCase) ||
                   path.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase);
        }

        public Guid ID
        {
            get { return Data.Id; }
        }

        public SPWebApplication WebApplication
        {
            get { return Data.WebApplication; }
        }

        public SPContentDatabase ContentDatabase
        {
            get { return Data.ContentDatabase; }
        }

        public string ServerRelativeUrl
        {
            get { return Data.ServerRelativeUrl; }
        }

        public string Url
        {
            get { return Data.WebApplication.ZoneUrl(SPUrlZone.Default) + Data.ServerRelativeUrl.TrimEnd('/'); }
        }

        public SPWeb RootWeb
        {
            get { return Data.RootWeb; }
        }

        public SPWebCollection AllWebs
        {
            get { SPSiteData data = Data; return new SPWebCollection(() => data.AllWebs.ToList()); }
        }

        public SPFeatureCollection Features
        {
            get { return new SPFeatureCollection(this, Data.Features); }
        }

        /// <summary>
        /// The owner is taken as the first site collection administrator. SharePoint keeps the
        /// owner as a separate property of the site collection.
        /// </summary>
        public SPUser Owner
        {
            get { return RootWeb.SiteAdministrators.FirstOrDefault(); }
        }

        /// <summary>The web at the URL the site was opened with, else the root web.</summary>
        public SPWeb OpenWeb()
        {
            if (openedPath == null) return RootWeb;
            return Data.AllWebs.Where(w => UrlStartsWith(openedPath, w.ServerRelativeUrl))
                               .OrderByDescending(w => w.ServerRelativeUrl.Length).First();
        }

        public SPWeb OpenWeb(Guid gWebId)
        {
            SPWeb web = Data.AllWebs.FirstOrDefault(w => w.ID == gWebId);
            if (web == null) throw new FileNotFoundException(string.Format("The web with the id {0} could not be found.", gWebId));
            return web;
        }

        /// <summary>Opens a web by its URL relative to the site, or by its server-relative URL.</summary>
        public SPWeb OpenWeb(string strUrl)
        {
            string url = (strUrl ?? "").TrimEnd('/');
            if (!url.StartsWith("/")) url = Data.ServerRelativeUrl.TrimEnd('/') + "/" + url;
            SPWeb web = Data.AllWebs.FirstOrDefault(w => string.Equals(w.ServerRelativeUrl.TrimEnd('/'), url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
            if (web == null) throw new FileNotFoundException(string.Format("The web {0} could not be found.", strUrl));
            return web;
        }

        public SPWebTemplateCollection GetWebTemplates(uint lcid)
        {
            SPFarm farm = SPFarm.Local;
            return new SPWebTemplateCollection(farm.WebTemplates.Where(t => t.Lcid == 0 || t.Lcid == lcid).ToList());
        }

        /// <summary>
        /// Disposing does nothing in this stub. In SharePoint it releases the unmanaged resources
        /// the site object holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class SPWebCollection : SPBaseCollection<SPWeb>
    {
        internal SPWebCollection(Func<IList<SPWeb>> source) : base(source) { }

        public SPWeb this[Guid id]
        {
            get { return Items.FirstOrDefault(w => w.ID == id); }
        }

        public SPWeb this[string url]
        {
            get { return Items.FirstOrDefault(w => w.ServerRelativeUrl.EndsWith("/" + url.Trim('/'), StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public sealed partial class SPWeb : SPSecurableObject, IDisposable
    {
        internal SPWeb()
        {
            Children = new List<SPWeb>();
            ListData = new List<SPList>();
            Created = DateTime.Now;
            Locale = new CultureInfo(1033);
            RegionalSettings = new SPRegionalSettings();
        }

        internal SPSiteData SiteData { get; set; }
        internal List<SPWeb> Children { get; private set; }
        internal List<SPList> ListData { get; private set; }
        internal List<SPRoleDefinition> OwnRoleDefinitions { get; set; }

        public Guid ID { get; internal set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ServerRelativeUrl { get; internal set; }
        public SPWeb ParentWeb { get; internal set; }
        public int WebTemplateId { get; internal set; }
        public string WebTemplate { get; internal set; }
        public short Configuration { get; internal set; }
        public DateTime Created { get; internal set; }
        public CultureInfo Locale { get; set; }
        public SPRegionalSettings RegionalSettings { get; private set; }
        public bool AllowUnsafeUpdates { get; set; }

        public uint Language
        {
            get { return (uint)Locale.LCID; }
        }

        public bool IsRootWeb
        {
            get { return ParentWeb == null; }
        }

        public string Url
        {
            get { return SiteData.WebApplication.ZoneUrl(SPUrlZone.Default) + ServerRelativeUrl.TrimEnd('/'); }
        }

        public SPSite Site
        {
            get { return new SPSite(SiteData); }
        }

        public SPWebCollection Webs
        {
            get { return new SPWebCollection(() => Children); }
        }

        public SPListCollection Lists
        {
            get { return new SPListCollection(ListData); }
        }

        internal IEnumerable<SPWeb> SelfAndDescendants()
        {
            yield return this;
            foreach (SPWeb child in Children)
            {
                foreach (SPWeb web in child.SelfAndDescendants()) yield return web;
            }
        }

        internal IEnumerable<SPSecurableObject> SecurableObjects()
        {
            yield return this;
            foreach (SPList list in ListData)
            {
                yield return list;
                foreach (SPListItem item in list.ItemData) yield return item;
            }
        }

        #region Security

        internal override SPSecurableObject ParentSecurable
        {
            get { return ParentWeb; }
        }

        internal override SPWeb ParentWebForSecurity
        {
            get { return this; }
        }

        public SPWeb FirstUniqueAncestorWeb
        {
            get { return (SPWeb)FirstUniqueAncestorSecurableObject; }
        }

        public bool HasUniqueRoleDefinitions
        {
            get { return OwnRoleDefinitions != null; }
        }

        /// <summary>The permission levels of this web, or of the nearest parent that has its own.</summary>
        public SPRoleDefinitionCollection RoleDefinitions
        {
            get
            {
                SPWeb web = this;
                while (web.OwnRoleDefinitions == null && web.ParentWeb != null) web = web.ParentWeb;
                return new SPRoleDefinitionCollection(web, web.OwnRoleDefinitions ?? new List<SPRoleDefinition>());
            }
        }

        internal void BreakRoleDefinitionInheritance(bool copyRoleDefinitions, bool keepRoleAssignments)
        {
            if (HasUniqueRoleDefinitions) return;
            OwnRoleDefinitions = copyRoleDefinitions
                ? RoleDefinitions.Select(d => d.CopyTo(this)).ToList()
                : new List<SPRoleDefinition>();
            BreakRoleInheritance(keepRoleAssignments);
        }

        public override void ResetRoleInheritance()
        {
            base.ResetRoleInheritance();
            OwnRoleDefinitions = null;
        }

        /// <summary>All users of the site collection.</summary>
        public SPUserCollection SiteUsers
        {
            get
            {
                SPSiteData site = SiteData;
                return new SPUserCollection(this, () => site.Users, u => { }, u => site.RemovePrincipal(u));
            }
        }

        /// <summary>All users known to the site collection (members, assignees and site users).</summary>
        public SPUserCollection AllUsers
        {
            get { return SiteUsers; }
        }

        /// <summary>Users that hold a role assignment of their own on this web.</summary>
        public SPUserCollection Users
        {
            get
            {
                SPSiteData site = SiteData;
                SPWeb web = this;
                return new SPUserCollection(this,
                    () => web.EffectiveAssignments.Select(a => site.FindPrincipal(a.PrincipalId)).OfType<UserData>().ToList(),
                    u => { }, null);
            }
        }

        public SPUserCollection SiteAdministrators
        {
            get
            {
                SPSiteData site = SiteData;
                return new SPUserCollection(this, () => site.Users.Where(u => u.IsSiteAdmin).ToList(),
                    u => u.IsSiteAdmin = true, u => u.IsSiteAdmin = false);
            }
        }

        public SPGroupCollection SiteGroups
        {
            get { SPSiteData site = SiteData; return new SPGroupCollection(this, () => site.Groups); }
        }

        /// <summary>Site groups that hold a role assignment on this web.</summary>
        public SPGroupCollection Groups
        {
            get
            {
                SPSiteData site = SiteData;
                SPWeb web = this;
                return new SPGroupCollection(this,
                    () => web.EffectiveAssignments.Select(a => site.FindPrincipal(a.PrincipalId)).OfType<GroupData>().ToList());
            }
        }

        public SPUser EnsureUser(string logonName)
        {
            return new SPUser(SiteData.EnsureUser(logonName, null, null), this);
        }

        /// <summary>
        /// The user comes from the Windows account running the process, as domain\name, and is null
        /// when no site user has that login. SharePoint takes the user of the current request's
        /// authenticated identity.
        /// </summary>
        public SPUser CurrentUser
        {
            get
            {
                string login = Environment.UserDomainName + "\\" + Environment.UserName;
                UserData user = SiteData.Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));
                return user == null ? null : new SPUser(user, this);
            }
        }

        #endregion

        #region Files and items

        /// <summary>Turns a full, server-relative or web-relative URL into a path relative to this web.</summary>
        internal string WebRelative(string url)
        {
            Uri absolute;
            if (Uri.TryCreate(url, UriKind.Absolute, out absolute) && absolute.Scheme.StartsWith("http")) url = Uri.UnescapeDataString(absolute.AbsolutePath);
            string webPath = ServerRelativeUrl.TrimEnd('/');
            if (url.StartsWith("/"))
            {
                if (!SPSite.UrlStartsWith(url, webPath)) throw new SPException(string.Format("The URL {0} is not in the web {1}.", url, ServerRelativeUrl));
                url = url.Substring(webPath.Length);
            }
            return url.Trim('/');
        }

        /// <summary>The list whose root folder holds the path, and the path inside the list.</summary>
        internal SPList FindList(string webRelativeUrl, out string inner)
        {
            foreach (SPList list in ListData.OrderByDescending(l => l.RootFolderUrl.Length))
            {
                string root = list.RootFolderUrl;
                if (string.Equals(webRelativeUrl, root, StringComparison.OrdinalIgnoreCase))
                {
                    inner = "";
                    return list;
                }
                if (webRelativeUrl.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase))
                {
                    inner = webRelativeUrl.Substring(root.Length + 1);
                    return list;
                }
            }
            inner = null;
            return null;
        }

        public SPFolder GetFolder(string strUrl)
        {
            string inner;
            SPList list = FindList(WebRelative(strUrl), out inner);
            if (list == null) throw new FileNotFoundException(string.Format("The folder {0} could not be found.", strUrl));
            return list.FolderAt(inner);
        }

        public SPFile GetFile(string strUrl)
        {
            string inner;
            SPList list = FindList(WebRelative(strUrl), out inner);
            SPListItem item = list == null ? null : list.ItemAt(inner);
            return item != null && item.FileSystemObjectType == SPFileSystemObjectType.File
                ? item.File
                : new SPFile(null, strUrl);
        }

        public SPListItem GetListItem(string strUrl)
        {
            string inner;
            SPList list = FindList(WebRelative(strUrl), out inner);
            SPListItem item = list == null ? null : list.ItemAt(inner);
            if (item == null) throw new FileNotFoundException(string.Format("The item {0} could not be found.", strUrl));
            return item;
        }

        #endregion

        /// <summary>
        /// Update saves nothing, because every change is already held in the in-memory objects. In
        /// SharePoint, changes to a web persist only after Update is called.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Disposing does nothing in this stub. In SharePoint it releases the resources the web
        /// object holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class SPRegionalSettings
    {
        public SPRegionalSettings()
        {
            // The time zone is always the local machine's. In SharePoint it comes from the web's
            // regional settings.
            TimeZone = new SPTimeZone(TimeZoneInfo.Local);
        }

        public SPTimeZone TimeZone { get; internal set; }
    }

    public sealed class SPTimeZone
    {
        private readonly TimeZoneInfo zone;

        internal SPTimeZone(TimeZoneInfo zone)
        {
            this.zone = zone;
        }

        public string Description
        {
            get { return zone.DisplayName; }
        }

        public DateTime UTCToLocalTime(DateTime date)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(date, DateTimeKind.Unspecified), zone);
        }

        public DateTime LocalTimeToUTC(DateTime date)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(date, DateTimeKind.Unspecified), zone);
        }
    }

    public sealed class SPWebTemplate
    {
        internal uint Lcid;

        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public string Title { get; internal set; }
        public string DisplayCategory { get; internal set; }
        public string Description { get; internal set; }
        public string ImageUrl { get; internal set; }
    }

    public sealed class SPWebTemplateCollection : SPBaseCollection<SPWebTemplate>
    {
        internal SPWebTemplateCollection(IList<SPWebTemplate> items) : base(items) { }

        public SPWebTemplate this[string name]
        {
            get { return Items.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
