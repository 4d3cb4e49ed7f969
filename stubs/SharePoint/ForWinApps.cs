// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the members the SPEM Windows programs (configurator, remover, web-application policies) call besides those of 010/011: application pools, IIS settings, the timer service's type name and the farm-administrator check.
//
// Application pools come from the farm file: <WebApplication Name=...><ApplicationPool Name Username IdentityType/></WebApplication>
// in the file named by the appSetting "SharePointFarmFile" (the one SPFarm.Local reads), matched by the web application's name.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.SharePoint.Administration
{
    public enum IdentityType
    {
        LocalService = 0,
        LocalSystem = 1,
        NetworkService = 2,
        SpecificUser = 3
    }

    /// <summary>The IIS application pool a web application runs in, and the account it runs as.</summary>
    public sealed class SPApplicationPool : SPPersistedObject
    {
        internal SPApplicationPool()
        {
        }

        public IdentityType CurrentIdentityType { get; internal set; }

        /// <summary>The account of a SpecificUser pool; the built-in accounts use their NT AUTHORITY names.</summary>
        public string Username { get; internal set; }

        /// <summary>Reads the pool of the named web application from the farm file; a pool that is not described runs as NetworkService.</summary>
        internal static SPApplicationPool Read(string webApplicationName)
        {
            SPApplicationPool pool = new SPApplicationPool { Name = webApplicationName, CurrentIdentityType = IdentityType.NetworkService };
            string path = ConfigurationManager.AppSettings["SharePointFarmFile"];
            if (!string.IsNullOrEmpty(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
                XmlElement e = doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .Where(w => w.Name == "WebApplication" && w.GetAttribute("Name") == webApplicationName)
                    .SelectMany(w => w.ChildNodes.OfType<XmlElement>()).FirstOrDefault(c => c.Name == "ApplicationPool");
                if (e != null)
                {
                    pool.Name = e.HasAttribute("Name") ? e.GetAttribute("Name") : webApplicationName;
                    pool.CurrentIdentityType = e.HasAttribute("IdentityType")
                        ? (IdentityType)Enum.Parse(typeof(IdentityType), e.GetAttribute("IdentityType"), true)
                        : IdentityType.SpecificUser;
                    pool.Username = e.GetAttribute("Username");
                }
            }
            switch (pool.CurrentIdentityType)
            {
                case IdentityType.LocalService: pool.Username = @"NT AUTHORITY\LOCAL SERVICE"; break;
                case IdentityType.LocalSystem: pool.Username = @"NT AUTHORITY\SYSTEM"; break;
                case IdentityType.NetworkService: pool.Username = @"NT AUTHORITY\NETWORK SERVICE"; break;
            }
            return pool;
        }
    }

    public partial class SPWebApplication
    {
        private SPApplicationPool applicationPool;

        public SPApplicationPool ApplicationPool
        {
            get { return applicationPool ?? (applicationPool = SPApplicationPool.Read(Name)); }
        }

        /// <summary>The IIS settings of the zone, else those of the default zone.</summary>
        public SPIisSettings GetIisSettingsWithFallback(SPUrlZone zone)
        {
            SPIisSettings settings;
            if (!IisSettings.TryGetValue(zone, out settings) && !IisSettings.TryGetValue(SPUrlZone.Default, out settings))
            {
                return null;
            }
            // IIS numbers its web sites from 1; here the web applications in farm order.
            settings.PreferredInstanceId = Farm.AllWebApplications.ToList().IndexOf(this) + 1;
            return settings;
        }
    }

    public sealed partial class SPIisSettings
    {
        /// <summary>The IIS web site (W3SVC instance) that serves the zone.</summary>
        public int PreferredInstanceId { get; internal set; }
    }

    public partial class SPService
    {
        /// <summary>The service's friendly type name; its service instances on the servers carry the same name.</summary>
        public string TypeName
        {
            get { return this is SPTimerService ? "Microsoft SharePoint Foundation Timer" : GetType().Name; }
        }
    }

    public sealed partial class SPFarm
    {
        /// <summary>The user running the program administers the stand-in farm (it is the farm's setup account).</summary>
        public bool CurrentUserIsAdministrator()
        {
            return true;
        }
    }
}
