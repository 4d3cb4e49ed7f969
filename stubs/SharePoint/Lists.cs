// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): lists, items, folders, files and CAML queries of the in-memory farm.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.SharePoint
{
    public sealed partial class SPList : SPSecurableObject
    {
        private int lastItemId;

        internal SPList()
        {
            ItemData = new List<SPListItem>();
            Created = DateTime.Now;
            // Every list gets the generic list icon in this stub, whatever its template;
            // SharePoint shows an icon that depends on the template, such as the document library
            // one.
            ImageUrl = "/_layouts/images/itgen.gif";
        }

        internal List<SPListItem> ItemData { get; private set; }
        internal string RootFolderUrl { get; set; }

        public Guid ID { get; internal set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public SPWeb ParentWeb { get; internal set; }
        public SPListTemplateType BaseTemplate { get; internal set; }
        public DateTime Created { get; internal set; }
        public string ImageUrl { get; internal set; }
        public bool Hidden { get; set; }

        public SPBaseType BaseType
        {
            get
            {
                switch (BaseTemplate)
                {
                    case SPListTemplateType.DocumentLibrary:
                    case SPListTemplateType.PictureLibrary:
                    case SPListTemplateType.XMLForm:
                    case SPListTemplateType.WebPageLibrary:
                        return SPBaseType.DocumentLibrary;
                    case SPListTemplateType.DiscussionBoard:
                        return SPBaseType.DiscussionBoard;
                    case SPListTemplateType.Survey:
                        return SPBaseType.Survey;
                    case SPListTemplateType.IssueTracking:
                        return SPBaseType.Issue;
                    default:
                        return SPBaseType.GenericList;
                }
            }
        }

        internal string ServerRelativeRoot
        {
            get { return ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + RootFolderUrl; }
        }

        public SPFolder RootFolder
        {
            get { return new SPFolder(this, "", null); }
        }

        public int ItemCount
        {
            get { return ItemData.Count; }
        }

        public SPListItemCollection Items
        {
            get { return new SPListItemCollection(this, ItemData.Where(i => i.FileSystemObjectType != SPFileSystemObjectType.Folder).ToList(), null); }
        }

        public SPListItemCollection Folders
        {
            get { return new SPListItemCollection(this, ItemData.Where(i => i.FileSystemObjectType == SPFileSystemObjectType.Folder).ToList(), null); }
        }

        public SPView DefaultView
        {
            // Always the All Items view on AllItems.aspx in this stub; SharePoint returns
            // whichever view the list marks as its default.
            get { return new SPView(this, "All Items", "AllItems.aspx"); }
        }

        public string DefaultViewUrl
        {
            get { return DefaultView.ServerRelativeUrl; }
        }

        public SPFormCollection Forms
        {
            get { return new SPFormCollection(this); }
        }

        internal string FormsFolder
        {
            get { return BaseType == SPBaseType.DocumentLibrary ? ServerRelativeRoot + "/Forms" : ServerRelativeRoot; }
        }

        public string SchemaXml
        {
            get
            {
                // This stub's schema is a single List element with six attributes and no Fields or
                // other children, unlike the full schema SharePoint returns.
                return string.Format(CultureInfo.InvariantCulture,
                    "<List ID=\"{0}\" Title=\"{1}\" ServerTemplate=\"{2}\" BaseType=\"{3}\" RootFolder=\"{4}\" ItemCount=\"{5}\" />",
                    ID.ToString("B").ToUpperInvariant(), System.Security.SecurityElement.Escape(Title), (int)BaseTemplate, (int)BaseType,
                    System.Security.SecurityElement.Escape(ServerRelativeRoot), ItemCount);
            }
        }

        internal override SPSecurableObject ParentSecurable
        {
            get { return ParentWeb; }
        }

        internal override SPWeb ParentWebForSecurity
        {
            get { return ParentWeb; }
        }

        internal int NextItemId()
        {
            lastItemId = Math.Max(lastItemId, ItemData.Select(i => i.ID).DefaultIfEmpty(0).Max());
            return ++lastItemId;
        }

        public SPListItem GetItemById(int id)
        {
            SPListItem item = ItemData.FirstOrDefault(i => i.ID == id);
            if (item == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return item;
        }

        public SPListItem GetItemByUniqueId(Guid uniqueId)
        {
            SPListItem item = ItemData.FirstOrDefault(i => i.UniqueId == uniqueId);
            if (item == null) throw new ArgumentException("Item does not exist. It may have been deleted by another user.");
            return item;
        }

        /// <summary>The item at a path inside the list ("folder/file"), or null.</summary>
        internal SPListItem ItemAt(string inner)
        {
            return ItemData.FirstOrDefault(i => string.Equals(i.ListRelativePath, inner, StringComparison.OrdinalIgnoreCase));
        }

        internal SPFolder FolderAt(string inner)
        {
            if (string.IsNullOrEmpty(inner)) return RootFolder;
            SPListItem item = ItemAt(inner);
            if (item == null || item.FileSystemObjectType != SPFileSystemObjectType.Folder)
                throw new FileNotFoundException(string.Format("The folder {0} could not be found.", inner));
            return item.Folder;
        }

        /// <summary>
        /// Runs a CAML query: the folder and scope of the view attributes pick the items ("Recursive"
        /// gives every file below, "RecursiveAll" files and folders, otherwise the folder's own
        /// children), the Where clause filters them, and RowLimit pages them.
        /// </summary>
        public SPListItemCollection GetItems(SPQuery query)
        {
            string folderPath = query.Folder == null ? "" : query.Folder.ListRelativePath;
            string scope = "";
            if (!string.IsNullOrEmpty(query.ViewAttributes))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<View " + query.ViewAttributes + " />");
                scope = doc.DocumentElement.GetAttribute("Scope");
            }
            IEnumerable<SPListItem> items = ItemData.Where(i =>
            {
                bool below = folderPath.Length == 0 || i.FolderPath.Equals(folderPath, StringComparison.OrdinalIgnoreCase) ||
                             i.FolderPath.StartsWith(folderPath + "/", StringComparison.OrdinalIgnoreCase);
                if (scope == "Recursive") return below && i.FileSystemObjectType != SPFileSystemObjectType.Folder;
                if (scope == "RecursiveAll") return below;
                return i.FolderPath.Equals(folderPath, StringComparison.OrdinalIgnoreCase);
            });
            if (!string.IsNullOrEmpty(query.Query))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Query>" + query.Query + "</Query>");
                XmlElement where = doc.DocumentElement["Where"];
                if (where != null && where.FirstChild != null)
                {
                    XmlElement condition = where.ChildNodes.OfType<XmlElement>().First();
                    items = items.Where(i => Caml.Matches(condition, i));
                }
            }
            // Results are always in ID order in this stub, and any OrderBy in the query is
            // ignored; SharePoint sorts by the OrderBy fields.
            List<SPListItem> all = items.OrderBy(i => i.ID).ToList();
            int start = 0;
            if (query.ListItemCollectionPosition != null)
            {
                int lastId = int.Parse(query.ListItemCollectionPosition.PagingInfo.Replace("Paged=TRUE&p_ID=", ""), CultureInfo.InvariantCulture);
                start = all.FindIndex(i => i.ID > lastId);
                if (start < 0) start = all.Count;
            }
            List<SPListItem> page = all.Skip(start).Take(query.RowLimit == 0 ? int.MaxValue : (int)query.RowLimit).ToList();
            SPListItemCollectionPosition next = null;
            if (start + page.Count < all.Count)
            {
                next = new SPListItemCollectionPosition("Paged=TRUE&p_ID=" + page.Last().ID.ToString(CultureInfo.InvariantCulture));
            }
            return new SPListItemCollection(this, page, next);
        }

        /// <summary>Adds a file to a folder of a document library, replacing one of the same name when overwrite is set.</summary>
        internal SPFile AddFile(string folderPath, string name, byte[] content, bool overwrite)
        {
            string path = folderPath.Length == 0 ? name : folderPath + "/" + name;
            SPListItem item = ItemAt(path);
            if (item != null)
            {
                if (!overwrite) throw new SPException(string.Format("A file with the name {0} already exists.", path));
                item.Content = content;
                return item.File;
            }
            item = new SPListItem(this)
            {
                ID = NextItemId(),
                UniqueId = Guid.NewGuid(),
                Name = name,
                Title = Path.GetFileNameWithoutExtension(name),
                FolderPath = folderPath,
                FileSystemObjectType = SPFileSystemObjectType.File,
                Content = content
            };
            ItemData.Add(item);
            return item.File;
        }
    }

    /// <summary>Evaluates the comparison elements of a CAML Where clause on one item.</summary>
    internal static class Caml
    {
        public static bool Matches(XmlElement condition, SPListItem item)
        {
            List<XmlElement> children = condition.ChildNodes.OfType<XmlElement>().ToList();
            switch (condition.Name)
            {
                case "And":
                    return children.All(c => Matches(c, item));
                case "Or":
                    return children.Any(c => Matches(c, item));
                case "IsNull":
                    return string.IsNullOrEmpty(FieldValue(children[0], item));
                case "IsNotNull":
                    return !string.IsNullOrEmpty(FieldValue(children[0], item));
            }
            string field = FieldValue(children.First(c => c.Name == "FieldRef"), item);
            XmlElement valueElement = children.First(c => c.Name == "Value");
            string value = valueElement.InnerText.Trim();
            // The Value element's Type attribute is ignored. When both sides parse as integers
            // they compare as numbers, so field 10 against Value 9 makes Gt true. Otherwise they
            // compare as case-insensitive text, so field "10" against "9x" compares '1' with '9'
            // and makes Lt true. SharePoint compares by the field type, so dates in particular can
            // order differently here.
            int compare;
            long a, b;
            if (long.TryParse(field, NumberStyles.Integer, CultureInfo.InvariantCulture, out a) &&
                long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out b))
                compare = a.CompareTo(b);
            else
                compare = string.Compare(field, value, StringComparison.OrdinalIgnoreCase);
            switch (condition.Name)
            {
                case "Eq": return compare == 0;
                case "Neq": return compare != 0;
                case "Gt": return compare > 0;
                case "Geq": return compare >= 0;
                case "Lt": return compare < 0;
                case "Leq": return compare <= 0;
                case "Contains": return field.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
                case "BeginsWith": return field.StartsWith(value, StringComparison.OrdinalIgnoreCase);
            }
            // Any CAML element not handled above, such as In or DateRangesOverlap, throws in this
            // stub, though SharePoint evaluates those elements.
            throw new SPException(string.Format("The CAML element {0} is not supported.", condition.Name));
        }

        private static string FieldValue(XmlElement fieldRef, SPListItem item)
        {
            object value = item[fieldRef.GetAttribute("Name")];
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public sealed class SPListCollection : SPBaseCollection<SPList>
    {
        internal SPListCollection(IList<SPList> items) : base(items) { }

        public SPList this[Guid uniqueID]
        {
            get
            {
                SPList list = Items.FirstOrDefault(l => l.ID == uniqueID);
                if (list == null) throw new SPException("List does not exist.");
                return list;
            }
        }

        public SPList this[string strListName]
        {
            get
            {
                SPList list = Items.FirstOrDefault(l => string.Equals(l.Title, strListName, StringComparison.OrdinalIgnoreCase));
                if (list == null) throw new ArgumentException("List does not exist.");
                return list;
            }
        }
    }

    public sealed partial class SPListItem : SPSecurableObject
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal SPListItem(SPList list)
        {
            ParentList = list;
            FolderPath = "";
            Content = new byte[0];
        }

        internal string FolderPath { get; set; }
        internal byte[] Content { get; set; }

        public SPList ParentList { get; private set; }
        public int ID { get; internal set; }
        public Guid UniqueId { get; internal set; }
        public string Name { get; internal set; }
        public SPFileSystemObjectType FileSystemObjectType { get; internal set; }

        public string Title
        {
            get { object t; return fields.TryGetValue("Title", out t) ? (string)t : Name; }
            set { fields["Title"] = value; }
        }

        public string DisplayName
        {
            get { return ParentList.BaseType == SPBaseType.DocumentLibrary ? Path.GetFileNameWithoutExtension(Name) : Title; }
        }

        internal string ListRelativePath
        {
            get { return FolderPath.Length == 0 ? Name : FolderPath + "/" + Name; }
        }

        /// <summary>Web-relative URL: the list's root folder, the folders and the item's name.</summary>
        public string Url
        {
            get
            {
                if (ParentList.BaseType == SPBaseType.DocumentLibrary || FileSystemObjectType == SPFileSystemObjectType.Folder)
                    return ParentList.RootFolderUrl + "/" + ListRelativePath;
                return ParentList.RootFolderUrl + "/" + (FolderPath.Length == 0 ? "" : FolderPath + "/") + ID + "_.000";
            }
        }

        public SPWeb Web
        {
            get { return ParentList.ParentWeb; }
        }

        public SPFile File
        {
            get { return FileSystemObjectType == SPFileSystemObjectType.File && ParentList.BaseType == SPBaseType.DocumentLibrary ? new SPFile(this, null) : null; }
        }

        public SPFolder Folder
        {
            get { return FileSystemObjectType == SPFileSystemObjectType.Folder ? new SPFolder(ParentList, ListRelativePath, this) : null; }
        }

        public object this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "ID": return ID;
                    case "UniqueId": return UniqueId;
                    case "Title": return Title;
                    case "FileLeafRef": return Name;
                    case "FileRef": return ParentList.ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + Url;
                    case "FileDirRef": return ParentList.ServerRelativeRoot + (FolderPath.Length == 0 ? "" : "/" + FolderPath);
                    case "ContentType": return FileSystemObjectType == SPFileSystemObjectType.Folder ? "Folder" : ParentList.BaseType == SPBaseType.DocumentLibrary ? "Document" : "Item";
                    case "FSObjType": return (int)FileSystemObjectType;
                    case "EncodedAbsUrl": return ParentList.ParentWeb.Url + "/" + Uri.EscapeUriString(Url);
                    case "File_x0020_Size": return Content.Length;
                    case "Created": object created; return fields.TryGetValue("Created", out created) ? created : ParentList.Created;
                }
                object value;
                // A field name the item has never been given yields null here; SharePoint throws
                // ArgumentException when the list has no such field.
                return fields.TryGetValue(fieldName, out value) ? value : null;
            }
            set { fields[fieldName] = value; }
        }

        public object this[Guid fieldId]
        {
            get { return this[SPBuiltInFieldId.InternalName(fieldId)]; }
            set { this[SPBuiltInFieldId.InternalName(fieldId)] = value; }
        }

        internal override SPSecurableObject ParentSecurable
        {
            get
            {
                if (FolderPath.Length == 0) return ParentList;
                return ParentList.ItemAt(FolderPath) ?? (SPSecurableObject)ParentList;
            }
        }

        internal override SPWeb ParentWebForSecurity
        {
            get { return ParentList.ParentWeb; }
        }

        /// <summary>
        /// Does nothing in this stub, because setting a field through the indexer already changes
        /// the item; in SharePoint, field changes are saved only when Update runs.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>Deletes the item, and for a folder everything in it.</summary>
        public void Delete()
        {
            string path = ListRelativePath;
            ParentList.ItemData.RemoveAll(i => i == this || i.FolderPath.Equals(path, StringComparison.OrdinalIgnoreCase) ||
                                                i.FolderPath.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase));
        }
    }

    public sealed class SPListItemCollectionPosition
    {
        public SPListItemCollectionPosition(string pagingInfo)
        {
            PagingInfo = pagingInfo;
        }

        public string PagingInfo { get; private set; }
    }

    public sealed partial class SPListItemCollection : SPBaseCollection<SPListItem>
    {
        private readonly SPList list;

        internal SPListItemCollection(SPList list, IList<SPListItem> items, SPListItemCollectionPosition position) : base(items)
        {
            this.list = list;
            ListItemCollectionPosition = position;
        }

        public SPListItemCollectionPosition ListItemCollectionPosition { get; private set; }

        public DataTable GetDataTable()
        {
            // SharePoint returns null for an empty collection; this stub always returns a table,
            // with only these six columns whatever the query asked for.
            DataTable table = new DataTable(list.Title);
            foreach (string column in new[] { "ID", "Title", "FileLeafRef", "FileRef", "FileDirRef", "ContentType" })
            {
                table.Columns.Add(column, column == "ID" ? typeof(int) : typeof(string));
            }
            foreach (SPListItem item in Items)
            {
                table.Rows.Add(item.ID, item.Title, item.Name, item["FileRef"], item["FileDirRef"], item["ContentType"]);
            }
            return table;
        }
    }

    public sealed class SPQuery
    {
        public string Query { get; set; }
        public string ViewAttributes { get; set; }
        public uint RowLimit { get; set; }
        public SPFolder Folder { get; set; }
        public SPListItemCollectionPosition ListItemCollectionPosition { get; set; }
    }

    public sealed partial class SPFolder
    {
        private readonly SPList list;

        internal SPFolder(SPList list, string listRelativePath, SPListItem item)
        {
            this.list = list;
            ListRelativePath = listRelativePath;
            Item = item;
        }

        internal string ListRelativePath { get; private set; }

        public SPListItem Item { get; private set; }

        public Guid UniqueId
        {
            get { return Item != null ? Item.UniqueId : list.ID; }
        }

        public string Name
        {
            get { return Item != null ? Item.Name : list.RootFolderUrl.Split('/').Last(); }
        }

        public string Url
        {
            get { return list.RootFolderUrl + (ListRelativePath.Length == 0 ? "" : "/" + ListRelativePath); }
        }

        public string ServerRelativeUrl
        {
            get { return list.ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + Url; }
        }

        public Guid ParentListId
        {
            get { return list.ID; }
        }

        public SPWeb ParentWeb
        {
            get { return list.ParentWeb; }
        }

        public SPFolder ParentFolder
        {
            get
            {
                if (Item == null) return null;
                return Item.FolderPath.Length == 0 ? list.RootFolder : list.FolderAt(Item.FolderPath);
            }
        }

        /// <summary>Number of files and folders directly in the folder.</summary>
        public int ItemCount
        {
            get { return list.ItemData.Count(i => i.FolderPath.Equals(ListRelativePath, StringComparison.OrdinalIgnoreCase)); }
        }

        public SPFileCollection Files
        {
            get { return new SPFileCollection(list, ListRelativePath); }
        }

        public bool Exists
        {
            // Fixed at true in this stub; SharePoint reports false for a folder object that names
            // no existing folder.
            get { return true; }
        }
    }

    public sealed partial class SPFile
    {
        private readonly string missingUrl;

        internal SPFile(SPListItem item, string missingUrl)
        {
            Item = item;
            this.missingUrl = missingUrl;
        }

        public SPListItem Item { get; private set; }

        public bool Exists
        {
            get { return Item != null; }
        }

        public string Name
        {
            get { return Item != null ? Item.Name : Path.GetFileName(missingUrl); }
        }

        public string Url
        {
            get { return Item != null ? Item.Url : missingUrl; }
        }

        public string ServerRelativeUrl
        {
            get { return Item != null ? (string)Item["FileRef"] : missingUrl; }
        }

        public long Length
        {
            get { return Item != null ? Item.Content.Length : 0; }
        }

        public SPFolder ParentFolder
        {
            get
            {
                if (Item == null) throw new FileNotFoundException(string.Format("The file {0} does not exist.", missingUrl));
                return Item.FolderPath.Length == 0 ? Item.ParentList.RootFolder : Item.ParentList.FolderAt(Item.FolderPath);
            }
        }

        public byte[] OpenBinary()
        {
            if (Item == null) throw new FileNotFoundException(string.Format("The file {0} does not exist.", missingUrl));
            return (byte[])Item.Content.Clone();
        }

        public Stream OpenBinaryStream()
        {
            return new MemoryStream(OpenBinary(), false);
        }
    }

    public sealed class SPFileCollection : SPBaseCollection<SPFile>
    {
        private readonly SPList list;
        private readonly string folderPath;

        internal SPFileCollection(SPList list, string folderPath)
            : base(() => list.ItemData.Where(i => i.FileSystemObjectType == SPFileSystemObjectType.File && i.FolderPath.Equals(folderPath, StringComparison.OrdinalIgnoreCase))
                                      .Select(i => i.File).ToList())
        {
            this.list = list;
            this.folderPath = folderPath;
        }

        public SPFile Add(string urlOfFile, byte[] file, bool overwrite)
        {
            return list.AddFile(folderPath, Path.GetFileName(urlOfFile), file ?? new byte[0], overwrite);
        }

        public SPFile Add(string urlOfFile, byte[] file)
        {
            return Add(urlOfFile, file, false);
        }
    }

    public sealed class SPView
    {
        private readonly SPList list;
        private readonly string page;

        internal SPView(SPList list, string title, string page)
        {
            this.list = list;
            this.page = page;
            Title = title;
        }

        public string Title { get; private set; }

        public string ServerRelativeUrl
        {
            get { return list.FormsFolder + "/" + page; }
        }

        /// <summary>Web-relative URL of the view page.</summary>
        public string Url
        {
            get { return ServerRelativeUrl.Substring(list.ParentWeb.ServerRelativeUrl.TrimEnd('/').Length + 1); }
        }
    }

    public sealed class SPForm
    {
        internal SPForm(string url, PAGETYPE type)
        {
            Url = url;
            Type = type;
        }

        public string Url { get; private set; }
        public PAGETYPE Type { get; private set; }
    }

    public sealed class SPFormCollection : SPBaseCollection<SPForm>
    {
        internal SPFormCollection(SPList list)
            : base(() => new List<SPForm>
            {
                new SPForm(Relative(list, "DispForm.aspx"), PAGETYPE.PAGE_DISPLAYFORM),
                new SPForm(Relative(list, "EditForm.aspx"), PAGETYPE.PAGE_EDITFORM),
                new SPForm(Relative(list, "NewForm.aspx"), PAGETYPE.PAGE_NEWFORM)
            })
        {
        }

        private static string Relative(SPList list, string page)
        {
            return (list.FormsFolder + "/" + page).Substring(list.ParentWeb.ServerRelativeUrl.TrimEnd('/').Length + 1);
        }

        public SPForm this[PAGETYPE type]
        {
            get { return Items.FirstOrDefault(f => f.Type == type); }
        }
    }

    public static partial class SPBuiltInFieldId
    {
        public static readonly Guid ID = new Guid("1d22ea11-1e32-424e-89ab-9fedbadb6ce1");
        public static readonly Guid Title = new Guid("fa564e0f-0c70-4ab9-b863-0177e6ddd247");
        public static readonly Guid FileLeafRef = new Guid("8553196d-ec8d-4564-9861-3dbe931050c8");
        public static readonly Guid FileRef = new Guid("94f89715-e097-4e8b-ba79-ea02aa8b7adb");
        public static readonly Guid EncodedAbsUrl = new Guid("7177cfc7-f399-4d4d-905d-37dd51bc90bf");

        internal static string InternalName(Guid id)
        {
            if (id == ID) return "ID";
            if (id == Title) return "Title";
            if (id == FileLeafRef) return "FileLeafRef";
            if (id == FileRef) return "FileRef";
            if (id == EncodedAbsUrl) return "EncodedAbsUrl";
            return id.ToString();
        }
    }
}
