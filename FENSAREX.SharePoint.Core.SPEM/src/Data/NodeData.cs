/*
 * Describes one node in a SharePoint tree (farm, web application, managed path prefix, site
 * collection, web, list or library, folder or item) and exposes it to ASP.NET hierarchical data
 * controls through IHierarchyData. A node can be built from SharePoint objects, from raw ids, from
 * an XML element whose outer ids come from a parent NodeData, or by parsing a semicolon-joined
 * string laid out as Value writes it. Each node carries the GUID chain its type needs, and GetUrl
 * uses that chain to reopen the object and ask for its URL. Children holds nested nodes in a
 * NodeDataCollection.
 */
using System;
using System.Web.UI;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Marked serializable so whole node trees, including Children, can pass through binary
    /// serialization such as BinaryFormatter.
    /// </summary>
    [Serializable]
    public class NodeData : IHierarchyData
    {
        /// <summary>
        /// Fields without initializers start as false or 0; Init resets the boolean ones again in
        /// every constructor.
        /// </summary>
        private bool propIsRootWeb;
        private bool propIsSiteAdmin;
        private NodeDataType propType;
        private bool propUserHasAccess;
        private bool propUserIsSiteAdmin;
        private int propItemCount;

        /// <summary>
        /// Starts as an empty list with capacity 0, so HasChildren is false until a caller adds
        /// nodes.
        /// </summary>
        private NodeDataCollection propChildren = new NodeDataCollection(0);
        private string propDefaultWebAppUrl = "";
        private Guid propFarmGuid = Guid.Empty;
        private string propFullRootUrl = "";
        private string propImageUrl = "";
        private string propManagedPathText = "";
        /// <summary>
        /// -1 until a caller assigns an id; Path returns this number as text, so an unassigned node
        /// reports the path "-1".
        /// </summary>
        private int propNodeDataID = -1;
        private Guid propNodeGuid = Guid.Empty;
        private Guid propParentGuid = Guid.Empty;
        private string propParentValue = "";
        private string propPrefixName = "";
        private string propPrefixTitle = "";
        private Guid propSecurityGuid = Guid.Empty;
        private Guid propSiteGuid = Guid.Empty;
        private string propTitle = "";
        private string propToolTip = "";
        private Guid propWebAppGuid = Guid.Empty;
        /// <summary>
        /// No constructor here sets WebChildCount or WebRoleCount, so both stay at -1 until a
        /// caller assigns them.
        /// </summary>
        private int propWebChildCount = -1;
        private Guid propWebGuid = Guid.Empty;
        private int propWebRoleCount = -1;
        private string propWebUrl = "";
        private Guid propListGuid = Guid.Empty;
        private string propListUrl = "";
        private Guid propFolderGuid = Guid.Empty;
        private Guid propItemGuid = Guid.Empty;

        public NodeDataCollection Children
        {
            get { return propChildren; }
            set { propChildren = value; }
        }

        public string DefaultWebAppUrl
        {
            get { return propDefaultWebAppUrl; }
            set { propDefaultWebAppUrl = value; }
        }

        public Guid FarmGuid
        {
            get { return propFarmGuid; }
            set { propFarmGuid = value; }
        }

        public string FullRootUrl
        {
            get { return propFullRootUrl; }
            set { propFullRootUrl = value; }
        }

        /// <summary>
        /// Reads the current Children list, so it changes as soon as nodes are added or the list is
        /// replaced.
        /// </summary>
        public bool HasChildren
        {
            get { return Children.Count > 0; }
        }

        /// <summary>
        /// True only when WebGuid equals SecurityGuid. Both default to Guid.Empty, so a Farm,
        /// WebApplication or Prefix node, which sets neither, returns true.
        /// </summary>
        public bool HasUniqueRoleAssignments
        {
            get
            {
                if (WebGuid == SecurityGuid)
                    return true;
                return false;
            }
        }

        public string ImageUrl
        {
            get { return propImageUrl; }
            set { propImageUrl = value; }
        }

        public bool IsRootWeb
        {
            get { return propIsRootWeb; }
            set { propIsRootWeb = value; }
        }

        public bool IsSiteAdmin
        {
            get { return propIsSiteAdmin; }
            set { propIsSiteAdmin = value; }
        }

        /// <summary>
        /// IHierarchyData wants the underlying data object; the node itself is that object.
        /// </summary>
        public object Item
        {
            get { return this; }
        }

        public string ManagedPathText
        {
            get { return propManagedPathText; }
            set { propManagedPathText = value; }
        }

        /// <summary>
        /// Stable key without a random part, unlike Value. Only Farm, WebApplication, Prefix, Site
        /// and Web produce text; List, DocLib, Folder, Item and any other type give an empty
        /// string. Site and Web share one layout, so the type name in the first field is what tells
        /// them apart.
        /// </summary>
        public string Name
        {
            get
            {
                string name = "";

                if (Type == NodeDataType.Farm)
                    name = string.Format("{0};{1}", Type, FarmGuid);
                else if (Type == NodeDataType.WebApplication)
                    name = string.Format("{0};{1};{2}", Type, FarmGuid, WebAppGuid);
                else if (Type == NodeDataType.Prefix)
                    name = string.Format("{0};{1};{2};{3};{4}", Type, FarmGuid, WebAppGuid, PrefixName, PrefixTitle);
                else if (Type == NodeDataType.Site)
                    name = string.Format("{0};{1};{2};{3};{4}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid);
                else if (Type == NodeDataType.Web)
                    name = string.Format("{0};{1};{2};{3};{4}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid);

                return name;
            }
        }

        public int NodeDataID
        {
            get { return propNodeDataID; }
            set { propNodeDataID = value; }
        }

        public Guid NodeGuid
        {
            get { return propNodeGuid; }
            set { propNodeGuid = value; }
        }

        public Guid ParentGuid
        {
            get { return propParentGuid; }
            set { propParentGuid = value; }
        }

        public NodeDataType Type
        {
            get { return propType; }
            set { propType = value; }
        }

        public string ParentValue
        {
            get { return propParentValue; }
            set { propParentValue = value; }
        }

        /// <summary>
        /// The hierarchy path is just NodeDataID as text, so it is unique only if callers give each
        /// node a distinct id.
        /// </summary>
        public string Path
        {
            get { return NodeDataID.ToString(); }
        }

        public string PrefixName
        {
            get { return propPrefixName; }
            set { propPrefixName = value; }
        }

        public string PrefixTitle
        {
            get { return propPrefixTitle; }
            set { propPrefixTitle = value; }
        }

        public Guid SecurityGuid
        {
            get { return propSecurityGuid; }
            set { propSecurityGuid = value; }
        }

        public Guid SiteGuid
        {
            get { return propSiteGuid; }
            set { propSiteGuid = value; }
        }

        public string Title
        {
            get { return propTitle; }
            set { propTitle = value; }
        }

        public string ToolTip
        {
            get { return propToolTip; }
            set { propToolTip = value; }
        }

        /// <summary>
        /// Explicit implementation so the public Type property can keep returning NodeDataType;
        /// this one returns the CLR type name.
        /// </summary>
        string IHierarchyData.Type
        {
            get { return GetType().ToString(); }
        }

        public bool UserHasAccess
        {
            get { return propUserHasAccess; }
            set { propUserHasAccess = value; }
        }

        public bool UserIsSiteAdmin
        {
            get { return propUserIsSiteAdmin; }
            set { propUserIsSiteAdmin = value; }
        }

        /// <summary>
        /// Semicolon-joined id chain in the layout NodeData(string) parses, ending in a fresh
        /// Guid.NewGuid(), so two reads of the same node give different strings. For a
        /// WebApplication node it gives "WebApplication;&lt;farm&gt;;&lt;webapp&gt;;&lt;new
        /// guid&gt;"; the parser reads only parts 1 and 2 and ignores the trailing guid. Types
        /// outside the listed ones yield only the type name.
        /// </summary>
        public string Value
        {
            get
            {
                string value = "";

                if (Type == NodeDataType.Farm)
                    value = string.Format("{0};{1};{2}", Type, FarmGuid, Guid.NewGuid());
                else if (Type == NodeDataType.WebApplication)
                    value = string.Format("{0};{1};{2};{3}", Type, FarmGuid, WebAppGuid, Guid.NewGuid());
                else if (Type == NodeDataType.Prefix)
                    value = string.Format("{0};{1};{2};{3};{4};{5}", Type, FarmGuid, WebAppGuid, PrefixName, PrefixTitle, Guid.NewGuid());
                else if (Type == NodeDataType.Site)
                    value = string.Format("{0};{1};{2};{3};{4};{5}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid, Guid.NewGuid());
                else if (Type == NodeDataType.Web)
                    value = string.Format("{0};{1};{2};{3};{4};{5}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid, Guid.NewGuid());
                else if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
                    value = string.Format("{0};{1};{2};{3};{4};{5};{6}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid, ListGuid, Guid.NewGuid());
                else if (Type == NodeDataType.Folder)
                    value = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid, ListGuid, FolderGuid, Guid.NewGuid());
                else if (Type == NodeDataType.Item)
                    value = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", Type, FarmGuid, WebAppGuid, SiteGuid, WebGuid, ListGuid, ItemGuid, Guid.NewGuid());
                else
                    value = string.Format("{0}", Type);

                return value;
            }
        }

        public Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }

        public int WebChildCount
        {
            get { return propWebChildCount; }
            set { propWebChildCount = value; }
        }

        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        public int WebRoleCount
        {
            get { return propWebRoleCount; }
            set { propWebRoleCount = value; }
        }

        public string WebUrl
        {
            get { return propWebUrl; }
            set { propWebUrl = value; }
        }

        public Guid ListGuid
        {
            get { return propListGuid; }
            set { propListGuid = value; }
        }

        public string ListUrl
        {
            get { return propListUrl; }
            set { propListUrl = value; }
        }

        public Guid FolderGuid
        {
            get { return propFolderGuid; }
            set { propFolderGuid = value; }
        }

        public Guid ItemGuid
        {
            get { return propItemGuid; }
            set { propItemGuid = value; }
        }

        public int ItemCount
        {
            get { return propItemCount; }
            set { propItemCount = value; }
        }

        /// <summary>
        /// Rebuilds the SharePoint object from the stored GUIDs and returns its URL. Any exception
        /// on the way, such as a deleted site or a missing list, is caught and turned into a fixed
        /// message string, so callers get text back rather than an exception.
        /// </summary>
        public string GetUrl()
        {
            string url = string.Empty;

            try
            {
                // No SharePoint lookup for the farm; a fixed word is returned.
                if (Type == NodeDataType.Farm)
                {
                    url = "Farm";
                }
                else if (Type == NodeDataType.WebApplication)
                {
                    // Looks the web application up by WebAppGuid in the local farm's content
                    // service, whatever FarmGuid holds.
                    SPWebApplication webApp = SPWebService.ContentService.WebApplications[WebAppGuid];
                    url = webApp.GetDefaultUrl();
                }
                else if (Type == NodeDataType.Prefix)
                {
                    SPWebApplication webApp = SPWebService.ContentService.WebApplications[WebAppGuid];
                    url = webApp.GetDefaultUrl() + "/" + PrefixName;
                }
                else if (Type == NodeDataType.Site)
                {
                    // SPSite and SPWeb are opened in using blocks so they are disposed once the
                    // URL string has been read.
                    using (SPSite site = new SPSite(SiteGuid))
                    {
                        url = site.Url;
                    }
                }
                else if (Type == NodeDataType.Web)
                {
                    using (SPSite site = new SPSite(SiteGuid))
                    {
                        using (SPWeb web = site.OpenWeb(WebGuid))
                        {
                            url = web.Url;
                        }
                    }
                }
                else if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
                {
                    using (SPSite site = new SPSite(SiteGuid))
                    {
                        using (SPWeb web = site.OpenWeb(WebGuid))
                        {
                            SPList list = web.Lists[ListGuid];
                            url = list.GetListUrl();
                        }
                    }
                }
                else if (Type == NodeDataType.Item || Type == NodeDataType.Folder)
                {
                    // Folders are looked up through ItemGuid as well; every constructor that
                    // builds a Folder sets ItemGuid and FolderGuid to the same value.
                    using (SPSite site = new SPSite(SiteGuid))
                    {
                        using (SPWeb web = site.OpenWeb(WebGuid))
                        {
                            SPList list = web.Lists[ListGuid];
                            SPListItem item = list.GetItemByUniqueId(ItemGuid);
                            url = item.GetListViewItemUrl();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Whatever failed, the caller gets this text in place of a URL, so a result string
                // may not be a URL at all.
                url = "Could not locate object!";
            }

            return url;
        }

        /// <summary>
        /// Builds a node from an XML element. Every type except Farm copies its outer ids from
        /// parentNode, so parentNode must be non-null for those types or a NullReferenceException
        /// follows. Types not handled here keep only the defaults set by Init.
        /// </summary>
        public NodeData(NodeData parentNode, NodeDataType type, XmlNode xmlNode)
        {
            Init(type);

            if (type == NodeDataType.Farm)
            {
                FarmGuid = xmlNode.GetAttributeGuidValue("FarmId");
                // The farm title comes from the localized resources, not from the XML.
                Title = FENSAREX.SharePoint.Core.SPEM.Resources.Global.ScopeSelectionFarmNodeText;
                ImageUrl = "/_layouts/spem/assets/images/farm.png";
            }
            else if (type == NodeDataType.WebApplication)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = xmlNode.GetAttributeGuidValue("WebApplicationId");
                Title = xmlNode.GetAttributeStringValue("DisplayName");
                ImageUrl = "/_layouts/spem/assets/images/webapp.png";
                // A web application with no display name is given this fixed title.
                if (string.IsNullOrEmpty(Title))
                    Title = "Central Administration v3";
            }
            else if (type == NodeDataType.Prefix)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                // The prefix path also serves as its title, because the XML carries no separate
                // title.
                PrefixName = xmlNode.GetAttributeStringValue("Path");
                PrefixTitle = PrefixName;
                Title = PrefixTitle;
                ImageUrl = "/_layouts/spem/assets/images/foldersitecollections.png";
            }
            else if (type == NodeDataType.Site)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                SiteGuid = xmlNode.GetAttributeGuidValue("SiteCollectionId");
                // A Site element keeps its root web's id, title, URL and security data in a child
                // Web element, so those attributes come from that child.
                XmlNode webNode = xmlNode.SelectSingleNode("Web");
                WebGuid = webNode.GetAttributeGuidValue("WebId");
                Title = webNode.GetAttributeStringValue("Title");
                WebUrl = webNode.GetAttributeStringValue("Url");
                SecurityGuid = webNode.GetAttributeGuidValue("FirstUniqueAncestor");
                ImageUrl = ImagePath.GetWebImageUrl(webNode.GetAttributeIntValue("WebTemplateId"), webNode.GetAttributeIntValue("WebConfigurationId"), WebGuid, SecurityGuid);
            }
            else if (type == NodeDataType.Web)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                SiteGuid = parentNode.SiteGuid;
                WebGuid = xmlNode.GetAttributeGuidValue("WebId");
                Title = xmlNode.GetAttributeStringValue("Title");
                WebUrl = xmlNode.GetAttributeStringValue("Url");
                SecurityGuid = xmlNode.GetAttributeGuidValue("FirstUniqueAncestor");
                ImageUrl = ImagePath.GetWebImageUrl(xmlNode.GetAttributeIntValue("WebTemplateId"), xmlNode.GetAttributeIntValue("WebConfigurationId"), WebGuid, SecurityGuid);
            }
            else if (type == NodeDataType.List || type == NodeDataType.DocLib)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                SiteGuid = parentNode.SiteGuid;
                WebGuid = parentNode.WebGuid;
                Title = xmlNode.GetAttributeStringValue("Title");
                WebUrl = parentNode.WebUrl;
                ListGuid = xmlNode.GetAttributeGuidValue("ListId");
                SecurityGuid = xmlNode.GetAttributeGuidValue("FirstUniqueAncestor");
                ItemCount = xmlNode.GetAttributeIntValue("ItemCount");
                ImageUrl = ImagePath.GetListImageUrl(ListGuid, ListGuid);
            }
            else if (type == NodeDataType.Folder)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                SiteGuid = parentNode.SiteGuid;
                WebGuid = parentNode.WebGuid;
                ListGuid = parentNode.ListGuid;
                Title = xmlNode.GetAttributeStringValue("DisplayName");
                WebUrl = parentNode.WebUrl;
                // One attribute fills both ids, so a folder's ItemGuid and FolderGuid always
                // match, which lets GetUrl and Value treat folders like items.
                ItemGuid = FolderGuid = xmlNode.GetAttributeGuidValue("FolderId");
                SecurityGuid = xmlNode.GetAttributeGuidValue("FirstUniqueAncestor");
                ItemCount = xmlNode.GetAttributeIntValue("ItemCount");
                ImageUrl = ImagePath.GetFolderImageUrl(FolderGuid, FolderGuid);
            }
            else if (type == NodeDataType.Item)
            {
                FarmGuid = parentNode.FarmGuid;
                WebAppGuid = parentNode.WebAppGuid;
                SiteGuid = parentNode.SiteGuid;
                WebGuid = parentNode.WebGuid;
                ListGuid = parentNode.ListGuid;
                Title = xmlNode.GetAttributeStringValue("DisplayName");
                WebUrl = parentNode.WebUrl;
                ItemGuid = xmlNode.GetAttributeGuidValue("ItemUniqueId");
                SecurityGuid = xmlNode.GetAttributeGuidValue("FirstUniqueAncestor");
                ImageUrl = ImagePath.GetItemImageUrl(ItemGuid, ItemGuid);
            }
        }

        /// <summary>
        /// Parses the layout Value writes: part 0 is the type name and the following parts are the
        /// ids that type needs. Any part after those, such as Value's random guid, is ignored.
        /// Parsing relies on no field containing a semicolon; Name strings parse too, since they
        /// use the same field order.
        /// </summary>
        public NodeData(string value)
        {
            Init(NodeDataType.Unknown);

            string[] parts = value.Split(new char[] { ';' });
            // Enum.Parse throws for a first part that is not a NodeDataType name, and new Guid
            // throws for a malformed id, so bad input fails here rather than giving a half-filled
            // node.
            Type = (NodeDataType)Enum.Parse(typeof(NodeDataType), parts[0]);
            // Only the type name is known from the string, so it stands in as the title until a
            // caller sets a real one.
            Title = Type.ToString();

            if (Type == NodeDataType.Farm)
            {
                FarmGuid = new Guid(parts[1]);
            }
            else if (Type == NodeDataType.WebApplication)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
            }
            else if (Type == NodeDataType.Prefix)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
                PrefixName = parts[3];
                PrefixTitle = parts[4];
            }
            else if (Type == NodeDataType.Site)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
                SiteGuid = new Guid(parts[3]);
                WebGuid = new Guid(parts[4]);
            }
            else if (Type == NodeDataType.Web)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
                SiteGuid = new Guid(parts[3]);
                WebGuid = new Guid(parts[4]);
            }
            else if (Type == NodeDataType.List || Type == NodeDataType.DocLib)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
                SiteGuid = new Guid(parts[3]);
                WebGuid = new Guid(parts[4]);
                ListGuid = new Guid(parts[5]);
            }
            else if (Type == NodeDataType.Folder || Type == NodeDataType.Item)
            {
                FarmGuid = new Guid(parts[1]);
                WebAppGuid = new Guid(parts[2]);
                SiteGuid = new Guid(parts[3]);
                WebGuid = new Guid(parts[4]);
                ListGuid = new Guid(parts[5]);
                // For a Folder, part 6 is the FolderGuid Value wrote; it is read into ItemGuid and
                // copied to FolderGuid, which keeps the two equal.
                ItemGuid = new Guid(parts[6]);
                if (Type == NodeDataType.Folder)
                    FolderGuid = ItemGuid;
            }
        }

        /// <summary>
        /// Leaves every id empty; the caller fills in what the type needs.
        /// </summary>
        public NodeData(NodeDataType type)
        {
            Init(type);
        }

        /// <summary>
        /// Farm node taken from a live SPFarm, with the same title and icon as the XML path gives.
        /// </summary>
        public NodeData(SPFarm farm)
        {
            Init(NodeDataType.Farm);
            FarmGuid = farm.Id;
            Title = FENSAREX.SharePoint.Core.SPEM.Resources.Global.ScopeSelectionFarmNodeText;
            ImageUrl = "/_layouts/spem/assets/images/farm.png";
        }

        /// <summary>
        /// Same fallback title as the XML constructor when the web application has no display name.
        /// </summary>
        public NodeData(Guid farmGuid, SPWebApplication webApp)
        {
            Init(NodeDataType.WebApplication);
            FarmGuid = farmGuid;
            WebAppGuid = webApp.Id;
            Title = webApp.DisplayName;
            ImageUrl = "/_layouts/spem/assets/images/webapp.png";
            if (string.IsNullOrEmpty(Title))
                Title = "Central Administration v3";
        }

        /// <summary>
        /// Unlike the XML path, the title here comes from prefix.GetTitle() and can differ from
        /// PrefixName.
        /// </summary>
        public NodeData(Guid farmGuid, Guid webAppGuid, SPPrefix prefix)
        {
            Init(NodeDataType.Prefix);
            FarmGuid = farmGuid;
            WebAppGuid = webAppGuid;
            PrefixName = prefix.Name;
            PrefixTitle = prefix.GetTitle();
            Title = PrefixTitle;
            ImageUrl = "/_layouts/spem/assets/images/foldersitecollections.png";
        }

        /// <summary>
        /// Sets no ImageUrl, so it stays an empty string unless a caller assigns it.
        /// </summary>
        public NodeData(Guid farmGuid, Guid webAppGuid, Guid siteGuid, Guid webGuid, string webTitle, string webUrl, NodeDataType type)
        {
            Init(type);
            FarmGuid = farmGuid;
            WebAppGuid = webAppGuid;
            SiteGuid = siteGuid;
            WebGuid = webGuid;
            Title = webTitle;
            WebUrl = webUrl;
        }

        /// <summary>
        /// Opens the site collection only to read its farm and web application ids; WebGuid is left
        /// empty, so GetUrl for this node works but nothing here identifies a web.
        /// </summary>
        public NodeData(Guid siteGuid)
        {
            Init(NodeDataType.Site);
            using (SPSite site = new SPSite(siteGuid))
            {
                FarmGuid = site.WebApplication.Farm.Id;
                WebAppGuid = site.WebApplication.Id;
                SiteGuid = siteGuid;
                WebGuid = Guid.Empty;
                Title = string.Empty;
                WebUrl = string.Empty;
            }
        }

        /// <summary>
        /// Web or Site node whose icon is chosen from the template and configuration ids together
        /// with the web and security GUIDs.
        /// </summary>
        public NodeData(Guid farmGuid, Guid webAppGuid, Guid siteGuid, Guid webGuid, Guid securityGuid, int webTemplateID, int webConfigurationID, string webTitle, string webUrl, NodeDataType type)
        {
            Init(type);
            FarmGuid = farmGuid;
            WebAppGuid = webAppGuid;
            SiteGuid = siteGuid;
            WebGuid = webGuid;
            Title = webTitle;
            WebUrl = webUrl;
            ImageUrl = ImagePath.GetWebImageUrl(webTemplateID, webConfigurationID, webGuid, securityGuid);
        }

        /// <summary>
        /// List or library node; securityGuid is used only to choose the icon and is not stored in
        /// SecurityGuid.
        /// </summary>
        public NodeData(Guid farmGuid, Guid webAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, Guid securityGuid, string webUrl, string listTitle, string listUrl, NodeDataType type)
        {
            Init(type);
            FarmGuid = farmGuid;
            WebAppGuid = webAppGuid;
            SiteGuid = siteGuid;
            WebGuid = webGuid;
            ListGuid = listGuid;
            Title = listTitle;
            WebUrl = webUrl;
            ListUrl = listUrl;
            ImageUrl = ImagePath.GetListImageUrl(listGuid, securityGuid);
        }

        /// <summary>
        /// Folder or item node; for a Folder, itemGuid fills both ItemGuid and FolderGuid, and the
        /// icon lookup branches the same way.
        /// </summary>
        public NodeData(Guid farmGuid, Guid webAppGuid, Guid siteGuid, Guid webGuid, Guid listGuid, Guid itemGuid, Guid securityGuid, string webUrl, string listTitle, string listUrl, NodeDataType type)
        {
            Init(type);
            FarmGuid = farmGuid;
            WebAppGuid = webAppGuid;
            SiteGuid = siteGuid;
            WebGuid = webGuid;
            ListGuid = listGuid;
            ItemGuid = itemGuid;
            if (type == NodeDataType.Folder)
                FolderGuid = itemGuid;
            Title = listTitle;
            WebUrl = webUrl;
            ListUrl = listUrl;

            if (type == NodeDataType.Folder)
                ImageUrl = ImagePath.GetFolderImageUrl(FolderGuid, securityGuid);
            else
                ImageUrl = ImagePath.GetItemImageUrl(ItemGuid, securityGuid);
        }

        /// <summary>
        /// Called first by every constructor, so later assignments in the constructor override
        /// these defaults.
        /// </summary>
        private void Init(NodeDataType type)
        {
            IsRootWeb = false;
            IsSiteAdmin = false;
            NodeDataID = -1;
            Type = NodeDataType.None;
            UserHasAccess = false;
            UserIsSiteAdmin = false;
            // Each node gets its own empty child list, replacing the one from the field
            // initializer.
            Children = new NodeDataCollection(0);
            Type = type;
        }

        /// <summary>
        /// Returns the live Children list, so a control walking the tree sees any later changes to
        /// it.
        /// </summary>
        public IHierarchicalEnumerable GetChildren()
        {
            return Children;
        }

        public IHierarchyData GetParent()
        {
            // Nodes keep no parent reference, so walking up through IHierarchyData always stops
            // here.
            return null;
        }

        /// <summary>
        /// Controls that show the node as text display its Title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
