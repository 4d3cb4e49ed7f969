// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): farm, services, servers, timer jobs and diagnostics of the in-memory farm.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>Base of the farm's configuration objects; changes live in memory only.</summary>
    public abstract class SPPersistedObject
    {
        private string displayName;

        protected SPPersistedObject()
        {
            Id = Guid.NewGuid();
            Properties = new Hashtable();
        }

        public Guid Id { get; internal set; }
        public string Name { get; set; }

        public virtual string DisplayName
        {
            get { return displayName ?? Name; }
            set { displayName = value; }
        }

        public Hashtable Properties { get; private set; }

        public SPFarm Farm
        {
            get { return SPFarm.Local; }
        }

        /// <summary>
        /// Empty in this stub, so a change stays only in this in-memory object, unlike SharePoint,
        /// where Update writes the object to the configuration database.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Empty in this stub, unlike SharePoint, where Delete removes the object from the
        /// configuration database; job definitions override it to take themselves out of their
        /// parent's list.
        /// </summary>
        public virtual void Delete()
        {
        }
    }

    public sealed partial class SPFarm : SPPersistedObject
    {
        private static SPFarm local;
        private static readonly object sync = new object();

        internal SPFarm()
        {
            Servers = new SPServerCollection(new List<SPServer>());
            Services = new SPServiceCollection(new List<SPService>());
            Solutions = new SPSolutionCollection(new List<object>());
            FeatureDefinitions = new SPFeatureDefinitionCollection(new List<SPFeatureDefinition>());
            WebTemplates = new List<SPWebTemplate>();
            BuildVersion = new Version(14, 0, 0, 0);
        }

        /// <summary>
        /// The farm this machine belongs to, read once from the XML file named by the appSetting
        /// "SharePointFarmFile" (relative paths start at the application base directory). Without
        /// that setting the machine is in no farm and Local is null.
        /// </summary>
        public static SPFarm Local
        {
            get
            {
                lock (sync)
                {
                    if (local == null)
                    {
                        // SharePoint finds the local farm through the configuration database this
                        // server is joined to; this stub looks only at this appSetting and the XML
                        // file it names.
                        string path = ConfigurationManager.AppSettings["SharePointFarmFile"];
                        if (!string.IsNullOrEmpty(path))
                        {
                            local = FarmLoader.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
                        }
                    }
                    return local;
                }
            }
        }

        /// <summary>
        /// Stand-in only: drops the in-memory farm and reads it again from the given file (or, when
        /// null, from the appSetting), so a program or test starts from the farm file's content.
        /// </summary>
        public static SPFarm Reload(string path = null)
        {
            lock (sync)
            {
                local = null;
                if (path != null)
                {
                    local = FarmLoader.Load(Path.GetFullPath(path));
                }
            }
            return Local;
        }

        public Version BuildVersion { get; internal set; }
        public SPServerCollection Servers { get; private set; }
        public SPServiceCollection Services { get; private set; }
        public SPSolutionCollection Solutions { get; internal set; }
        public SPFeatureDefinitionCollection FeatureDefinitions { get; private set; }
        internal List<SPWebTemplate> WebTemplates { get; private set; }

        public SPTimerService TimerService
        {
            get { return Services.OfType<SPTimerService>().FirstOrDefault(); }
        }

        internal IEnumerable<SPWebApplication> AllWebApplications
        {
            get { return Services.OfType<SPWebService>().SelectMany(s => s.WebApplications); }
        }
    }

    public partial class SPService : SPPersistedObject
    {
        public SPService()
        {
            JobDefinitions = new SPJobDefinitionCollection(new List<SPJobDefinition>());
        }

        public SPJobDefinitionCollection JobDefinitions { get; private set; }
    }

    public sealed class SPServiceCollection : SPBaseCollection<SPService>
    {
        internal SPServiceCollection(IList<SPService> items) : base(items) { }

        public SPService this[string name]
        {
            get { return Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class SPWebService : SPService
    {
        public SPWebService()
        {
            WebApplications = new SPWebApplicationCollection(new List<SPWebApplication>());
        }

        internal bool IsAdministration { get; set; }

        public SPWebApplicationCollection WebApplications { get; private set; }

        /// <summary>The web service that holds the content (non-administration) web applications.</summary>
        public static SPWebService ContentService
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                return farm == null ? null : farm.Services.OfType<SPWebService>().FirstOrDefault(s => !s.IsAdministration);
            }
        }

        /// <summary>The web service that holds the Central Administration web application.</summary>
        public static SPWebService AdministrationService
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                return farm == null ? null : farm.Services.OfType<SPWebService>().FirstOrDefault(s => s.IsAdministration);
            }
        }
    }

    public sealed class SPTimerService : SPService
    {
    }

    public sealed class SPUsageService : SPService
    {
        public SPUsageService()
        {
            Applications = new SPServiceApplicationCollection(new List<SPServiceApplication>());
        }

        public SPServiceApplicationCollection Applications { get; private set; }
    }

    public class SPServiceApplication : SPPersistedObject
    {
    }

    public sealed class SPServiceApplicationCollection : SPBaseCollection<SPServiceApplication>
    {
        internal SPServiceApplicationCollection(IList<SPServiceApplication> items) : base(items) { }
    }

    public sealed class SPUsageApplication : SPServiceApplication
    {
        public SPUsageDatabase UsageDatabase { get; internal set; }
    }

    public sealed class SPUsageDatabase : SPPersistedObject
    {
        public string DatabaseConnectionString { get; internal set; }
    }

    public sealed class SPServer : SPPersistedObject
    {
        internal SPServer()
        {
            ServiceInstances = new SPServiceInstanceCollection(new List<SPServiceInstance>());
        }

        public string Address { get; internal set; }
        public SPServiceInstanceCollection ServiceInstances { get; private set; }

        /// <summary>The server this process runs on: the farm server named like this machine, else the first.</summary>
        public static SPServer Local
        {
            get
            {
                SPFarm farm = SPFarm.Local;
                if (farm == null) return null;
                return farm.Servers.FirstOrDefault(s => string.Equals(s.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                       ?? farm.Servers.FirstOrDefault();
            }
        }
    }

    public sealed class SPServerCollection : SPBaseCollection<SPServer>
    {
        internal SPServerCollection(IList<SPServer> items) : base(items) { }

        public SPServer this[string name]
        {
            get { return Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class SPServiceInstance : SPPersistedObject
    {
        public SPObjectStatus Status { get; set; }
        public SPServer Server { get; internal set; }
        public string TypeName { get; internal set; }

        /// <summary>The address of the server the instance runs on.</summary>
        public string Address
        {
            get { return Server == null ? null : Server.Address; }
        }
    }

    public sealed class SPWebServiceInstance : SPServiceInstance
    {
    }

    public sealed class SPServiceInstanceCollection : SPBaseCollection<SPServiceInstance>
    {
        internal SPServiceInstanceCollection(IList<SPServiceInstance> items) : base(items) { }
    }

    public sealed class SPSolutionCollection : SPBaseCollection<object>
    {
        internal SPSolutionCollection(IList<object> items) : base(items) { }
    }

    #region Timer jobs

    public abstract class SPSchedule
    {
    }

    public sealed class SPMinuteSchedule : SPSchedule
    {
        public SPMinuteSchedule()
        {
            Interval = 1;
            EndSecond = 59;
        }

        public int BeginSecond { get; set; }
        public int EndSecond { get; set; }
        public int Interval { get; set; }
    }

    public class SPJobDefinition : SPPersistedObject
    {
        private string title;

        public SPJobDefinition()
        {
        }

        /// <summary>
        /// lockType is ignored in this stub, whereas SharePoint keeps it as the job's LockType.
        /// </summary>
        public SPJobDefinition(string name, SPService service, SPServer server, SPJobLockType lockType)
        {
            if (service == null) throw new ArgumentNullException("service");
            Name = name;
            Service = service;
            Server = server;
        }

        /// <summary>
        /// As in the other constructor, lockType is ignored here, whereas SharePoint keeps it as
        /// the job's LockType.
        /// </summary>
        public SPJobDefinition(string name, SPWebApplication webApplication, SPServer server, SPJobLockType lockType)
        {
            if (webApplication == null) throw new ArgumentNullException("webApplication");
            Name = name;
            WebApplication = webApplication;
            Server = server;
        }

        public SPService Service { get; private set; }
        public SPWebApplication WebApplication { get; private set; }
        public SPServer Server { get; private set; }
        public SPSchedule Schedule { get; set; }

        public string Title
        {
            get { return title ?? Name; }
            set { title = value; }
        }

        public override string DisplayName
        {
            get { return Title; }
        }

        private List<SPJobDefinition> Store
        {
            get
            {
                if (WebApplication != null) return (List<SPJobDefinition>)WebApplication.JobDefinitions.Items;
                if (Service != null) return (List<SPJobDefinition>)Service.JobDefinitions.Items;
                throw new SPException("The job definition has no parent.");
            }
        }

        /// <summary>Stores the job under its parent; another job of that name there is a duplicate.</summary>
        public override void Update()
        {
            Update(false);
        }

        /// <summary>
        /// Stores the job under its parent. With ensure set, a stored job of the same name is
        /// replaced; without it, that is an error.
        /// </summary>
        public virtual void Update(bool ensure)
        {
            List<SPJobDefinition> store = Store;
            if (store.Contains(this)) return;
            SPJobDefinition existing = store.FirstOrDefault(j => j.Name == Name);
            if (existing != null)
            {
                if (!ensure)
                {
                    throw new SPException(string.Format("An object of the type {0} named \"{1}\" already exists under the parent {2}.",
                        GetType().FullName, Name, WebApplication != null ? WebApplication.Name : Service.Name));
                }
                Id = existing.Id;
                store.Remove(existing);
            }
            store.Add(this);
        }

        public override void Delete()
        {
            Store.Remove(this);
        }

        public virtual void Execute(Guid targetInstanceId)
        {
        }
    }

    public sealed class SPJobDefinitionCollection : SPBaseCollection<SPJobDefinition>
    {
        internal SPJobDefinitionCollection(IList<SPJobDefinition> items) : base(items) { }

        public SPJobDefinition this[Guid id]
        {
            get { return Items.FirstOrDefault(j => j.Id == id); }
        }
    }

    #endregion

    #region Diagnostics

    public sealed class SPDiagnosticsCategory
    {
        public SPDiagnosticsCategory(string name, TraceSeverity traceDefault, EventSeverity eventDefault)
        {
            Name = name;
            TraceSeverity = traceDefault;
            EventSeverity = eventDefault;
        }

        public string Name { get; private set; }
        public TraceSeverity TraceSeverity { get; set; }
        public EventSeverity EventSeverity { get; set; }
        public SPDiagnosticsArea Area { get; internal set; }
    }

    public sealed class SPDiagnosticsCategoryCollection : SPBaseCollection<SPDiagnosticsCategory>
    {
        internal SPDiagnosticsCategoryCollection(IList<SPDiagnosticsCategory> items) : base(items) { }

        public SPDiagnosticsCategory this[string name]
        {
            get { return Items.FirstOrDefault(c => c.Name == name); }
        }
    }

    public sealed class SPDiagnosticsArea
    {
        public SPDiagnosticsArea(string name, IEnumerable<SPDiagnosticsCategory> categories)
        {
            Name = name;
            List<SPDiagnosticsCategory> list = new List<SPDiagnosticsCategory>(categories);
            list.ForEach(c => c.Area = this);
            Categories = new SPDiagnosticsCategoryCollection(list);
        }

        public string Name { get; private set; }
        public SPDiagnosticsCategoryCollection Categories { get; private set; }
    }

    public sealed class SPDiagnosticsAreaCollection : SPBaseCollection<SPDiagnosticsArea>
    {
        internal SPDiagnosticsAreaCollection(IList<SPDiagnosticsArea> items) : base(items) { }

        public SPDiagnosticsArea this[string name]
        {
            get { return Items.FirstOrDefault(a => a.Name == name); }
        }
    }

    /// <summary>Writes trace messages to System.Diagnostics.Trace in the ULS line layout.</summary>
    public abstract class SPDiagnosticsServiceBase : SPService
    {
        private SPDiagnosticsAreaCollection areas;

        protected SPDiagnosticsServiceBase()
        {
        }

        /// <summary>
        /// farm is ignored in this stub, whereas SharePoint makes it the parent of the new service
        /// object.
        /// </summary>
        protected SPDiagnosticsServiceBase(string name, SPFarm farm)
        {
            Name = name;
        }

        protected virtual IEnumerable<SPDiagnosticsArea> ProvideAreas()
        {
            return new SPDiagnosticsArea[0];
        }

        public SPDiagnosticsAreaCollection Areas
        {
            get { return areas ?? (areas = new SPDiagnosticsAreaCollection(new List<SPDiagnosticsArea>(ProvideAreas()))); }
        }

        public void WriteTrace(uint id, SPDiagnosticsCategory category, TraceSeverity severity, string output, params object[] data)
        {
            if (category == null) throw new ArgumentNullException("category");
            if (severity == TraceSeverity.None || severity > category.TraceSeverity) return;
            string text = data != null && data.Length > 0 ? string.Format(output, data) : output;
            System.Diagnostics.Trace.WriteLine(string.Format("{0:o}\t{1}\t{2}\t{3}\t{4}\t{5}",
                DateTime.Now, category.Area != null ? category.Area.Name : "", category.Name, id, severity, text));
        }
    }

    #endregion
}
