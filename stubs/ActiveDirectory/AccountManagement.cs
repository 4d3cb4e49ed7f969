// Stand-in for System.DirectoryServices.AccountManagement (Mono has none): users and groups of the domains in a small XML directory file.
//
// Directory file (named by the appSetting "DirectoryFile", relative to the application base directory):
// <Directory [CurrentUser="DOMAIN\sam"]>
//   <Domain Name="CONTOSO" DnsName="contoso.local" Server="dc01.contoso.local">
//     <User Sam Name [DisplayName] [GivenName] [MiddleName] [Surname] [Email] [EmployeeId] [Enabled] [Description] [Guid] [MemberOf="group;group"]/>
//     <Group Sam Name [Description] [Scope=Local|Global|Universal] [Security] [Guid] [MemberOf]/>
//   </Domain>
// </Directory>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public enum GroupScope
    {
        Local = 0,
        Global = 1,
        Universal = 2
    }

    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
    }

    public class NoMatchingPrincipalException : PrincipalException
    {
        public NoMatchingPrincipalException(string message) : base(message) { }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    /// <summary>One stored directory entry.</summary>
    internal sealed class Entry
    {
        public DomainData Domain;
        public bool IsGroup;
        public Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<string> MemberOf = new List<string>();

        public string this[string name]
        {
            get { string v; return Values.TryGetValue(name, out v) && v.Length > 0 ? v : null; }
        }
    }

    internal sealed class DomainData
    {
        public string Name;
        public string DnsName;
        public string Server;
        public List<Entry> Entries = new List<Entry>();

        public string DistinguishedNameSuffix
        {
            get { return string.Join(",", DnsName.Split('.').Select(p => "DC=" + p)); }
        }
    }

    /// <summary>The directory read from the file named by the appSetting "DirectoryFile".</summary>
    internal static class DirectoryStore
    {
        private static List<DomainData> domains;
        private static string currentUser;
        private static readonly object sync = new object();

        public static List<DomainData> Domains
        {
            get
            {
                lock (sync)
                {
                    if (domains == null)
                    {
                        string path = ConfigurationManager.AppSettings["DirectoryFile"];
                        if (string.IsNullOrEmpty(path)) throw new PrincipalServerDownException("The server could not be contacted: no directory file is configured (appSetting DirectoryFile).");
                        Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
                    }
                    return domains;
                }
            }
        }

        public static string CurrentUser
        {
            get { return Domains == null ? null : currentUser; }
        }

        public static void Load(string path)
        {
            lock (sync)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                List<DomainData> list = new List<DomainData>();
                foreach (XmlElement d in doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "Domain"))
                {
                    DomainData domain = new DomainData { Name = d.GetAttribute("Name"), DnsName = d.GetAttribute("DnsName"), Server = d.GetAttribute("Server") };
                    foreach (XmlElement e in d.ChildNodes.OfType<XmlElement>())
                    {
                        Entry entry = new Entry { Domain = domain, IsGroup = e.Name == "Group" };
                        foreach (XmlAttribute a in e.Attributes) entry.Values[a.Name] = a.Value;
                        entry.MemberOf = e.GetAttribute("MemberOf").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                        domain.Entries.Add(entry);
                    }
                    list.Add(domain);
                }
                currentUser = doc.DocumentElement.GetAttribute("CurrentUser");
                domains = list;
            }
        }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType) : this(contextType, null, null, null, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name) : this(contextType, name, null, null, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name, string container) : this(contextType, name, container, null, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name, string userName, string password) : this(contextType, name, null, userName, password)
        {
        }

        /// <summary>Binds to the domain of this NetBIOS or DNS name (the first domain when none is given).</summary>
        public PrincipalContext(ContextType contextType, string name, string container, string userName, string password)
        {
            // Every context type, Machine included, is looked up among the file's domains, and the
            // password is never used; the real class reads the local computer's accounts for
            // Machine and binds to the server with the given credentials.
            ContextType = contextType;
            UserName = userName;
            List<DomainData> domains = DirectoryStore.Domains;
            Domain = string.IsNullOrEmpty(name)
                ? domains.FirstOrDefault()
                : domains.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(d.DnsName, name, StringComparison.OrdinalIgnoreCase));
            if (Domain == null) throw new PrincipalServerDownException(string.Format("The server could not be contacted: {0}", name));
            Container = container ?? Domain.DistinguishedNameSuffix;
        }

        internal DomainData Domain { get; private set; }

        /// <summary>Stand-in only: reads the directory again from the given file.</summary>
        public static void ReloadDirectory(string path)
        {
            DirectoryStore.Load(Path.GetFullPath(path));
        }

        public ContextType ContextType { get; private set; }
        public string UserName { get; private set; }
        public string Container { get; private set; }

        public string Name
        {
            get { return Domain.DnsName; }
        }

        public string ConnectedServer
        {
            get { return Domain.Server; }
        }

        public void Dispose()
        {
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> items;

        internal PrincipalSearchResult(IEnumerable<T> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public abstract class Principal : IDisposable
    {
        private readonly Dictionary<string, string> filter = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected Principal()
        {
        }

        internal Entry Entry { get; set; }

        public PrincipalContext Context { get; internal set; }

        public ContextType ContextType
        {
            get { return Context.ContextType; }
        }

        internal string Get(string name)
        {
            string value;
            if (Entry != null) return Entry[name];
            return filter.TryGetValue(name, out value) ? value : null;
        }

        internal void Set(string name, string value)
        {
            // On a found principal the value goes straight into the shared stored entry, so every
            // principal of that entry sees it; the real class keeps changes on the object until
            // Save, which this stub lacks.
            if (Entry != null) Entry.Values[name] = value;
            else filter[name] = value;
        }

        internal IEnumerable<KeyValuePair<string, string>> Filter
        {
            get { return filter; }
        }

        public string SamAccountName { get { return Get("Sam"); } set { Set("Sam", value); } }
        public string Name { get { return Get("Name"); } set { Set("Name", value); } }
        /// <summary>
        /// Without a DisplayName value a found principal falls back to Name here; the real property
        /// gives null when the directory has no display name.
        /// </summary>
        public string DisplayName { get { return Get("DisplayName") ?? (Entry != null ? Get("Name") : null); } set { Set("DisplayName", value); } }
        public string Description { get { return Get("Description"); } set { Set("Description", value); } }

        public Guid? Guid
        {
            get { string g = Get("Guid"); return g == null ? (Guid?)null : new Guid(g); }
        }

        public string DistinguishedName
        {
            // Built from Name and the domain under a fixed Users or Groups container, whereas the
            // real property returns the object's stored distinguished name.
            get { return Entry == null ? null : string.Format("CN={0},CN={1},{2}", Name, Entry.IsGroup ? "Groups" : "Users", Entry.Domain.DistinguishedNameSuffix); }
        }

        public string UserPrincipalName
        {
            // Without a UserPrincipalName value this falls back to sam@dnsname; the real property
            // gives null when the attribute is not set.
            get { return Entry == null ? null : Get("UserPrincipalName") ?? SamAccountName + "@" + Entry.Domain.DnsName; }
        }

        public string StructuralObjectClass
        {
            get { return Entry == null ? null : Entry.IsGroup ? "group" : "user"; }
        }

        internal static Principal Create(Entry entry, PrincipalContext context)
        {
            Principal principal = entry.IsGroup ? (Principal)new GroupPrincipal(context) : new UserPrincipal(context);
            principal.Entry = entry;
            return principal;
        }

        internal IEnumerable<Entry> DirectGroups()
        {
            // Only groups of the principal's own domain named in MemberOf are found, unknown names
            // dropped; unlike the real class, no primary group is added.
            return Entry.MemberOf.Select(name => Entry.Domain.Entries.FirstOrDefault(e => e.IsGroup && string.Equals(e["Sam"], name, StringComparison.OrdinalIgnoreCase)))
                                 .Where(e => e != null);
        }

        /// <summary>The groups the principal is a direct member of.</summary>
        public PrincipalSearchResult<Principal> GetGroups()
        {
            if (Entry == null) throw new InvalidOperationException("The principal has not been saved or found.");
            return new PrincipalSearchResult<Principal>(DirectGroups().Select(e => Create(e, Context)));
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public abstract class AuthenticablePrincipal : Principal
    {
        protected AuthenticablePrincipal(PrincipalContext context)
        {
            Context = context;
        }

        public bool? Enabled
        {
            get { string e = Get("Enabled"); return e == null ? (Entry == null ? (bool?)null : true) : bool.Parse(e); }
            set { Set("Enabled", value.HasValue ? value.Value.ToString() : null); }
        }
    }

    public class UserPrincipal : AuthenticablePrincipal
    {
        public UserPrincipal(PrincipalContext context) : base(context)
        {
        }

        public string EmailAddress { get { return Get("Email"); } set { Set("Email", value); } }
        public string GivenName { get { return Get("GivenName"); } set { Set("GivenName", value); } }
        public string MiddleName { get { return Get("MiddleName"); } set { Set("MiddleName", value); } }
        public string Surname { get { return Get("Surname"); } set { Set("Surname", value); } }
        public string EmployeeId { get { return Get("EmployeeId"); } set { Set("EmployeeId", value); } }

        /// <summary>The user this process runs as: the directory's CurrentUser, else the login name of the process in the first domain.</summary>
        public static UserPrincipal Current
        {
            get
            {
                // The account comes from the file's CurrentUser or the process's user name, not
                // from the current Windows identity as in the real class; with no domain part the
                // first domain is used.
                string current = DirectoryStore.CurrentUser;
                string domainName = null;
                string sam = Environment.UserName;
                if (!string.IsNullOrEmpty(current))
                {
                    string[] parts = current.Split('\\');
                    domainName = parts.Length == 2 ? parts[0] : null;
                    sam = parts[parts.Length - 1];
                }
                PrincipalContext context = new PrincipalContext(ContextType.Domain, domainName);
                Entry entry = context.Domain.Entries.FirstOrDefault(e => !e.IsGroup && string.Equals(e["Sam"], sam, StringComparison.OrdinalIgnoreCase));
                if (entry == null) throw new NoMatchingPrincipalException(string.Format("No principal matching the current user ({0}) was found.", sam));
                return (UserPrincipal)Create(entry, context);
            }
        }

        /// <summary>The security groups the user belongs to, directly or through other groups.</summary>
        public PrincipalSearchResult<Principal> GetAuthorizationGroups()
        {
            if (Entry == null) throw new InvalidOperationException("The principal has not been saved or found.");
            List<Entry> found = new List<Entry>();
            Queue<Entry> pending = new Queue<Entry>(DirectGroups());
            while (pending.Count > 0)
            {
                Entry group = pending.Dequeue();
                if (found.Contains(group)) continue;
                found.Add(group);
                foreach (Entry parent in ((GroupPrincipal)Create(group, Context)).DirectGroups()) pending.Enqueue(parent);
            }
            // As with GetGroups, the walk stays inside one domain and no primary group is
            // included, unlike the real method.
            return new PrincipalSearchResult<Principal>(found.Where(g => g["Security"] != "false").Select(e => Create(e, Context)));
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context)
        {
            Context = context;
        }

        public GroupScope? GroupScope
        {
            get { string s = Get("Scope"); return s == null ? (Entry == null ? (GroupScope?)null : AccountManagement.GroupScope.Global) : (GroupScope)Enum.Parse(typeof(GroupScope), s, true); }
        }

        public bool? IsSecurityGroup
        {
            get { string s = Get("Security"); return s == null ? (Entry == null ? (bool?)null : true) : bool.Parse(s); }
        }

        public PrincipalSearchResult<Principal> GetMembers()
        {
            return GetMembers(false);
        }

        /// <summary>The group's members; recursively, the users of nested groups instead of the groups.</summary>
        public PrincipalSearchResult<Principal> GetMembers(bool recursive)
        {
            if (Entry == null) throw new InvalidOperationException("The principal has not been saved or found.");
            List<Entry> result = new List<Entry>();
            List<Entry> seen = new List<Entry>();
            Collect(Entry, recursive, result, seen);
            return new PrincipalSearchResult<Principal>(result.Select(e => Create(e, Context)));
        }

        private static void Collect(Entry group, bool recursive, List<Entry> result, List<Entry> seen)
        {
            if (seen.Contains(group)) return;
            seen.Add(group);
            foreach (Entry member in group.Domain.Entries.Where(e => e.MemberOf.Any(m => string.Equals(m, group["Sam"], StringComparison.OrdinalIgnoreCase))))
            {
                if (recursive && member.IsGroup) Collect(member, true, result, seen);
                else if (!result.Contains(member)) result.Add(member);
            }
        }
    }

    /// <summary>Finds the principals of the filter's kind whose values match every value set on the filter ('*' is a wildcard).</summary>
    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher()
        {
        }

        public PrincipalSearcher(Principal queryFilter)
        {
            QueryFilter = queryFilter;
        }

        public Principal QueryFilter { get; set; }

        public Principal FindOne()
        {
            return FindAll().FirstOrDefault();
        }

        public PrincipalSearchResult<Principal> FindAll()
        {
            if (QueryFilter == null) throw new InvalidOperationException("The query filter is not set.");
            bool groups = QueryFilter is GroupPrincipal;
            PrincipalContext context = QueryFilter.Context;
            // The context's container is ignored, and a filter that is itself a found principal
            // has no Filter values, so every principal of its kind matches; the real searcher
            // limits results to the container and rejects a persisted filter with
            // InvalidOperationException.
            IEnumerable<Entry> entries = context.Domain.Entries.Where(e => e.IsGroup == groups &&
                QueryFilter.Filter.All(f => f.Value == null || Matches(e[f.Key], f.Value)));
            return new PrincipalSearchResult<Principal>(entries.Select(e => Principal.Create(e, context)));
        }

        private static bool Matches(string value, string pattern)
        {
            if (value == null) return false;
            if (!pattern.Contains("*")) return string.Equals(value, pattern, StringComparison.OrdinalIgnoreCase);
            string regex = "^" + string.Join(".*", pattern.Split('*').Select(System.Text.RegularExpressions.Regex.Escape)) + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(value, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public void Dispose()
        {
        }
    }
}
