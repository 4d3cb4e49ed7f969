// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): the further members the SPEM web
// application (012) and its SPWeb helpers call: a web's features, fields, content types, event receivers and
// alerts (the stand-in farm file gives a web none of these, so they list empty), GetList/GetSiteUser, and the
// alternate URL of a given URL.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public enum SPEventReceiverType { ItemAdding = 1, ItemUpdating = 2, ItemDeleting = 3, ItemAdded = 10001, ItemUpdated = 10002, ItemDeleted = 10003 }

    public enum SPAlertFrequency { Immediate = 0, Daily = 1, Weekly = 2 }

    public sealed class SPField
    {
        public string Title { get; set; }
        public string InternalName { get; set; }
        public string TypeAsString { get; set; }
        public string Group { get; set; }
    }

    public sealed class SPFieldCollection : SPBaseCollection<SPField>
    {
        internal SPFieldCollection(IList<SPField> items) : base(items) { }
    }

    public sealed class SPContentType
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public string Description { get; set; }
    }

    public sealed class SPContentTypeCollection : SPBaseCollection<SPContentType>
    {
        internal SPContentTypeCollection(IList<SPContentType> items) : base(items) { }
    }

    public sealed class SPEventReceiverDefinition
    {
        public string Name { get; set; }
        public SPEventReceiverType Type { get; set; }
        public string Assembly { get; set; }
        public string Class { get; set; }
    }

    public sealed class SPEventReceiverDefinitionCollection : SPBaseCollection<SPEventReceiverDefinition>
    {
        internal SPEventReceiverDefinitionCollection(IList<SPEventReceiverDefinition> items) : base(items) { }
    }

    public sealed class SPAlert
    {
        public string Title { get; set; }
        public SPUser User { get; set; }
        public SPAlertFrequency AlertFrequency { get; set; }
    }

    public sealed class SPAlertCollection : SPBaseCollection<SPAlert>
    {
        internal SPAlertCollection(IList<SPAlert> items) : base(items) { }
    }

    public sealed partial class SPWeb
    {
        public SPFeatureCollection Features { get { return new SPFeatureCollection(this, new List<SPFeature>()); } }
        public SPFieldCollection Fields { get { return new SPFieldCollection(new List<SPField>()); } }
        public SPContentTypeCollection ContentTypes { get { return new SPContentTypeCollection(new List<SPContentType>()); } }
        public SPEventReceiverDefinitionCollection EventReceivers { get { return new SPEventReceiverDefinitionCollection(new List<SPEventReceiverDefinition>()); } }
        public SPAlertCollection Alerts { get { return new SPAlertCollection(new List<SPAlert>()); } }

        /// <summary>The list whose root folder (or a page of which) the server-relative URL names.</summary>
        public SPList GetList(string strUrl)
        {
            string url = (strUrl ?? "").TrimEnd('/');
            SPList list = Lists.FirstOrDefault(l => url.Equals(l.RootFolder.ServerRelativeUrl.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
                ?? Lists.FirstOrDefault(l => url.StartsWith(l.RootFolder.ServerRelativeUrl.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase));
            if (list == null) throw new System.IO.FileNotFoundException("List not found: " + strUrl);
            return list;
        }

        /// <summary>The site collection user with the login.</summary>
        public SPUser GetSiteUser(string loginName)
        {
            return SiteUsers[loginName];
        }
    }
}

namespace Microsoft.SharePoint.Administration
{
    public sealed partial class SPAlternateUrlCollection
    {
        /// <summary>The alternate URL whose host the URL is on, or null.</summary>
        public SPAlternateUrl this[string url]
        {
            get
            {
                Uri uri;
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return null;
                string authority = uri.GetLeftPart(UriPartial.Authority);
                return Items.FirstOrDefault(a => string.Equals(a.IncomingUrl, authority, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
