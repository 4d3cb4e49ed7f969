// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): web applications, alternate URLs, policies, managed paths and content databases of the in-memory farm.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    public partial class SPWebApplication : SPPersistedObject
    {
        private readonly Dictionary<SPUrlZone, List<SPPolicy>> zonePolicies = new Dictionary<SPUrlZone, List<SPPolicy>>();

        internal SPWebApplication()
        {
            AlternateUrls = new SPAlternateUrlCollection(new List<SPAlternateUrl>());
            Policies = new SPPolicyCollection(this, new List<SPPolicy>());
            PolicyRoles = new SPPolicyRoleCollection(this, new List<SPPolicyRole>());
            Prefixes = new SPPrefixCollection(new List<SPPrefix>());
            ContentDatabases = new SPContentDatabaseCollection(new List<SPContentDatabase>());
            JobDefinitions = new SPJobDefinitionCollection(new List<SPJobDefinition>());
            Features = new SPFeatureCollection(this, new List<SPFeature>());
            SiteData = new List<SPSiteData>();
            Sites = new SPSiteCollection(this);
            IisSettings = new Dictionary<SPUrlZone, SPIisSettings>();
        }

        public bool IsAdministrationWebApplication { get; internal set; }
        public SPWebService WebService { get; internal set; }
        public SPAlternateUrlCollection AlternateUrls { get; private set; }
        public SPPolicyCollection Policies { get; private set; }
        public SPPolicyRoleCollection PolicyRoles { get; private set; }
        public SPPrefixCollection Prefixes { get; private set; }
        public SPContentDatabaseCollection ContentDatabases { get; private set; }
        public SPJobDefinitionCollection JobDefinitions { get; private set; }
        public SPFeatureCollection Features { get; private set; }
        public SPSiteCollection Sites { get; private set; }
        public Dictionary<SPUrlZone, SPIisSettings> IisSettings { get; private set; }
        public SPOutgoingEmailService OutboundMailServiceInstance { get; internal set; }
        public string OutboundMailSenderAddress { get; set; }
        internal List<SPSiteData> SiteData { get; private set; }

        /// <summary>The policies of one zone; Policies holds those for all zones.</summary>
        public SPPolicyCollection ZonePolicies(SPUrlZone zone)
        {
            List<SPPolicy> list;
            if (!zonePolicies.TryGetValue(zone, out list))
            {
                list = new List<SPPolicy>();
                zonePolicies.Add(zone, list);
            }
            return new SPPolicyCollection(this, list);
        }

        /// <summary>The URL of a zone, falling back to the default zone.</summary>
        internal string ZoneUrl(SPUrlZone zone)
        {
            SPAlternateUrl url = AlternateUrls.GetResponseUrl(zone);
            return url == null ? null : url.IncomingUrl.TrimEnd('/');
        }

        public static SPWebApplication Lookup(Uri requestUri)
        {
            SPFarm farm = SPFarm.Local;
            if (farm == null) return null;
            return farm.AllWebApplications.FirstOrDefault(w => w.AlternateUrls.Any(a =>
                string.Equals(a.Uri.Host, requestUri.Host, StringComparison.OrdinalIgnoreCase) && a.Uri.Port == requestUri.Port));
        }
    }

    public sealed class SPAdministrationWebApplication : SPWebApplication
    {
        /// <summary>The Central Administration web application of the local farm.</summary>
        public static SPAdministrationWebApplication Local
        {
            get
            {
                SPWebService service = SPWebService.AdministrationService;
                return service == null ? null : service.WebApplications.OfType<SPAdministrationWebApplication>().FirstOrDefault();
            }
        }
    }

    public sealed partial class SPIisSettings
    {
        public string Path { get; internal set; }
        public System.Web.Configuration.AuthenticationMode AuthenticationMode { get; set; }
    }

    /// <summary>The outgoing (SMTP) mail service a web application sends mail through.</summary>
    public sealed class SPOutgoingEmailService
    {
        /// <summary>The service instance on the SMTP server; its Address is the server's host name.</summary>
        public SPServiceInstance Server { get; internal set; }
    }

    public sealed class SPWebApplicationCollection : SPBaseCollection<SPWebApplication>
    {
        internal SPWebApplicationCollection(IList<SPWebApplication> items) : base(items) { }

        public SPWebApplication this[Guid id]
        {
            get { return Items.FirstOrDefault(w => w.Id == id); }
        }

        public SPWebApplication this[string name]
        {
            get { return Items.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public sealed class SPAlternateUrl
    {
        public SPAlternateUrl(Uri uri, SPUrlZone zone)
        {
            Uri = uri;
            UrlZone = zone;
            IncomingUrl = uri.GetLeftPart(UriPartial.Authority);
        }

        public Uri Uri { get; private set; }
        public string IncomingUrl { get; private set; }
        public SPUrlZone UrlZone { get; private set; }
    }

    public sealed partial class SPAlternateUrlCollection : SPBaseCollection<SPAlternateUrl>
    {
        internal SPAlternateUrlCollection(IList<SPAlternateUrl> items) : base(items) { }

        /// <summary>The URL of the zone, or the default zone's when the zone has none.</summary>
        public SPAlternateUrl GetResponseUrl(SPUrlZone zone)
        {
            return Items.FirstOrDefault(a => a.UrlZone == zone) ?? Items.FirstOrDefault(a => a.UrlZone == SPUrlZone.Default);
        }
    }

    public sealed class SPPrefix
    {
        internal SPPrefix(string name, SPPrefixType type)
        {
            Name = name;
            PrefixType = type;
        }

        public string Name { get; private set; }
        public SPPrefixType PrefixType { get; private set; }
    }

    public sealed class SPPrefixCollection : SPBaseCollection<SPPrefix>
    {
        internal SPPrefixCollection(IList<SPPrefix> items) : base(items) { }

        public SPPrefix this[string name]
        {
            get { return Items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public SPPrefix Add(string name, SPPrefixType type)
        {
            if (this[name] != null) throw new SPException(string.Format("The prefix \"{0}\" already exists.", name));
            SPPrefix prefix = new SPPrefix(name, type);
            Items.Add(prefix);
            return prefix;
        }

        public void Delete(string name)
        {
            Items.Remove(this[name]);
        }
    }

    public sealed class SPPolicyRole
    {
        internal SPPolicyRole(SPWebApplication webApplication)
        {
            WebApplication = webApplication;
        }

        internal SPWebApplication WebApplication { get; private set; }
        public Guid Id { get; internal set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public SPBasePermissions GrantRightsMask { get; set; }
        public SPBasePermissions DenyRightsMask { get; set; }
        public bool IsSiteAdmin { get; set; }
        public bool IsSiteAuditor { get; set; }
        public SPPolicyRoleType Type { get; internal set; }

        /// <summary>
        /// Does nothing in this stub, where changes to the role's properties already show through
        /// the in-memory collection; in SharePoint this call is what saves them.
        /// </summary>
        public void Update()
        {
        }
    }

    public sealed class SPPolicyRoleCollection : SPBaseCollection<SPPolicyRole>
    {
        private readonly SPWebApplication webApplication;

        internal SPPolicyRoleCollection(SPWebApplication webApplication, IList<SPPolicyRole> items) : base(items)
        {
            this.webApplication = webApplication;
        }

        public SPPolicyRole this[string name]
        {
            get { return Items.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public SPPolicyRole GetById(Guid id)
        {
            SPPolicyRole role = Items.FirstOrDefault(r => r.Id == id);
            if (role == null) throw new ArgumentException(string.Format("No policy role with id {0}.", id));
            return role;
        }

        public SPPolicyRole Add(string name, string description, SPBasePermissions grantRightsMask, SPBasePermissions denyRightsMask)
        {
            SPPolicyRole role = new SPPolicyRole(webApplication)
            {
                Id = Guid.NewGuid(),
                Name = name,
                Description = description,
                GrantRightsMask = grantRightsMask,
                DenyRightsMask = denyRightsMask
            };
            Items.Add(role);
            return role;
        }

        public void Remove(Guid id)
        {
            Items.Remove(GetById(id));
        }
    }

    public sealed class SPPolicy
    {
        internal SPPolicy(SPWebApplication webApplication, string userName, string displayName)
        {
            UserName = userName;
            DisplayName = displayName;
            PolicyRoleBindings = new SPPolicyRoleBindingCollection(new List<SPPolicyRole>());
        }

        public string UserName { get; private set; }
        public string DisplayName { get; set; }
        public bool IsSystemUser { get; set; }
        public SPPolicyRoleBindingCollection PolicyRoleBindings { get; private set; }

        public sealed class SPPolicyRoleBindingCollection : SPBaseCollection<SPPolicyRole>
        {
            internal SPPolicyRoleBindingCollection(IList<SPPolicyRole> items) : base(items) { }

            public void Add(SPPolicyRole role)
            {
                if (role == null) throw new ArgumentNullException("role");
                if (!Items.Any(r => r.Id == role.Id)) Items.Add(role);
            }

            public void Remove(SPPolicyRole role)
            {
                SPPolicyRole found = Items.FirstOrDefault(r => r.Id == role.Id);
                if (found != null) Items.Remove(found);
            }

            public void RemoveAll()
            {
                Items.Clear();
            }
        }
    }

    public sealed class SPPolicyCollection : SPBaseCollection<SPPolicy>
    {
        private readonly SPWebApplication webApplication;

        internal SPPolicyCollection(SPWebApplication webApplication, IList<SPPolicy> items) : base(items)
        {
            this.webApplication = webApplication;
        }

        public SPPolicy this[string userName]
        {
            get { return Items.FirstOrDefault(p => string.Equals(p.UserName, userName, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>Adds a policy for the account, or returns the one it already has.</summary>
        public SPPolicy Add(string userName, string displayName)
        {
            SPPolicy policy = this[userName];
            if (policy == null)
            {
                policy = new SPPolicy(webApplication, userName, displayName);
                Items.Add(policy);
            }
            return policy;
        }

        public void Remove(string userName)
        {
            SPPolicy policy = this[userName];
            if (policy != null) Items.Remove(policy);
        }
    }

    public sealed partial class SPContentDatabase : SPPersistedObject
    {
        internal SPContentDatabase()
        {
            MaximumSiteCount = 15000;
            WarningSiteCount = 9000;
        }

        public SPWebApplication WebApplication { get; internal set; }
        public SPObjectStatus Status { get; set; }
        public string Server { get; internal set; }
        public string Username { get; internal set; }
        public string Password { get; internal set; }
        public string DatabaseConnectionString { get; internal set; }
        public int MaximumSiteCount { get; set; }
        public int WarningSiteCount { get; set; }

        public int CurrentSiteCount
        {
            get { return WebApplication.SiteData.Count(s => s.ContentDatabase == this); }
        }

        public SPSiteCollection Sites
        {
            get { return new SPSiteCollection(WebApplication, this); }
        }
    }

    public sealed class SPContentDatabaseCollection : SPBaseCollection<SPContentDatabase>
    {
        internal SPContentDatabaseCollection(IList<SPContentDatabase> items) : base(items) { }

        public SPContentDatabase this[Guid id]
        {
            get { return Items.FirstOrDefault(d => d.Id == id); }
        }
    }

    /// <summary>The site collections of a web application (or one content database); each access opens a new SPSite.</summary>
    public sealed class SPSiteCollection : SPBaseCollection<SPSite>
    {
        internal SPSiteCollection(SPWebApplication webApplication, SPContentDatabase database = null)
            : base(() => webApplication.SiteData.Where(s => database == null || s.ContentDatabase == database)
                                       .Select(s => new SPSite(s)).ToList())
        {
        }

        public SPSite this[string url]
        {
            get { return Items.FirstOrDefault(s => string.Equals(s.ServerRelativeUrl, url, StringComparison.OrdinalIgnoreCase) || string.Equals(s.Url, url, StringComparison.OrdinalIgnoreCase)); }
        }

        public SPSite this[Guid id]
        {
            get { return Items.FirstOrDefault(s => s.ID == id); }
        }

        public IEnumerable<string> Names
        {
            get { return Items.Select(s => s.ServerRelativeUrl); }
        }
    }
}
