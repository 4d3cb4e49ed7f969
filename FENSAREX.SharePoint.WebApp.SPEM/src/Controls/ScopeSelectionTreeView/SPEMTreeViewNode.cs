/*
 * Represents one node of a scope-selection tree whose Name property encodes its location as a
 * semicolon-separated key: type, farm, web application, prefix, site, web, then container and leaf
 * ids or a page number. Factory methods fill the typed properties and let Update derive the key
 * and icon from them. Assigning Name goes the other way: it clears every property and parses the
 * key back. The Set* helpers chain from the most specific position down to the farm, so each
 * parser writes its own position and delegates the rest.
 */
using System;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxClasses;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView
{
    /// <summary>
    /// Tree node whose identity fields can be recovered from Name alone, apart from the web
    /// template and configuration ids, which only the factories set.
    /// </summary>
    [Serializable]
    public class SPEMTreeViewNode : TreeViewNode
    {
        /// <summary>
        /// Backing field for the encoded key; UpdateName writes it directly, so factory-built nodes
        /// never run the parsing setter.
        /// </summary>
        private string _name;
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Clearing first keeps fields from a previous key out of the new one; for example,
                // a List key assigned over an Item node leaves ItemGuid empty.
                ResetTreeViewNode();

                // For a value the check treats as empty, the node stays in its reset state with
                // Type None, and _name still takes the value.
                if (!value.IsNullOrEmpty())
                {
                    // Positions are fixed: [0] type, [1] farm, [2] web application, [3] prefix,
                    // [4] site, [5] web, [6] list, library or page number, [7] folder or item.
                    // Example: "WebApplication;g1;g2" splits into three elements, and
                    // SetWebApplication reads [2], then SetFarmGuid reads [1].
                    var nameElements = value.Split(';');

                    // Enum.Parse throws ArgumentException when the first element is not a
                    // TreeViewNodeType name; later, too few elements throw
                    // IndexOutOfRangeException and a malformed id makes new Guid throw
                    // FormatException.
                    Type = (TreeViewNodeType)Enum.Parse(typeof(TreeViewNodeType), nameElements[0]);
                    UpdateImage();

                    switch (Type)
                    {
                        case TreeViewNodeType.Farm:
                            SetFarmGuid(nameElements);
                            break;

                        case TreeViewNodeType.WebApplication:
                            SetWebApplication(nameElements);
                            break;

                        case TreeViewNodeType.Prefix:
                            SetPrefix(nameElements);
                            break;

                        case TreeViewNodeType.Site:
                        case TreeViewNodeType.Web:
                            SetSiteOrWeb(nameElements);
                            break;
                        
                        case TreeViewNodeType.List:
                            SetList(nameElements);
                            break;

                        case TreeViewNodeType.DocumentLibrary:
                            SetDocLib(nameElements);
                            break;

                        case TreeViewNodeType.Folder:
                            SetFolder(nameElements);
                            break;

                        case TreeViewNodeType.Item:
                            SetItem(nameElements);
                            break;
                            
                        // Paging keys carry the page number as their last element, position 6 in
                        // the form UpdateName writes; if it does not parse, TryParse yields 0 and
                        // PageNumber becomes 0.
                        case TreeViewNodeType.PagingPrevious:
                        case TreeViewNodeType.PagingNext:
                            SetSiteOrWeb(nameElements);
                            int pageNumber;
                            int.TryParse(nameElements[nameElements.Length - 1], out pageNumber);
                            PageNumber = pageNumber;
                            break;
                    }
                }

                // Stored only after parsing, so if parsing throws, _name keeps its previous value
                // while the properties are already reset.
                _name = value;
            }
        }

        #region Properties

        /// <summary>
        /// Private setters leave every property under the control of the factories and the Name
        /// setter; callers can only read them.
        /// </summary>
        public TreeViewNodeType Type { get; private set; }
        public Guid FarmGuid { get; private set; }
        public Guid WebApplicationGuid { get; private set; }
        public string PrefixName { get; private set; }
        public Guid SiteGuid { get; private set; }
        public Guid WebGuid { get; private set; }
        /// <summary>
        /// WebTemplateId and WebConfigurationId are not part of the key, so a node rebuilt by
        /// assigning Name has 0 for both; they only feed the Site/Web icon.
        /// </summary>
        public int WebTemplateId { get; private set; }
        public int WebConfigurationId { get; private set; }
        public Guid DocLibGuid { get; private set; }
        public Guid ListGuid { get; private set; }
        public Guid FolderGuid { get; private set; }
        public Guid ItemGuid { get; private set; }
        public int PageNumber { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds a node from a key already in the format UpdateName produces, with empty display
        /// text.
        /// </summary>
        public static SPEMTreeViewNode CreateNode(string name)
        {
            return new SPEMTreeViewNode(string.Empty, name);
        }

        public static SPEMTreeViewNode CreateNode(string text, string name)
        {
            return new SPEMTreeViewNode(text, name);
        }

        public static SPEMTreeViewNode CreateFarmNode(string text, Guid farmGuid)
        {
            return CreateTreeViewNode(TreeViewNodeType.Farm, text, farmGuid);
        }

        public static SPEMTreeViewNode CreateWebApplicationNode(string text, Guid farmGuid, Guid webApplicationGuid)
        {
            return CreateTreeViewNode(TreeViewNodeType.WebApplication, text, farmGuid, webApplicationGuid);
        }

        public static SPEMTreeViewNode CreatePrefixNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName)
        {
            return CreateTreeViewNode(TreeViewNodeType.Prefix, text, farmGuid, webApplicationGuid, prefixName);
        }

        public static SPEMTreeViewNode CreateSiteNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid,
            int webTemplateId, int webConfigurationId)
        {
            return CreateTreeViewNode(TreeViewNodeType.Site, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, webTemplateId, webConfigurationId);
        }

        public static SPEMTreeViewNode CreateWebNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid,
            int webTemplateId, int webConfigurationId)
        {
            return CreateTreeViewNode(TreeViewNodeType.Web, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, webTemplateId, webConfigurationId);
        }

        /// <summary>
        /// Copies the parent's farm, web application, prefix, site and web ids; parent must not be
        /// null, and its template and configuration ids are not carried over.
        /// </summary>
        public static SPEMTreeViewNode CreateListNode(string text, SPEMTreeViewNode parent, Guid listGuid)
        {
            return CreateListNode(text, parent.FarmGuid, parent.WebApplicationGuid, parent.PrefixName, parent.SiteGuid, parent.WebGuid, listGuid);
        }

        public static SPEMTreeViewNode CreateListNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid, Guid listGuid)
        {
            return CreateTreeViewNode(TreeViewNodeType.List, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, listGuid: listGuid);
        }

        public static SPEMTreeViewNode CreateDocumentLibraryNode(string text, SPEMTreeViewNode parent, Guid documentLibraryGuid)
        {
            return CreateDocumentLibraryNode(text, parent.FarmGuid, parent.WebApplicationGuid, parent.PrefixName, parent.SiteGuid, parent.WebGuid, documentLibraryGuid);
        }

        public static SPEMTreeViewNode CreateDocumentLibraryNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid, Guid documentLibraryGuid)
        {
            return CreateTreeViewNode(TreeViewNodeType.DocumentLibrary, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, docLibGuid: documentLibraryGuid);
        }

        /// <summary>
        /// When the parent is a Site or Web node, the resulting key differs from the parent's key
        /// only by its type and the trailing page number.
        /// </summary>
        public static SPEMTreeViewNode CreatePreviousPagingNode(string text, SPEMTreeViewNode parent, int pageNumber)
        {
            return CreatePreviousPagingNode(text, parent.FarmGuid, parent.WebApplicationGuid, parent.PrefixName, parent.SiteGuid, parent.WebGuid, pageNumber);
        }

        public static SPEMTreeViewNode CreatePreviousPagingNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid, int pageNumber)
        {
            return CreateTreeViewNode(TreeViewNodeType.PagingPrevious, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, pageNumber: pageNumber);
        }

        public static SPEMTreeViewNode CreateNextPagingNode(string text, SPEMTreeViewNode parent, int pageNumber)
        {
            return CreateNextPagingNode(text, parent.FarmGuid, parent.WebApplicationGuid, parent.PrefixName, parent.SiteGuid, parent.WebGuid, pageNumber);
        }

        public static SPEMTreeViewNode CreateNextPagingNode(string text, Guid farmGuid, Guid webApplicationGuid, string prefixName, Guid siteGuid, Guid webGuid, int pageNumber)
        {
            return CreateTreeViewNode(TreeViewNodeType.PagingNext, text, farmGuid, webApplicationGuid, prefixName, siteGuid, webGuid, pageNumber: pageNumber);
        }

        #endregion

        #region Prviate methods

        /// <summary>
        /// Restores every property to its default so each parse starts from a blank node; Type None
        /// makes UpdateName produce null and UpdateImage an empty URL.
        /// </summary>
        private void ResetTreeViewNode()
        {
            Type = TreeViewNodeType.None;
            FarmGuid = Guid.Empty;
            WebApplicationGuid = Guid.Empty;
            PrefixName = null;
            SiteGuid = Guid.Empty;
            WebGuid = Guid.Empty;
            WebTemplateId = 0;
            WebConfigurationId = 0;
            DocLibGuid = Guid.Empty;
            ListGuid = Guid.Empty;
            FolderGuid = Guid.Empty;
            ItemGuid = Guid.Empty;
            PageNumber = 0;
        }

        /// <summary>
        /// Derives both the key and the icon from the current properties; CreateTreeViewNode calls
        /// it once, after its initializer has set them.
        /// </summary>
        private void Update()
        {
            UpdateName();
            UpdateImage();
        }

        /// <summary>
        /// Writes _name rather than Name, so the freshly built key is not parsed again.
        /// </summary>
        private void UpdateName()
        {
            Guid containerGuid;

            switch (Type)
            {
                case TreeViewNodeType.Farm:
                    _name = string.Format("{0};{1}", Type, FarmGuid);
                    break;

                case TreeViewNodeType.WebApplication:
                    _name = string.Format("{0};{1};{2}", Type, FarmGuid, WebApplicationGuid);
                    break;

                case TreeViewNodeType.Prefix:
                    // The Prefix key ends with ';', so splitting "Prefix;f;w;p;" gives five
                    // elements, the last one empty; SetPrefix reads [3] and never looks at [4].
                    _name = string.Format("{0};{1};{2};{3};", Type, FarmGuid, WebApplicationGuid, PrefixName);
                    break;

                case TreeViewNodeType.Site:
                case TreeViewNodeType.Web:
                    _name = string.Format("{0};{1};{2};{3};{4};{5}", Type, FarmGuid, WebApplicationGuid, 
                        PrefixName, SiteGuid, WebGuid);
                    break;

                // Library and list keys share position 6, so only the type at [0] decides which
                // property that id fills when parsed.
                case TreeViewNodeType.DocumentLibrary:
                    _name = string.Format("{0};{1};{2};{3};{4};{5};{6}", Type, FarmGuid, WebApplicationGuid,
                        PrefixName, SiteGuid, WebGuid, DocLibGuid);
                    break;

                case TreeViewNodeType.List:
                    _name = string.Format("{0};{1};{2};{3};{4};{5};{6}", Type, FarmGuid, WebApplicationGuid,
                        PrefixName, SiteGuid, WebGuid, ListGuid);
                    break;

                // The library id sits at [6] and the folder id at [7], matching what SetFolder and
                // SetDocLib read.
                case TreeViewNodeType.Folder:
                    _name = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", Type, FarmGuid, WebApplicationGuid,
                        PrefixName, SiteGuid, WebGuid, DocLibGuid, FolderGuid);
                    break;

                case TreeViewNodeType.Item:
                    // An Item key stores a single container id: the library id when one is set,
                    // otherwise the list id; with both empty it writes Guid.Empty.
                    containerGuid = DocLibGuid != Guid.Empty ? DocLibGuid : ListGuid;
                    _name = string.Format("{0};{1};{2};{3};{4};{5};{6};{7}", Type, FarmGuid, WebApplicationGuid,
                        PrefixName, SiteGuid, WebGuid, containerGuid, ItemGuid);
                    break;

                case TreeViewNodeType.PagingPrevious:
                case TreeViewNodeType.PagingNext:
                    // PageNumber is the seventh element, index 6, which is also the last one,
                    // where the Name setter reads it.
                    _name = string.Format("{0};{1};{2};{3};{4};{5};{6}", Type, FarmGuid, WebApplicationGuid, PrefixName, SiteGuid, WebGuid, PageNumber);
                    break;

                default:
                    _name = null;
                    break;
            }
        }

        /// <summary>
        /// Chooses the icon by type: fixed paths for farm, web application, prefix and the paging
        /// arrows, ImagePath for the rest, and an empty URL for None.
        /// </summary>
        private void UpdateImage()
        {
            switch (Type)
            {
                case TreeViewNodeType.Farm:
                    Image.Url = "/_layouts/spem/assets/images/farm.png";
                    break;

                case TreeViewNodeType.WebApplication:
                    Image.Url = "/_layouts/spem/assets/images/webapp.png";
                    break;

                case TreeViewNodeType.Prefix:
                    Image.Url = "/_layouts/spem/assets/images/foldersitecollections.png";
                    break;

                case TreeViewNodeType.Site:
                case TreeViewNodeType.Web:
                    // A new Guid is created on every call and passed along with the node's own
                    // ids.
                    Image.Url = ImagePath.GetWebImageUrl(WebTemplateId, WebConfigurationId, WebGuid, Guid.NewGuid());
                    break;

                case TreeViewNodeType.DocumentLibrary:
                    Image.Url = ImagePath.GetLibraryImageUrl();
                    break;

                case TreeViewNodeType.List:
                    Image.Url = ImagePath.GetListImageUrl(ListGuid, Guid.NewGuid());
                    break;
                    
                case TreeViewNodeType.Folder:
                    Image.Url = ImagePath.GetFolderImageUrl(FolderGuid, Guid.NewGuid());
                    break;

                case TreeViewNodeType.Item:
                    Image.Url = ImagePath.GetItemImageUrl(ItemGuid, Guid.NewGuid());
                    break;
                    
                case TreeViewNodeType.PagingPrevious:
                    Image.Url = "/_layouts/spem/assets/images/arrow_up_blue.png";
                    break;

                case TreeViewNodeType.PagingNext:
                    Image.Url = "/_layouts/spem/assets/images/arrow_down_blue.png";
                    break;

                default:
                    Image.Url = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Each Set* helper writes its own position and then calls the next broader one, so
        /// SetFolder ends up filling positions 1 through 7.
        /// </summary>
        private void SetFolder(string[] nameElements)
        {
            FolderGuid = new Guid(nameElements[7]);
            SetDocLib(nameElements);
        }

        /// <summary>
        /// Reads the item id from [7], then fills the container at [6] as either a library or a
        /// list, depending on DocLibGuid.
        /// </summary>
        private void SetItem(string[] nameElements)
        {
            ItemGuid = new Guid(nameElements[7]);

            if (DocLibGuid != Guid.Empty)
            {
                SetDocLib(nameElements);
            }
            else
            {
                SetList(nameElements);
            }
        }

        private void SetDocLib(string[] nameElements)
        {
            DocLibGuid = new Guid(nameElements[6]);
            SetSiteOrWeb(nameElements);
        }
        
        private void SetList(string[] nameElements)
        {
            ListGuid = new Guid(nameElements[6]);
            SetSiteOrWeb(nameElements);
        }

        /// <summary>
        /// Site, web and paging keys all rely on this helper for positions 4 and 5.
        /// </summary>
        private void SetSiteOrWeb(string[] nameElements)
        {
            SiteGuid = new Guid(nameElements[4]);
            WebGuid = new Guid(nameElements[5]);
            SetPrefix(nameElements);
        }

        private void SetPrefix(string[] nameElements)
        {
            // The prefix is kept as the raw string, possibly empty, with no parsing.
            PrefixName = nameElements[3];
            SetWebApplication(nameElements);
        }

        private void SetWebApplication(string[] nameElements)
        {
            WebApplicationGuid = new Guid(nameElements[2]);
            SetFarmGuid(nameElements);
        }

        private void SetFarmGuid(string[] nameElements)
        {
            FarmGuid = new Guid(nameElements[1]);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so nodes come only from the factories; the base receives the display text and
        /// the key.
        /// </summary>
        private SPEMTreeViewNode(string text, string name)
            : base(text, name)
        {
        }

        /// <summary>
        /// Optional arguments default to Guid.Empty, null or 0, so each factory passes only the
        /// fields its type uses; for example, CreateListNode supplies listGuid by name and leaves
        /// DocLibGuid empty.
        /// </summary>
        private static SPEMTreeViewNode CreateTreeViewNode(TreeViewNodeType type, string text, Guid farmGuid,
            Guid? webApplicationGuid = null, string prefixName = null, Guid? siteGuid = null, Guid? webGuid = null, int webTemplateId = 0, int webConfigurationId = 0,
            Guid? listGuid = null, Guid? docLibGuid = null, int pageNumber = 0)
        {
            // The name is empty here because the initializer sets the properties directly rather
            // than through Name; Update writes the real key afterwards.
            var spemTreeViewNode = new SPEMTreeViewNode(text, string.Empty)
            {
                Type = type,
                FarmGuid = farmGuid,
                WebApplicationGuid = webApplicationGuid.HasValue ? webApplicationGuid.Value : Guid.Empty,
                PrefixName = prefixName,
                SiteGuid = siteGuid.HasValue ? siteGuid.Value : Guid.Empty,
                WebGuid = webGuid.HasValue ? webGuid.Value : Guid.Empty,
                WebTemplateId = webTemplateId,
                WebConfigurationId = webConfigurationId,
                ListGuid = listGuid.HasValue ? listGuid.Value : Guid.Empty,
                DocLibGuid = docLibGuid.HasValue ? docLibGuid.Value : Guid.Empty,
                PageNumber = pageNumber
            };

            spemTreeViewNode.Update();

            return spemTreeViewNode;
        }

        #endregion
    }
}
