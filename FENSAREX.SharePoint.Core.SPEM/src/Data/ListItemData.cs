/*
 * Holds one list item's identity, scope GUIDs, names, dates and author and editor details as
 * loaded from a single DataRow, with two computed display properties. The constructor reads each
 * field from one fixed column and has no fallback columns. It also stores ItemImageUrl and
 * SecurityImageUrl as given by the row instead of working them out. IsChildrenLoaded is a flag
 * callers set themselves.
 */
using System;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Because no field is marked NonSerialized, binary serialization copies every field, including
    /// the IsChildrenLoaded flag.
    /// </summary>
    [Serializable]
    public class ListItemData
    {
        #region Private Properties

        /// <summary>
        /// -1 marks an unknown author ID. Here nothing replaces a negative value, so it stays
        /// whatever the row's "AuthorID" read produced.
        /// </summary>
        private int propAuthorID = -1;
        private string propAuthorName = "";
        private DateTime propDateCreated = DateTime.MinValue;
        private DateTime propDateModified = DateTime.MinValue;
        private int propEditorID = -1;
        private string propEditorName = "";
        private string propFileExtension = "";
        /// <summary>
        /// The constructor never sets this, so a newly built object always reports false until a
        /// caller marks its children as loaded.
        /// </summary>
        private bool propIsChildrenLoaded = false;
        private Guid propItemGuid = Guid.Empty;
        private int propItemID = -1;
        /// <summary>
        /// Stored as text read from the "ItemImageUrl" column. Nothing here checks or computes it,
        /// unlike the icon properties in ItemData, which work out their URLs.
        /// </summary>
        private string propItemImageUrl = "";
        private string propItemPath = "";
        private Guid propItemScopeGuid = Guid.Empty;
        private int propItemType = -1;
        private string propLeafName = "";
        private Guid propListGuid = Guid.Empty;
        private Guid propListScopeGuid = Guid.Empty;
        private Guid propParentGuid = Guid.Empty;
        private Guid propParentScopeGuid = Guid.Empty;
        private string propSecurityImageUrl = "";
        private Guid propSiteGuid = Guid.Empty;
        private string propTitle = "";
        private Guid propWebGuid = Guid.Empty;

        #endregion Private Properties

        #region Public Properties

        public int AuthorID
        {
            get { return propAuthorID; }
            set { propAuthorID = value; }
        }

        public string AuthorName
        {
            get { return propAuthorName; }
            set { propAuthorName = value; }
        }

        public DateTime DateCreated
        {
            get { return propDateCreated; }
            set { propDateCreated = value; }
        }

        public DateTime DateModified
        {
            get { return propDateModified; }
            set { propDateModified = value; }
        }

        /// <summary>
        /// ItemType 1 is the folder case. Every other value, including the default -1, gets the
        /// item icon.
        /// </summary>
        public string DisplayImageUrl
        {
            get
            {
                if (ItemType == 1)
                {
                    return "/_layouts/spem/assets/images/folder.png";
                }
                else
                {
                    return "/_layouts/spem/assets/images/item.png";
                }
            }
        }

        /// <summary>
        /// Folders show LeafName. Other items show Title, or LeafName when Title is null or empty.
        /// For example, ItemType 0 with Title "Budget" gives "Budget".
        /// </summary>
        public string DisplayText
        {
            get
            {
                if (ItemType == 1)
                {
                    return LeafName;
                }
                else
                {
                    if (!string.IsNullOrEmpty(Title))
                    {
                        return Title;
                    }
                    else
                    {
                        return LeafName;
                    }
                }
            }
        }

        public int EditorID
        {
            get { return propEditorID; }
            set { propEditorID = value; }
        }

        public string EditorName
        {
            get { return propEditorName; }
            set { propEditorName = value; }
        }

        public string FileExtension
        {
            get { return propFileExtension; }
            set { propFileExtension = value; }
        }

        public bool IsChildrenLoaded
        {
            get { return propIsChildrenLoaded; }
            set { propIsChildrenLoaded = value; }
        }

        public Guid ItemGuid
        {
            get { return propItemGuid; }
            set { propItemGuid = value; }
        }

        public int ItemID
        {
            get { return propItemID; }
            set { propItemID = value; }
        }

        public string ItemImageUrl
        {
            get { return propItemImageUrl; }
            set { propItemImageUrl = value; }
        }

        public string ItemPath
        {
            get { return propItemPath; }
            set { propItemPath = value; }
        }

        public Guid ItemScopeGuid
        {
            get { return propItemScopeGuid; }
            set { propItemScopeGuid = value; }
        }

        public int ItemType
        {
            get { return propItemType; }
            set { propItemType = value; }
        }

        public string LeafName
        {
            get { return propLeafName; }
            set { propLeafName = value; }
        }

        public Guid ListGuid
        {
            get { return propListGuid; }
            set { propListGuid = value; }
        }

        public Guid ListScopeGuid
        {
            get { return propListScopeGuid; }
            set { propListScopeGuid = value; }
        }

        public Guid ParentGuid
        {
            get { return propParentGuid; }
            set { propParentGuid = value; }
        }

        public Guid ParentScopeGuid
        {
            get { return propParentScopeGuid; }
            set { propParentScopeGuid = value; }
        }

        /// <summary>
        /// Read from the "SecurityImageUrl" column as given. No scope comparison is done in this
        /// class, though ItemScopeGuid and ParentScopeGuid are both available.
        /// </summary>
        public string SecurityImageUrl
        {
            get { return propSecurityImageUrl; }
            set { propSecurityImageUrl = value; }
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

        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        #endregion Public Properties

        #region Constructors

        public ListItemData()
        {
            
        }

        /// <summary>
        /// Reads a single column for every field, with no checks and no fallback names. The column
        /// names must match the query exactly, such as "ItemScopeGuid" and "ParentScopeGuid" here,
        /// where ItemData reads "DocScopeGuid" and "ParentDocScopeGuid" first. What a missing
        /// column yields depends on the GetGuidValue, GetIntValue, GetStringValue and
        /// GetDateTimeValue extensions.
        /// </summary>
        public ListItemData(DataRow dataRow)
        {
            SiteGuid = dataRow.GetGuidValue("SiteGuid");
            WebGuid = dataRow.GetGuidValue("WebGuid");
            ListGuid = dataRow.GetGuidValue("ListGuid");
            ItemGuid = dataRow.GetGuidValue("ItemGuid");
            ItemID = dataRow.GetIntValue("ItemID");
            ListScopeGuid = dataRow.GetGuidValue("ListScopeGuid");
            ItemScopeGuid = dataRow.GetGuidValue("ItemScopeGuid");
            ParentGuid = dataRow.GetGuidValue("ParentGuid");
            ParentScopeGuid = dataRow.GetGuidValue("ParentScopeGuid");
            LeafName = dataRow.GetStringValue("LeafName");
            ItemPath = dataRow.GetStringValue("ItemPath");
            Title = dataRow.GetStringValue("ItemTitle");
            // ItemType drives both DisplayText and DisplayImageUrl, so a row giving 1 makes the
            // item show as a folder by its LeafName.
            ItemType = dataRow.GetIntValue("ItemType");
            DateCreated = dataRow.GetDateTimeValue("DateCreated");
            DateModified = dataRow.GetDateTimeValue("DateModified");
            AuthorID = dataRow.GetIntValue("AuthorID");
            AuthorName = dataRow.GetStringValue("AuthorName");
            EditorID = dataRow.GetIntValue("EditorID");
            EditorName = dataRow.GetStringValue("EditorName");
            FileExtension = dataRow.GetStringValue("FileExtension");
            ItemImageUrl = dataRow.GetStringValue("ItemImageUrl");
            SecurityImageUrl = dataRow.GetStringValue("SecurityImageUrl");
        }
        #endregion
    }
}
