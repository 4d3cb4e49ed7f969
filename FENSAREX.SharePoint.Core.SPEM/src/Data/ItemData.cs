/*
 * Holds one list item or folder row together with the site, web, list and account context around
 * it, and derives the icons, link URLs and display text that a page shows for it. The DataRow
 * constructor fills the stored fields from a first set of column names, then fills any value still
 * empty, negative or at the SQL minimum date from a second set of names. Members such as
 * FeatureReportUrl, AccountName, ImagesServerPath, ListDisplayFormUrl and ListIsLibrary are not
 * read from the row, so callers must assign them before they read the derived URLs. The computed
 * properties re-read the stored fields on every get, except ItemAuditLinkUrl, which caches its
 * first result.
 */
using FENSAREX.SharePoint.Core.SPEM.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using System.IO;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Because no field is marked NonSerialized, binary serialization copies every field, including
    /// any audit URL already cached in _itemAuditLinkUrl.
    /// </summary>
    [Serializable]
    public class ItemData
    {
        #region Private Properties

        /// <summary>
        /// The DataRow constructor does not set this, so items built from a row keep true unless a
        /// caller changes it.
        /// </summary>
        private bool propActive = true;
        private Guid propAccountAccessGuid = Guid.Empty;
        private Guid propAccountLimitedAccessGuid = Guid.Empty;
        private string propAccountName = "";
        private string propAccountType = "";
        /// <summary>
        /// Starts as null. ItemAuditLinkUrl fills it on the first get, and later gets return the
        /// stored text.
        /// </summary>
        private string _itemAuditLinkUrl;
        /// <summary>
        /// -1 marks an ID not yet known. The DataRow constructor treats any negative ID as missing
        /// and tries a second column.
        /// </summary>
        private int propAuthorID = -1;
        private string propAuthorName = "";
        private int propChildCount = 0;
        /// <summary>
        /// DateTime.MinValue is the default here, but the constructor's fallback tests for
        /// SqlDateTime.MinValue.Value, a different instant, so this default alone does not trigger
        /// the fallback.
        /// </summary>
        private DateTime propDateCreated = DateTime.MinValue;
        private DateTime propDateModified = DateTime.MinValue;
        private int propEditorID = -1;
        private string propEditorName = "";
        private string propExtension = "";
        private string propFeatureReportUrl = "";
        private string propFileExtension = "";
        /// <summary>
        /// ImageUrl joins this directly in front of a file name such as "icpdf.gif", so it needs a
        /// trailing directory separator to form a valid path.
        /// </summary>
        private string propImagesServerPath = "";
        private Guid propItemGuid = Guid.Empty;
        private int propItemID = -1;
        private int propItemType = -1;
        private string propLeafName = "";
        private string propMessage = "";
        private Guid propParentGuid = Guid.Empty;
        private Guid propParentScopeGuid = Guid.Empty;
        private string propPath = "";
        private Guid propScopeGuid = Guid.Empty;
        private string propStatus = "";
        private string propTitle = "";

        private string propListDisplayFormUrl = "";
        private Guid propListGuid = Guid.Empty;
        /// <summary>
        /// Defaults to true and is not read from the row, so LinkUrl takes its library branch
        /// unless a caller sets this to false.
        /// </summary>
        private bool propListIsLibrary = true;
        private Guid propListScopeGuid = Guid.Empty;

        private string propParentLeafName = "";
        private Guid propSiteGuid = Guid.Empty;
        private bool propUserIsSiteAdmin = false;

        private Guid propWebAppGuid = Guid.Empty;
        private string propWebAppUrl = "";
        private Guid propWebGuid = Guid.Empty;
        private string propWebTitle = "";
        private string propWebUrl = "";

        #endregion

        #region Public Properties

        public bool Active
        {
            get { return propActive; }
            set { propActive = value; }
        }

        public Guid AccountAccessGuid
        {
            get { return propAccountAccessGuid; }
            set { propAccountAccessGuid = value; }
        }

        public Guid AccountLimitedAccessGuid
        {
            get { return propAccountLimitedAccessGuid; }
            set { propAccountLimitedAccessGuid = value; }
        }

        public string AccountName
        {
            get { return propAccountName; }
            set { propAccountName = value; }
        }

        public string AccountType
        {
            get { return propAccountType; }
            set { propAccountType = value; }
        }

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

        public int ChildCount
        {
            get { return propChildCount; }
            set { propChildCount = value; }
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
        /// ItemType 1 is the folder case in every check in this class. Any other value, including
        /// the default -1, gets the item icon.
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
        /// Folders always show LeafName. Other items show Title, or LeafName when Title is null or
        /// empty. For example, Title "" with LeafName "Report.docx" gives "Report.docx".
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

        public string Extension
        {
            get { return propExtension; }
            set { propExtension = value; }
        }

        public string FeatureReportUrl
        {
            get { return propFeatureReportUrl; }
            set { propFeatureReportUrl = value; }
        }

        public string FileExtension
        {
            get { return propFileExtension; }
            set { propFileExtension = value; }
        }

        /// <summary>
        /// Compares only the two scope GUIDs, so two Guid.Empty values count as inherited, while an
        /// empty scope under a set parent scope counts as unique.
        /// </summary>
        public bool HasUniqueSecurity
        {
            get
            {
                if (this.ScopeGuid.Equals(this.ParentScopeGuid))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Checks are ordered so that site admin wins first, then the full-access GUID, then the
        /// limited-access GUID.
        /// </summary>
        public string ImageAccessUrl
        {
            get
            {
                if (UserIsSiteAdmin)
                {
                    return "/_layouts/spem/assets/images/access.png";

                }

                // The DataRow constructor never sets AccountLimitedAccessGuid, so for row-built
                // items this check can only give no access unless a caller assigns that GUID.
                if (AccountAccessGuid == Guid.Empty)
                {
                    if (AccountLimitedAccessGuid == Guid.Empty)
                    {
                        return "/_layouts/spem/assets/images/noaccess.png";
                    }
                    else
                    {
                        return "/_layouts/spem/assets/images/limitedaccess.png";
                    }
                }
                else
                {
                    return "/_layouts/spem/assets/images/access.png";
                }
            }
        }

        /// <summary>
        /// Passes the URL chosen by ImageAccessUrl on to ImagePath.GetIconMeaning, so the meaning
        /// text follows the same checks as the icon.
        /// </summary>
        public string ImageAccessMeaning
        {
            get
            {
                return ImagePath.GetIconMeaning(this.ImageAccessUrl, SharePointObjectType.Item);
            }
        }

        /// <summary>
        /// The inherited case returns the list-named inherited-permissions resource, while the
        /// unique case returns the item resource.
        /// </summary>
        public string ImagePermissionsMeaning
        {
            get
            {
                if (HasUniqueSecurity)
                {
                    return Resources.ImagePath.ItemUniquePermissionsIconMeaning;
                }
                else
                {
                    return Resources.ImagePath.ListInheritedPermissionsIconMeaning;
                }
            }
        }

        /// <summary>
        /// Folders get the folder icon. Other items get a per-extension icon if its file exists on
        /// the server, otherwise the generic icon. Every call touches the file system.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                if (ItemType == 1)
                {
                    return "/_layouts/spem/assets/images/folder.png";
                }
                else
                {
                    if (string.IsNullOrEmpty(FileExtension))
                    {
                        return "/_layouts/images/icgen.gif";
                    }
                    else
                    {
                        // With FileExtension "pdf" the name is "icpdf.gif", and the returned URL
                        // is "/_layouts/images/icpdf.gif" when the file is found. The extension is
                        // used as stored, with no trimming or case change.
                        string imageFileName = "ic" + FileExtension + ".gif";

                        // With the default empty ImagesServerPath, the path is relative and
                        // resolves against the process's working directory.
                        if (System.IO.File.Exists(ImagesServerPath + imageFileName))
                        {
                            return "/_layouts/images/" + imageFileName;
                        }
                        else
                        {
                            return "/_layouts/images/icgen.gif";
                        }
                    }
                }
            }
        }

        public string ImagesServerPath
        {
            get { return propImagesServerPath; }
            set { propImagesServerPath = value; }
        }

        public bool IsFolder
        {
            get
            {
                if (ItemType == 1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Caches on first read. Later changes to FeatureReportUrl, the GUIDs, ItemID or the
        /// account fields are not reflected until the setter assigns a value that the IsNullOrEmpty
        /// extension treats as empty.
        /// </summary>
        public string ItemAuditLinkUrl
        {
            get
            {
                // Set FeatureReportUrl, AccountName and AccountType before the first get, because
                // the DataRow constructor leaves them at "" and the built URL would keep those
                // values.
                if (_itemAuditLinkUrl.IsNullOrEmpty())
                {
                    _itemAuditLinkUrl = GetItemAuditLinkUrl();
                }
                return _itemAuditLinkUrl;
            }
            set { _itemAuditLinkUrl = value; }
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

        /// <summary>
        /// Library items and folders link to their path, joined with LeafName, passed through
        /// WebUrl.CleanUrl and then SPEncode.UrlEncodeAsUrl. Other list items link to the display
        /// form with ?ID=, without that encoding step.
        /// </summary>
        public string LinkUrl//Item FQN
        {
            get
            {
                // For example, Path "sites/a/Docs" with LeafName "A B.docx" gives "sites/a/Docs/A
                // B.docx" before CleanUrl and encoding.
                if (this.ListIsLibrary)
                {
                    return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(WebUrl.CleanUrl(Path + @"/" + LeafName));

                }
                else if (ItemType == 1)
                {
                    return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(WebUrl.CleanUrl(Path + @"/" + LeafName));
                }
                else
                {
                    // Unlike ViewLinkUrl, a leading "/" and the ID query are both passed through
                    // CleanUrl. For example, ItemID 12 produces "/" + form URL + "?ID=12" before
                    // cleaning.
                    return WebUrl.CleanUrl(@"/" + ListDisplayFormUrl + @"?ID=" + ItemID);
                }
            }
        }

        public string Message
        {
            get { return propMessage; }
            set { propMessage = value; }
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

        public string Path
        {
            get { return propPath; }
            set { propPath = value; }
        }

        /// <summary>
        /// The list GUID is turned into text by the GetStringValue extension and the item ID by
        /// int.ToString(), so an unset item sends "-1".
        /// </summary>
        public string PermissionsLinkUrl
        {
            get
            {
                return Common.GetPermissionsLinkUrl(WebUrl, this.ListGuid.GetStringValue(), this.ItemID.ToString());
            }
        }

        public Guid ScopeGuid
        {
            get { return propScopeGuid; }
            set { propScopeGuid = value; }
        }

        /// <summary>
        /// Follows HasUniqueSecurity, so two empty scope GUIDs show the inherited icon.
        /// </summary>
        public string SecurityImageUrl
        {
            get
            {
                if (HasUniqueSecurity)
                {
                    return "/_layouts/spem/assets/images/unique.png";
                }
                else
                {
                    return "/_layouts/spem/assets/images/inherit.png";
                }
            }
        }

        public string Status
        {
            get { return propStatus; }
            set { propStatus = value; }
        }

        public string Title
        {
            get { return propTitle; }
            set { propTitle = value; }
        }

        public string ListDisplayFormUrl
        {
            get { return propListDisplayFormUrl; }
            set { propListDisplayFormUrl = value; }
        }

        public Guid ListGuid
        {
            get { return propListGuid; }
            set { propListGuid = value; }
        }

        public bool ListIsLibrary
        {
            get { return propListIsLibrary; }
            set { propListIsLibrary = value; }
        }

        public Guid ListScopeGuid
        {
            get { return propListScopeGuid; }
            set { propListScopeGuid = value; }
        }

        public string ParentLeafName
        {
            get { return propParentLeafName; }
            set { propParentLeafName = value; }
        }

        public Guid SiteGuid
        {
            get { return propSiteGuid; }
            set { propSiteGuid = value; }
        }

        public bool UserIsSiteAdmin
        {
            get { return propUserIsSiteAdmin; }
            set { propUserIsSiteAdmin = value; }
        }

        /// <summary>
        /// Only the form URL goes through CleanUrl, and "?ID=" plus the number is appended
        /// afterwards with no leading "/" added. The default ItemID gives "?ID=-1".
        /// </summary>
        public string ViewLinkUrl
        {
            get
            {
                return WebUrl.CleanUrl(ListDisplayFormUrl) + @"?ID=" + ItemID;
            }
        }

        public Guid WebAppGuid
        {
            get { return propWebAppGuid; }
            set { propWebAppGuid = value; }
        }

        public string WebAppUrl
        {
            get { return propWebAppUrl; }
            set { propWebAppUrl = value; }
        }

        public Guid WebGuid
        {
            get { return propWebGuid; }
            set { propWebGuid = value; }
        }

        public string WebTitle
        {
            get { return propWebTitle; }
            set { propWebTitle = value; }
        }

        public string WebUrl
        {
            get { return propWebUrl; }
            set { propWebUrl = value; }
        }

        #endregion

        #region Constructors

        public ItemData()
        {

        }

        /// <summary>
        /// The primary reads come first, and the fallback block below must run after them, since
        /// each fallback tests the value just read. GetGuidValue, GetIntValue and the other
        /// extensions decide what a missing or null column yields.
        /// </summary>
        public ItemData(DataRow dataRow)
        {
            AccountAccessGuid = dataRow.GetGuidValue("ItemAccountAccessGuid");
            AuthorID = dataRow.GetIntValue("AuthorID");
            AuthorName = dataRow.GetStringValue("AuthorName");
            DateCreated = dataRow.GetDateTimeValue("DateCreated");
            DateModified = dataRow.GetDateTimeValue("DateModified");
            EditorID = dataRow.GetIntValue("EditorID");
            EditorName = dataRow.GetStringValue("EditorName");
            Extension = dataRow.GetStringValue("ItemExtension");
            FileExtension = dataRow.GetStringValue("FileExtension");
            ItemGuid = dataRow.GetGuidValue("DocGuid");
            ItemID = dataRow.GetIntValue("ItemID");
            ItemType = dataRow.GetIntValue("ItemType");
            LeafName = dataRow.GetStringValue("LeafName");
            ListGuid = dataRow.GetGuidValue("ListGuid");
            ListScopeGuid = dataRow.GetGuidValue("ListScopeGuid");
            ParentGuid = dataRow.GetGuidValue("ParentGuid");
            ParentLeafName = dataRow.GetStringValue("ItemParentLeafName");
            ParentScopeGuid = dataRow.GetGuidValue("ParentDocScopeGuid");
            Path = dataRow.GetStringValue("DocPath");
            ScopeGuid = dataRow.GetGuidValue("DocScopeGuid");
            SiteGuid = dataRow.GetGuidValue("SiteGuid");
            Title = dataRow.GetStringValue("ItemTitle");
            UserIsSiteAdmin = dataRow.GetBoolValue("UserIsSiteAdmin");
            WebAppGuid = dataRow.GetGuidValue("WebAppGuid");
            WebAppUrl = dataRow.GetStringValue("WebAppUrl");
            WebGuid = dataRow.GetGuidValue("WebGuid");
            WebTitle = dataRow.GetStringValue("WebTitle");
            WebUrl = dataRow.GetStringValue("WebUrl");

            // Each fallback reads a second column name only when the first read gave Guid.Empty, a
            // negative int, a null or empty string, or SqlDateTime.MinValue.Value. For example, if
            // "DocGuid" yields Guid.Empty, the "ItemGuid" column is used instead.
            if (ItemGuid == Guid.Empty)
            {
                ItemGuid = dataRow.GetGuidValue("ItemGuid");
            }
            if (ParentGuid == Guid.Empty)
            {
                ParentGuid = dataRow.GetGuidValue("ItemParentGuid");
            }
            if (ScopeGuid == Guid.Empty)
            {
                ScopeGuid = dataRow.GetGuidValue("ItemScopeGuid");
            }
            if (ParentScopeGuid == Guid.Empty)
            {
                ParentScopeGuid = dataRow.GetGuidValue("ItemParentScopeGuid");
            }
            // ItemType drives the folder checks, so a negative value from "ItemType" is replaced
            // by "ItemTypeID" before any derived property reads it.
            if (ItemType < 0)
            {
                ItemType = dataRow.GetIntValue("ItemTypeID");
            }
            if (string.IsNullOrEmpty(LeafName))
            {
                LeafName = dataRow.GetStringValue("ItemLeafName");
            }
            if (string.IsNullOrEmpty(Path))
            {
                Path = dataRow.GetStringValue("ItemPath");
            }
            if (string.IsNullOrEmpty(FileExtension))
            {
                FileExtension = dataRow.GetStringValue("ItemFileExtension");
            }
            // Only an exact match with the SQL minimum date counts as missing. A row value of
            // DateTime.MinValue keeps that value and skips "ItemDateCreated".
            if (DateCreated == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
            {
                DateCreated = dataRow.GetDateTimeValue("ItemDateCreated");
            }
            if (DateModified == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
            {
                DateModified = dataRow.GetDateTimeValue("ItemDateModified");
            }
            if (AuthorID < 0)
            {
                AuthorID = dataRow.GetIntValue("ItemAuthorID");
            }
            if (string.IsNullOrEmpty(AuthorName))
            {
                AuthorName = dataRow.GetStringValue("ItemAuthorTitle");
            }
            if (EditorID < 0)
            {
                EditorID = dataRow.GetIntValue("ItemEditorID");
            }
            if (string.IsNullOrEmpty(EditorName))
            {
                EditorName = dataRow.GetStringValue("ItemEditorTitle");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the audit report URL from FeatureReportUrl plus a query of site, web, list and
        /// item GUIDs, the item ID and the account name and type, then encodes the whole string
        /// with SPEncode.UrlEncodeAsUrl.
        /// </summary>
        private string GetItemAuditLinkUrl()
        {
            // List order must match the placeholders {0} to {7} in the format string below, so any
            // new value must be added at the matching position.
            List<object> objects = new List<object>(0);

            objects.Add(FeatureReportUrl);
            objects.Add(SiteGuid);
            objects.Add(WebGuid);
            objects.Add(ListGuid);
            objects.Add(ItemGuid);
            objects.Add(ItemID);
            objects.Add(AccountName);
            objects.Add(AccountType);

            // GUIDs format with their default hyphenated form and ItemID as a plain integer. The
            // account values are inserted as they are, without escaping each query value
            // separately.
            var url = string.Format("{0}?AuditType=Item&SiteGuid={1}&WebGuid={2}&ListGuid={3}&ItemGuid={4}&ItemID={5}&AccountName={6}&AccountType={7}", objects.ToArray());

            return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(url);
        }

        #endregion

        /// <summary>
        /// Returns DisplayText, so any control that calls ToString shows the title or leaf name by
        /// the same rules.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayText;
        }


    }
}
