// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): reads the in-memory farm from its XML file.
//
// Layout (attributes in brackets are optional):
// <Farm Id BuildVersion>
//   <Property Key Value/>  <Solution Name/>
//   <Server Name [Address]> <ServiceInstance Type DisplayName [Status]/> </Server>
//   <FeatureDefinition Id DisplayName [Title] Scope [Hidden] [ReceiverAssembly ReceiverClass]/>
//   <WebTemplate ID Name Title [Category] [Lcid]/>
//   <UsageDatabase Id Name ConnectionString/>
//   <WebApplication Id Name [DisplayName] [Administration] [OutboundMailServer OutboundMailSender]>
//     <AlternateUrl Zone Url [AuthenticationMode] [Path]/>  <ApplicationPool Name Username IdentityType/> (read by ForWinApps.cs)  <Prefix Name Type/>  <Feature Id/>  <JobDefinition Name [Title]/>
//     <PolicyRole Id Name Type Grant Deny [Description] [IsSiteAdmin] [IsSiteAuditor]/>
//     <Policy [Zone] UserName DisplayName [IsSystemUser] Roles="name;name"/>
//     <ContentDatabase Id Name Server [Status] [MaximumSiteCount] [WarningSiteCount] [Username] [Password]/>
//     <Site Id Url ContentDatabase [SecondaryContact] [QuotaMaximum QuotaWarning] [Hits Visits Bandwidth]>
//       <User Id Login Name [Email] [IsDomainGroup] [IsSiteAdmin] [Sid] [Notes]/>
//       <Group Id Name Owner [Description]> <Member Login/> </Group>  <Feature Id/>
//       <Web Id [Url] Title Template [TemplateName] [Configuration] [Created] [Locale] [UniquePermissions] [Author] [VisitorGroup]>
//         <RoleDefinition Id Name Type Permissions [Order] [Hidden] [Description]/>  (makes the web's levels unique)
//         <RoleAssignment Principal="login or group name" Roles="name;name"/>
//         <List Id Title Url Template [UniquePermissions]> <RoleAssignment/>
//           <Item Id UniqueId Name [Title] [Folder] [Type=File|Folder] [Content] [UniquePermissions]> <RoleAssignment/> </Item>
//         </List>
//         <Web .../>
//       </Web>
//     </Site>
//   </WebApplication>
// </Farm>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// Builds the in-memory farm from the XML farm file, unlike SharePoint, which reads its farm
    /// from the configuration database. Load walks the root's children in a fixed order and passes
    /// each web application to LoadWebApplication. That calls LoadSite, which calls LoadWeb
    /// recursively over the web tree. Within a site, users are read before groups, and both before
    /// webs, because member, owner and assignment lookups search the users and groups already
    /// loaded.
    /// </summary>
    internal static class FarmLoader
    {
        public static SPFarm Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;

            SPFarm farm = new SPFarm { Name = "SharePoint_Config" };
            farm.Id = GuidAttr(root, "Id");
            if (root.HasAttribute("BuildVersion")) farm.BuildVersion = new Version(root.GetAttribute("BuildVersion"));
            foreach (XmlElement e in Children(root, "Property")) farm.Properties[e.GetAttribute("Key")] = e.GetAttribute("Value");
            foreach (XmlElement e in Children(root, "Solution")) farm.Solutions.Items.Add(e.GetAttribute("Name"));

            foreach (XmlElement e in Children(root, "Server"))
            {
                SPServer server = new SPServer { Name = e.GetAttribute("Name"), Address = Attr(e, "Address", e.GetAttribute("Name")) };
                foreach (XmlElement s in Children(e, "ServiceInstance"))
                {
                    SPServiceInstance instance = s.GetAttribute("Type") == "SPWebServiceInstance" ? new SPWebServiceInstance() : new SPServiceInstance();
                    instance.Name = s.GetAttribute("Name");
                    instance.DisplayName = Attr(s, "DisplayName", instance.Name);
                    instance.TypeName = s.GetAttribute("Type");
                    instance.Status = Enum<SPObjectStatus>(s, "Status", SPObjectStatus.Online);
                    instance.Server = server;
                    server.ServiceInstances.Items.Add(instance);
                }
                farm.Servers.Items.Add(server);
            }

            foreach (XmlElement e in Children(root, "FeatureDefinition"))
            {
                farm.FeatureDefinitions.Items.Add(new SPFeatureDefinition
                {
                    Id = GuidAttr(e, "Id"),
                    DisplayName = e.GetAttribute("DisplayName"),
                    Title = Attr(e, "Title", e.GetAttribute("DisplayName")),
                    Description = e.GetAttribute("Description"),
                    Scope = Enum<SPFeatureScope>(e, "Scope", SPFeatureScope.Site),
                    Hidden = Bool(e, "Hidden"),
                    ReceiverAssembly = e.GetAttribute("ReceiverAssembly"),
                    ReceiverClass = e.GetAttribute("ReceiverClass")
                });
            }

            foreach (XmlElement e in Children(root, "WebTemplate"))
            {
                farm.WebTemplates.Add(new SPWebTemplate
                {
                    ID = Int(e, "ID", 0),
                    Name = e.GetAttribute("Name"),
                    Title = e.GetAttribute("Title"),
                    DisplayCategory = e.GetAttribute("Category"),
                    Description = e.GetAttribute("Description"),
                    Lcid = (uint)Int(e, "Lcid", 0)
                });
            }

            // Every farm gets an administration service, a content service with an empty name and
            // a timer service. Web applications marked Administration go to the first service, all
            // others to the second.
            SPWebService adminService = new SPWebService { Name = "WSS_Administration", IsAdministration = true };
            SPWebService contentService = new SPWebService { Name = "" };
            farm.Services.Items.Add(adminService);
            farm.Services.Items.Add(contentService);
            farm.Services.Items.Add(new SPTimerService { Name = "SPTimerV4" });

            List<XmlElement> usage = Children(root, "UsageDatabase").ToList();
            if (usage.Count > 0)
            {
                SPUsageService usageService = new SPUsageService { Name = "SPUsageService" };
                foreach (XmlElement e in usage)
                {
                    usageService.Applications.Items.Add(new SPUsageApplication
                    {
                        Name = e.GetAttribute("Name"),
                        UsageDatabase = new SPUsageDatabase { Id = GuidAttr(e, "Id"), Name = e.GetAttribute("Name"), DatabaseConnectionString = e.GetAttribute("ConnectionString") }
                    });
                }
                farm.Services.Items.Add(usageService);
            }

            foreach (XmlElement e in Children(root, "WebApplication"))
            {
                bool admin = Bool(e, "Administration");
                SPWebApplication webApp = admin ? new SPAdministrationWebApplication() : new SPWebApplication();
                SPWebService service = admin ? adminService : contentService;
                LoadWebApplication(e, webApp, service, farm);
                service.WebApplications.Items.Add(webApp);
            }
            return farm;
        }

        private static void LoadWebApplication(XmlElement e, SPWebApplication webApp, SPWebService service, SPFarm farm)
        {
            webApp.Id = GuidAttr(e, "Id");
            webApp.Name = e.GetAttribute("Name");
            webApp.DisplayName = Attr(e, "DisplayName", webApp.Name);
            webApp.IsAdministrationWebApplication = Bool(e, "Administration");
            webApp.WebService = service;
            if (e.HasAttribute("OutboundMailServer"))
            {
                SPServer mailServer = new SPServer { Name = e.GetAttribute("OutboundMailServer"), Address = e.GetAttribute("OutboundMailServer") };
                webApp.OutboundMailServiceInstance = new SPOutgoingEmailService { Server = new SPServiceInstance { Name = "SMTP", Server = mailServer } };
                webApp.OutboundMailSenderAddress = e.GetAttribute("OutboundMailSender");
            }

            foreach (XmlElement a in Children(e, "AlternateUrl"))
            {
                SPUrlZone zone = Enum<SPUrlZone>(a, "Zone", SPUrlZone.Default);
                webApp.AlternateUrls.Items.Add(new SPAlternateUrl(new Uri(a.GetAttribute("Url")), zone));
                webApp.IisSettings[zone] = new Administration.SPIisSettings
                {
                    Path = a.GetAttribute("Path"),
                    AuthenticationMode = Enum<System.Web.Configuration.AuthenticationMode>(a, "AuthenticationMode", System.Web.Configuration.AuthenticationMode.Windows)
                };
            }
            foreach (XmlElement a in Children(e, "Prefix"))
            {
                webApp.Prefixes.Items.Add(new SPPrefix(a.GetAttribute("Name"), Enum<SPPrefixType>(a, "Type", SPPrefixType.WildcardInclusion)));
            }
            foreach (XmlElement a in Children(e, "PolicyRole"))
            {
                webApp.PolicyRoles.Items.Add(new SPPolicyRole(webApp)
                {
                    Id = GuidAttr(a, "Id"),
                    Name = a.GetAttribute("Name"),
                    Description = a.GetAttribute("Description"),
                    Type = Enum<SPPolicyRoleType>(a, "Type", SPPolicyRoleType.None),
                    GrantRightsMask = Enum<SPBasePermissions>(a, "Grant", SPBasePermissions.EmptyMask),
                    DenyRightsMask = Enum<SPBasePermissions>(a, "Deny", SPBasePermissions.EmptyMask),
                    IsSiteAdmin = Bool(a, "IsSiteAdmin"),
                    IsSiteAuditor = Bool(a, "IsSiteAuditor")
                });
            }
            foreach (XmlElement a in Children(e, "Policy"))
            {
                SPPolicyCollection policies = a.HasAttribute("Zone") ? webApp.ZonePolicies(Enum<SPUrlZone>(a, "Zone", SPUrlZone.Default)) : webApp.Policies;
                SPPolicy policy = policies.Add(a.GetAttribute("UserName"), a.GetAttribute("DisplayName"));
                policy.IsSystemUser = Bool(a, "IsSystemUser");
                foreach (string role in Names(a, "Roles")) policy.PolicyRoleBindings.Add(webApp.PolicyRoles[role]);
            }
            foreach (XmlElement a in Children(e, "ContentDatabase"))
            {
                string server = Attr(a, "Server", "127.0.0.1");
                string name = a.GetAttribute("Name");
                webApp.ContentDatabases.Items.Add(new SPContentDatabase
                {
                    Id = GuidAttr(a, "Id"),
                    Name = name,
                    Server = server,
                    WebApplication = webApp,
                    Status = Enum<SPObjectStatus>(a, "Status", SPObjectStatus.Online),
                    MaximumSiteCount = Int(a, "MaximumSiteCount", 15000),
                    WarningSiteCount = Int(a, "WarningSiteCount", 9000),
                    Username = a.GetAttribute("Username"),
                    Password = a.GetAttribute("Password"),
                    DatabaseConnectionString = Attr(a, "ConnectionString",
                        string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;Connect Timeout=1", server, name))
                });
            }
            foreach (XmlElement a in Children(e, "Feature"))
            {
                Guid id = GuidAttr(a, "Id");
                webApp.Features.Items.Add(new SPFeature(webApp, farm.FeatureDefinitions[id], id));
            }
            foreach (XmlElement a in Children(e, "JobDefinition"))
            {
                SPJobDefinition job = new SPJobDefinition(a.GetAttribute("Name"), webApp, null, SPJobLockType.Job);
                if (a.HasAttribute("Title")) job.Title = a.GetAttribute("Title");
                webApp.JobDefinitions.Items.Add(job);
            }
            foreach (XmlElement a in Children(e, "Site"))
            {
                webApp.SiteData.Add(LoadSite(a, webApp, farm));
            }
        }

        private static SPSiteData LoadSite(XmlElement e, SPWebApplication webApp, SPFarm farm)
        {
            SPSiteData site = new SPSiteData
            {
                Id = GuidAttr(e, "Id"),
                ServerRelativeUrl = Attr(e, "Url", "/"),
                WebApplication = webApp
            };
            site.SecondaryContactLogin = e.GetAttribute("SecondaryContact");
            site.Quota.StorageMaximumLevel = Int(e, "QuotaMaximum", 0);
            site.Quota.StorageWarningLevel = Int(e, "QuotaWarning", 0);
            site.Hits = Int(e, "Hits", 0);
            site.Visits = Int(e, "Visits", 0);
            site.Bandwidth = Int(e, "Bandwidth", 0);
            string dbName = e.GetAttribute("ContentDatabase");
            // A ContentDatabase name that matches no database falls back to the web application's
            // first one, or to null if it has none.
            site.ContentDatabase = webApp.ContentDatabases.FirstOrDefault(d => d.Name == dbName) ?? webApp.ContentDatabases.FirstOrDefault();

            foreach (XmlElement u in Children(e, "User"))
            {
                site.Users.Add(new UserData
                {
                    Id = Int(u, "Id", 0),
                    Login = u.GetAttribute("Login"),
                    Name = Attr(u, "Name", u.GetAttribute("Login")),
                    Email = u.GetAttribute("Email"),
                    Notes = u.GetAttribute("Notes"),
                    Sid = u.GetAttribute("Sid"),
                    IsDomainGroup = Bool(u, "IsDomainGroup"),
                    IsSiteAdmin = Bool(u, "IsSiteAdmin"),
                    IsSiteAuditor = Bool(u, "IsSiteAuditor")
                });
            }
            // Owners are resolved only after every group is added, so a group may be owned by a
            // group declared after it.
            List<KeyValuePair<GroupData, string>> owners = new List<KeyValuePair<GroupData, string>>();
            foreach (XmlElement g in Children(e, "Group"))
            {
                GroupData group = new GroupData { Id = Int(g, "Id", 0), Name = g.GetAttribute("Name"), Description = g.GetAttribute("Description") };
                foreach (XmlElement m in Children(g, "Member"))
                {
                    // Login matching ignores case, and First throws InvalidOperationException when
                    // a Member names no User of the site.
                    group.Members.Add(site.Users.First(u => string.Equals(u.Login, m.GetAttribute("Login"), StringComparison.OrdinalIgnoreCase)).Id);
                }
                owners.Add(new KeyValuePair<GroupData, string>(group, g.GetAttribute("Owner")));
                site.Groups.Add(group);
            }
            foreach (KeyValuePair<GroupData, string> owner in owners)
            {
                owner.Key.OwnerId = FindPrincipal(site, owner.Value).Id;
            }
            foreach (XmlElement f in Children(e, "Feature"))
            {
                Guid id = GuidAttr(f, "Id");
                site.Features.Add(new SPFeature(new SPSite(site), farm.FeatureDefinitions[id], id));
            }

            // The first Web child becomes the root web and later sibling Webs are not read. A Site
            // with no Web throws here.
            XmlElement rootWeb = Children(e, "Web").First();
            site.RootWeb = LoadWeb(rootWeb, site, null);
            return site;
        }

        private static SPWeb LoadWeb(XmlElement e, SPSiteData site, SPWeb parent)
        {
            // A missing Created attribute gives the time of loading, so it differs between loads.
            SPWeb web = new SPWeb
            {
                SiteData = site,
                ParentWeb = parent,
                ID = GuidAttr(e, "Id"),
                Title = e.GetAttribute("Title"),
                Description = e.GetAttribute("Description"),
                WebTemplateId = Int(e, "Template", 1),
                WebTemplate = Attr(e, "TemplateName", "STS"),
                Configuration = (short)Int(e, "Configuration", 0),
                Created = e.HasAttribute("Created") ? DateTime.Parse(e.GetAttribute("Created"), CultureInfo.InvariantCulture) : DateTime.Now,
                Locale = new CultureInfo(Int(e, "Locale", 1033)),
                AuthorLogin = e.GetAttribute("Author"),
                VisitorGroupName = e.GetAttribute("VisitorGroup")
            };
            // For example, a parent at /sites/a/ and a Url of /b/ give /sites/a/b.
            web.ServerRelativeUrl = parent == null
                ? site.ServerRelativeUrl
                : parent.ServerRelativeUrl.TrimEnd('/') + "/" + e.GetAttribute("Url").Trim('/');

            List<XmlElement> defs = Children(e, "RoleDefinition").ToList();
            // The root web always owns its role definitions, even an empty list. A subweb owns
            // them only when it declares at least one; otherwise OwnRoleDefinitions is left unset.
            if (parent == null || defs.Count > 0)
            {
                web.OwnRoleDefinitions = defs.Select(d => new SPRoleDefinition
                {
                    Id = Int(d, "Id", 0),
                    Name = d.GetAttribute("Name"),
                    Description = d.GetAttribute("Description"),
                    Type = Enum<SPRoleType>(d, "Type", SPRoleType.None),
                    BasePermissions = Enum<SPBasePermissions>(d, "Permissions", SPBasePermissions.EmptyMask),
                    Order = Int(d, "Order", 0),
                    Hidden = Bool(d, "Hidden"),
                    ParentWeb = web
                }).ToList();
            }
            web.OwnAssignments = LoadAssignments(e, web, parent == null);

            foreach (XmlElement l in Children(e, "List"))
            {
                SPList list = new SPList
                {
                    ID = GuidAttr(l, "Id"),
                    Title = l.GetAttribute("Title"),
                    Description = l.GetAttribute("Description"),
                    RootFolderUrl = Attr(l, "Url", "Lists/" + l.GetAttribute("Title")).Trim('/'),
                    BaseTemplate = Enum<SPListTemplateType>(l, "Template", SPListTemplateType.GenericList),
                    Hidden = Bool(l, "Hidden"),
                    ParentWeb = web
                };
                if (l.HasAttribute("ImageUrl")) list.ImageUrl = l.GetAttribute("ImageUrl");
                list.OwnAssignments = LoadAssignments(l, web, false);
                foreach (XmlElement i in Children(l, "Item"))
                {
                    SPListItem item = new SPListItem(list)
                    {
                        ID = Int(i, "Id", list.ItemData.Count + 1),
                        UniqueId = GuidAttr(i, "UniqueId"),
                        Name = i.GetAttribute("Name"),
                        FolderPath = i.GetAttribute("Folder").Trim('/'),
                        FileSystemObjectType = Enum<SPFileSystemObjectType>(i, "Type", SPFileSystemObjectType.File),
                        Content = Encoding.UTF8.GetBytes(i.GetAttribute("Content"))
                    };
                    if (i.HasAttribute("Title")) item.Title = i.GetAttribute("Title");
                    item.OwnAssignments = LoadAssignments(i, web, false);
                    list.ItemData.Add(item);
                }
                web.ListData.Add(list);
            }
            foreach (XmlElement w in Children(e, "Web"))
            {
                web.Children.Add(LoadWeb(w, site, web));
            }
            return web;
        }

        /// <summary>The object's own role assignments, or null when it inherits them.</summary>
        private static List<RoleAssignmentData> LoadAssignments(XmlElement e, SPWeb web, bool alwaysUnique)
        {
            List<XmlElement> assignments = Children(e, "RoleAssignment").ToList();
            // A UniquePermissions attribute decides when present; otherwise any RoleAssignment
            // child makes the object unique. The root web passes alwaysUnique, so it gets an empty
            // list, not null.
            bool unique = e.HasAttribute("UniquePermissions") ? Bool(e, "UniquePermissions") : assignments.Count > 0;
            if (!unique && !alwaysUnique) return null;
            SPRoleDefinitionCollection defs = web.RoleDefinitions;
            return assignments.Select(a => new RoleAssignmentData
            {
                PrincipalId = FindPrincipal(web.SiteData, a.GetAttribute("Principal")).Id,
                RoleDefinitionIds = Names(a, "Roles").Select(n => defs[n].Id).ToList()
            }).ToList();
        }

        private static PrincipalData FindPrincipal(SPSiteData site, string name)
        {
            // Users are matched by login before groups by name, both ignoring case.
            PrincipalData found = (PrincipalData)site.Users.FirstOrDefault(u => string.Equals(u.Login, name, StringComparison.OrdinalIgnoreCase))
                                  ?? site.Groups.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
            if (found == null) throw new XmlException(string.Format("Farm file: no user or group \"{0}\" in site {1}.", name, site.ServerRelativeUrl));
            return found;
        }

        private static IEnumerable<XmlElement> Children(XmlElement e, string name)
        {
            return e.ChildNodes.OfType<XmlElement>().Where(c => c.Name == name);
        }

        private static IEnumerable<string> Names(XmlElement e, string attribute)
        {
            return e.GetAttribute(attribute).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim());
        }

        private static string Attr(XmlElement e, string name, string fallback)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : fallback;
        }

        private static Guid GuidAttr(XmlElement e, string name)
        {
            // A missing attribute gives a fresh Guid on every load, so such objects cannot be
            // referred to by Id elsewhere in the file.
            return e.HasAttribute(name) ? new Guid(e.GetAttribute(name)) : Guid.NewGuid();
        }

        private static int Int(XmlElement e, string name, int fallback)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : fallback;
        }

        private static bool Bool(XmlElement e, string name)
        {
            return e.HasAttribute(name) && bool.Parse(e.GetAttribute(name));
        }

        private static T Enum<T>(XmlElement e, string name, T fallback) where T : struct
        {
            // For example, Grant="ViewListItems;OpenItems" becomes "ViewListItems,OpenItems",
            // which parses as flags 0x21. Names ignore case, and an unknown name throws.
            return e.HasAttribute(name) ? (T)System.Enum.Parse(typeof(T), e.GetAttribute(name).Replace(';', ','), true) : fallback;
        }
    }
}
