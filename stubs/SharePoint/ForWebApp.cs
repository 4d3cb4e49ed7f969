// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the members the SPEM web application (012) reads besides those of 010/011:
// site and web settings shown on the information pages, list versioning settings, sub-folders, usage and quota figures, and form digests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public enum DraftVisibilityType
    {
        Reader = 0,
        Author = 1,
        Approver = 2
    }

    public enum SPFileLevel
    {
        Published = 1,
        Draft = 2,
        Checkout = 255
    }

    public sealed class SPQuota
    {
        public long StorageMaximumLevel { get; set; }
        public long StorageWarningLevel { get; set; }
    }

    internal sealed partial class SPSiteData
    {
        public string SecondaryContactLogin;
        public bool AllowRssFeeds = true;
        public bool AllowUnsafeUpdates;
        public bool ReadOnly;
        public bool HostHeaderIsSiteName;
        public SPQuota Quota = new SPQuota();
        public long Hits;
        public long Visits;
        public long Bandwidth;
        public DateTime LastContentModifiedDate = DateTime.Now;
        public DateTime LastSecurityModifiedDate = DateTime.Now;

        /// <summary>Bytes held by the files of all lists of the site collection.</summary>
        public long Storage
        {
            get { return AllWebs.SelectMany(w => w.ListData).SelectMany(l => l.ItemData).Sum(i => (long)i.Content.Length); }
        }
    }

    public partial class SPSite
    {
        public struct UsageInfo
        {
            public long Storage;
            public long Bandwidth;
            public long Visits;
            public long Hits;
            public long DiscussionStorage;
        }

        public UsageInfo Usage
        {
            // DiscussionStorage is left at zero in this stub, and Storage counts only the bytes of
            // list files; SharePoint reports the site collection's measured usage.
            get { return new UsageInfo { Storage = Data.Storage, Bandwidth = Data.Bandwidth, Visits = Data.Visits, Hits = Data.Hits }; }
        }

        public SPQuota Quota
        {
            get { return Data.Quota; }
            set { Data.Quota = value; }
        }

        public SPUser SecondaryContact
        {
            get
            {
                UserData user = Data.Users.FirstOrDefault(u => string.Equals(u.Login, Data.SecondaryContactLogin, StringComparison.OrdinalIgnoreCase));
                return user == null ? null : new SPUser(user, RootWeb);
            }
        }

        /// <summary>The built-in account SharePoint itself runs site operations as.</summary>
        public SPUser SystemAccount
        {
            get { return new SPUser(new UserData { Id = 1073741823, Login = @"SHAREPOINT\system", Name = "System Account" }, RootWeb); }
        }

        public bool AllowRssFeeds { get { return Data.AllowRssFeeds; } set { Data.AllowRssFeeds = value; } }
        public bool AllowUnsafeUpdates { get { return Data.AllowUnsafeUpdates; } set { Data.AllowUnsafeUpdates = value; } }
        public bool ReadOnly { get { return Data.ReadOnly; } set { Data.ReadOnly = value; } }
        public bool HostHeaderIsSiteName { get { return Data.HostHeaderIsSiteName; } }
        public DateTime LastContentModifiedDate { get { return Data.LastContentModifiedDate; } }
        public DateTime LastSecurityModifiedDate { get { return Data.LastSecurityModifiedDate; } }

        public string HostName
        {
            get { return new Uri(Url).Host; }
        }

        public int Port
        {
            get { return new Uri(Url).Port; }
        }
    }

    public sealed partial class SPWeb
    {
        internal string AuthorLogin { get; set; }
        internal string VisitorGroupName { get; set; }

        /// <summary>The last part of the web's URL; empty for the root web of a site at "/".</summary>
        public string Name
        {
            get { return ServerRelativeUrl.TrimEnd('/').Split('/').Last(); }
        }

        /// <summary>The user who made the web: the one the farm file names, else the first site administrator.</summary>
        public SPUser Author
        {
            get
            {
                UserData user = SiteData.Users.FirstOrDefault(u => string.Equals(u.Login, AuthorLogin, StringComparison.OrdinalIgnoreCase))
                                ?? SiteData.Users.FirstOrDefault(u => u.IsSiteAdmin);
                return user == null ? null : new SPUser(user, this);
            }
        }

        public SPGroup AssociatedVisitorGroup
        {
            get
            {
                GroupData group = SiteData.Groups.FirstOrDefault(g => string.Equals(g.Name, VisitorGroupName, StringComparison.OrdinalIgnoreCase));
                return group == null ? null : new SPGroup(group, this);
            }
        }

        public DateTime LastItemModifiedDate
        {
            // This stub returns the web's creation time; SharePoint returns when an item in the
            // web last changed.
            get { return Created; }
        }

        /// <summary>
        /// Fixed at true in this stub; SharePoint reports whether the web has finished
        /// provisioning.
        /// </summary>
        public bool Provisioned { get { return true; } }
        public bool AllowAnonymousAccess { get; set; }
        public bool AllowRssFeeds { get; set; }
        public bool AllWebTemplatesAllowed { get; set; }
        public bool IsADAccountCreationMode { get; set; }
        public bool IsADEmailEnabled { get; set; }
        public bool NoCrawl { get; set; }
        public bool PresenceEnabled { get; set; }
        public bool QuickLaunchEnabled { get; set; }
        public bool TreeViewEnabled { get; set; }
        public bool RequestAccessEnabled { get { return !string.IsNullOrEmpty(RequestAccessEmail); } }
        public string RequestAccessEmail { get; set; }
        public string AlternateCssUrl { get; set; }
        public string AlternateHeader { get; set; }
        public string CustomMasterUrl { get; set; }
        public string MasterUrl { get; set; }
        public string PublicFolderRootUrl { get; set; }
        public string SiteLogoDescription { get; set; }
        public string SiteLogoUrl { get; set; }
        public string Theme { get; set; }
        public string ThemeCssUrl { get; set; }

        /// <summary>Whether the posted form carries the digest the page rendered.</summary>
        public bool ValidateFormDigest()
        {
            return SPUtility.ValidateFormDigest();
        }
    }

    public sealed partial class SPList
    {
        public int Version { get; internal set; }
        public bool EnableVersioning { get; set; }
        public bool EnableModeration { get; set; }
        public bool ForceCheckout { get; set; }
        public bool RequestAccessEnabled { get; set; }
        public DraftVisibilityType DraftVersionVisibility { get; set; }

        /// <summary>Saves the list settings; each save raises the list's schema version.</summary>
        public void Update()
        {
            // In this stub, saving only counts up Version and writes nothing, because the settings
            // already live in memory. In SharePoint, changed list settings take effect only after
            // Update.
            Version++;
        }
    }

    public sealed partial class SPListItem
    {
        public SPFileLevel Level
        {
            // Every item reports Published in this stub, whatever its draft or checkout state;
            // SharePoint reports Draft or Checkout for such versions.
            get { return SPFileLevel.Published; }
        }
    }

    public sealed partial class SPListItemCollection
    {
        public SPListItem GetItemById(int id)
        {
            SPListItem item = Items.FirstOrDefault(i => i.ID == id);
            if (item == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return item;
        }
    }

    public sealed partial class SPFolder
    {
        /// <summary>The folders directly inside this folder.</summary>
        public SPFolderCollection SubFolders
        {
            get
            {
                SPFolder folder = this;
                return new SPFolderCollection(() => folder.list.ItemData
                    .Where(i => i.FileSystemObjectType == SPFileSystemObjectType.Folder && i.FolderPath.Equals(folder.ListRelativePath, StringComparison.OrdinalIgnoreCase))
                    .Select(i => i.Folder).ToList());
            }
        }
    }

    public sealed class SPFolderCollection : SPBaseCollection<SPFolder>
    {
        internal SPFolderCollection(Func<IList<SPFolder>> source) : base(source) { }
    }

    public sealed partial class SPFile
    {
        /// <summary>The file name of the document type's icon under /_layouts/images.</summary>
        public string IconUrl
        {
            get { return SPUtility.MapToIcon(Item == null ? null : Item.Web, Name, string.Empty); }
        }
    }

    public static partial class SPBuiltInFieldId
    {
        public static readonly Guid Created = new Guid("8c06beca-0777-48f7-91c7-6da68bc07b69");
    }

    public static partial class SPSecurity
    {
        /// <summary>Whether an access-denied error sends the user to the access-denied page (on by default).</summary>
        public static bool CatchAccessDeniedException { get; set; } = true;

        /// <summary>The authentication mode of the web application serving the request.</summary>
        public static System.Web.Configuration.AuthenticationMode AuthenticationMode
        {
            get
            {
                HttpContext context = HttpContext.Current;
                SPWebApplication webApp = context == null ? null : SPWebApplication.Lookup(context.Request.Url);
                SPIisSettings settings;
                if (webApp != null && webApp.IisSettings.TryGetValue(SPUrlZone.Default, out settings)) return settings.AuthenticationMode;
                return System.Web.Configuration.AuthenticationMode.Windows;
            }
        }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public sealed partial class SPContentDatabase
    {
        /// <summary>Bytes the database's site collections need on disk.</summary>
        public ulong DiskSizeRequired
        {
            get { return (ulong)WebApplication.SiteData.Where(s => s.ContentDatabase == this).Sum(s => s.Storage); }
        }
    }
}

namespace Microsoft.SharePoint.Utilities
{
    public static partial class SPUtility
    {
        /// <summary>Whether the posted form carries the digest a FormDigest control rendered.</summary>
        public static bool ValidateFormDigest()
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Request.HttpMethod != "POST") return true;
            string digest = context.Request.Form[WebControls.FormDigest.FieldName];
            return !string.IsNullOrEmpty(digest) && digest == WebControls.FormDigest.DigestFor(context);
        }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>Renders the hidden security digest field that SPUtility.ValidateFormDigest checks on post-back.</summary>
    public class FormDigest : System.Web.UI.WebControls.WebControl
    {
        internal const string FieldName = "__REQUESTDIGEST";

        internal static string DigestFor(HttpContext context)
        {
            string session = context.Request.Cookies["ASP.NET_SessionId"] != null ? context.Request.Cookies["ASP.NET_SessionId"].Value : context.Request.UserHostAddress;
            // This stub's digest is only a hash of the session cookie, or of the client address
            // when there is no cookie. It carries no time, so it never lapses; SharePoint's digest
            // holds a timestamp and expires.
            return "0x" + ((uint)(session ?? string.Empty).GetHashCode()).ToString("X8");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, FieldName);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, DigestFor(Context));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
