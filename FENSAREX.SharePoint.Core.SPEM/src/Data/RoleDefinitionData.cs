/*
 * Holds one SharePoint permission level as a flat, serializable record, and renders a user role's
 * permissions as nested HTML tables. RoleDefinitionData is filled either from a live
 * SPRoleDefinition or from a RoleDefinition XML element. GetXmlNode writes the same attribute
 * names the XML constructor reads, so a saved element can be loaded again. The raw
 * SPBasePermissions flags sit in a private field that only the two non-default constructors set,
 * and every Has... property tests that field. RoleDefinitionTable takes a UserRole and turns its
 * three string lists into list-item markup inside a three-column inner table, with an optional
 * title block above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using HtmlTextWriter = System.Web.UI.HtmlTextWriter;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{

    /// <summary>
    /// [Serializable] lets runtime serialization copy every field, including the raw flags and the
    /// cached permission list.
    /// </summary>
    [Serializable()]
    public class RoleDefinitionData
    {
        #region Private Fields

        /// <summary>
        /// String fields start empty rather than null, and each string property turns a null
        /// assignment back into empty, so readers never get null.
        /// </summary>
        string propBasePermissions = "";
        string propDescription = "";
        string propImageUrl = "";
        string propName = "";
        /// <summary>
        /// Order, ID and type stay -1 until a constructor or setter assigns them, which is their
        /// value on an instance made with the parameterless constructor.
        /// </summary>
        int propOrder = -1;
        int propRoleDefinitionID = -1;
        int propRoleDefinitionType = -1;
        string propRoleDefinitionTypeName = "";


        /// <summary>
        /// Raw flags read by every Has... property. Setting BasePermissions or BasePermissionsMask
        /// later does not update this field. With the parameterless constructor it keeps the enum's
        /// zero value, so every Has... check yields false.
        /// </summary>
        private SPBasePermissions _permissions;

        /// <summary>
        /// Lazily built cache; see BasePermissionsList.
        /// </summary>
        List<BasePermission> _basePermissionsList;
        /// <summary>
        /// Numeric form of the same flags; it is stored and written to XML but no check in this
        /// class reads it.
        /// </summary>
        ulong propBasePermissionsMask;
        bool propHidden;
        bool propIsSelected;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Holds comma-separated permission names as produced by the flags enum's ToString, e.g.
        /// "ViewListItems, OpenItems". BasePermissionsList parses this string, not the mask.
        /// </summary>
        public string BasePermissions
        {
            get
            {
                if (propBasePermissions != null)
                    return propBasePermissions;
                return "";
            }
            set
            {
                if (value != null)
                    propBasePermissions = value;
                else
                    propBasePermissions = "";
            }
        }

        public List<BasePermission> BasePermissionsList
        {
            get
            {
                // The list is built on first read and then reused, so later changes to
                // BasePermissions are not reflected in it.
                if (_basePermissionsList == null)
                {
                    _basePermissionsList = new List<BasePermission>();
                    // Spaces are stripped before splitting, so "ViewListItems, OpenItems" yields
                    // two entries, ViewListItems and OpenItems. An empty string yields one entry
                    // built from an empty name.
                    List<string> bpStrings = BasePermissions.Replace(" ", "").Split(',').ToList();
                    foreach (string s in bpStrings)
                    {
                        _basePermissionsList.Add(new BasePermission(s));
                    }
                }
                return _basePermissionsList;
            }
        }

      

        /// <summary>
        /// Only the SPRoleDefinition constructor fills this. The XML constructor sets it empty and
        /// GetXmlNode does not write it, so it does not survive an XML round trip.
        /// </summary>
        public string RoleEditSettingsUrl { get; set; }

        public ulong BasePermissionsMask
        {
            get
            {
                return propBasePermissionsMask;
            }
            set
            {
                propBasePermissionsMask = value;
            }
        }

        public string Description
        {
            get
            {
                if (propDescription != null)
                    return propDescription;
                return "";
            }
            set
            {
                if (value != null)
                    propDescription = value;
                else
                    propDescription = "";
            }
        }

        /// <summary>
        /// Every Has... property follows this pattern: a value exactly equal to FullMask returns
        /// true at once, otherwise the one named flag must be set. E.g. flags
        /// ViewListItems|AddListItems give true here and false for HasListPermissionsDeleteItems.
        /// </summary>
        public bool HasListPermissionsAddItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.AddListItems) == SPBasePermissions.AddListItems)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsApproveItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ApproveItems) == SPBasePermissions.ApproveItems)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsCreateAlerts
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.CreateAlerts) == SPBasePermissions.CreateAlerts)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsDeleteItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.DeleteListItems) == SPBasePermissions.DeleteListItems)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsDeleteVersions
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.DeleteVersions) == SPBasePermissions.DeleteVersions)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsEditItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.EditListItems) == SPBasePermissions.EditListItems)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsManageLists
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManageLists) == SPBasePermissions.ManageLists)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsOpenItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.OpenItems) == SPBasePermissions.OpenItems)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the CancelCheckout flag, not a flag named after the property.
        /// </summary>
        public bool HasListPermissionsOverrideCheckOut
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.CancelCheckout) == SPBasePermissions.CancelCheckout)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the ViewFormPages flag.
        /// </summary>
        public bool HasListPermissionsViewApplicationPages
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ViewFormPages) == SPBasePermissions.ViewFormPages)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsViewItems
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ViewListItems) == SPBasePermissions.ViewListItems)
                    return true;
                return false;
            }
        }

        public bool HasListPermissionsViewVersions
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ViewVersions) == SPBasePermissions.ViewVersions)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the AddDelPrivateWebParts flag.
        /// </summary>
        public bool HasPersonalPermissionsAddRemovePersonalWebParts
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.AddDelPrivateWebParts) == SPBasePermissions.AddDelPrivateWebParts)
                    return true;
                return false;
            }
        }

        public bool HasPersonalPermissionsManagePersonalViews
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManagePersonalViews) == SPBasePermissions.ManagePersonalViews)
                    return true;
                return false;
            }
        }

        public bool HasPersonalPermissionsUpdatePersonalWebParts
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.UpdatePersonalWebParts) == SPBasePermissions.UpdatePersonalWebParts)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsAddEditPages
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.AddAndCustomizePages) == SPBasePermissions.AddAndCustomizePages)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsApplyStyleSheets
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ApplyStyleSheets) == SPBasePermissions.ApplyStyleSheets)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the ApplyThemeAndBorder flag.
        /// </summary>
        public bool HasSitePermissionsApplyThemes
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ApplyThemeAndBorder) == SPBasePermissions.ApplyThemeAndBorder)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsBrowseDirectories
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.BrowseDirectories) == SPBasePermissions.BrowseDirectories)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsBrowseUserInfo
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.BrowseUserInfo) == SPBasePermissions.BrowseUserInfo)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsCreateGroups
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.CreateGroups) == SPBasePermissions.CreateGroups)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the ManageSubwebs flag.
        /// </summary>
        public bool HasSitePermissionsCreateSubSites
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManageSubwebs) == SPBasePermissions.ManageSubwebs)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsEditPersonalUserInfo
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.EditMyUserInfo) == SPBasePermissions.EditMyUserInfo)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsEnumeratePermissions
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.EnumeratePermissions) == SPBasePermissions.EnumeratePermissions)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsManageAlerts
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManageAlerts) == SPBasePermissions.ManageAlerts)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsManagePermissions
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManagePermissions) == SPBasePermissions.ManagePermissions)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsManageWebSite
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ManageWeb) == SPBasePermissions.ManageWeb)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsOpen
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.Open) == SPBasePermissions.Open)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsUseClientIntegrationFeatures
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.UseClientIntegration) == SPBasePermissions.UseClientIntegration)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the UseRemoteAPIs flag.
        /// </summary>
        public bool HasSitePermissionsUseRemoteInterfaces
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.UseRemoteAPIs) == SPBasePermissions.UseRemoteAPIs)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Tests the CreateSSCSite flag.
        /// </summary>
        public bool HasSitePermissionsUseSelfServiceSiteCreation
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.CreateSSCSite) == SPBasePermissions.CreateSSCSite)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsViewPages
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ViewPages) == SPBasePermissions.ViewPages)
                    return true;
                return false;
            }
        }

        public bool HasSitePermissionsViewUsageData
        {
            get
            {
                if (_permissions == SPBasePermissions.FullMask)
                    return true;
                if ((_permissions & SPBasePermissions.ViewUsageData) == SPBasePermissions.ViewUsageData)
                    return true;
                return false;
            }
        }

        public bool Hidden
        {
            get
            {
                return propHidden;
            }
            set
            {
                propHidden = value;
            }
        }

        public string ImageUrl
        {
            get
            {
                if (propImageUrl != null)
                    return propImageUrl;
                return "";
            }
            set
            {
                if (value != null)
                    propImageUrl = value;
                else
                    propImageUrl = "";
            }
        }

        /// <summary>
        /// Neither constructor sets this and GetXmlNode does not write it, so it holds only what a
        /// caller assigns.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return propIsSelected;
            }
            set
            {
                propIsSelected = value;
            }
        }

        public string Name
        {
            get
            {
                if (propName != null)
                    return propName;
                return "";
            }
            set
            {
                if (value != null)
                    propName = value;
                else
                    propName = "";
            }
        }

        public int Order
        {
            get
            {
                return propOrder;
            }
            set
            {
                propOrder = value;
            }
        }

        public int RoleDefinitionID
        {
            get
            {
                return propRoleDefinitionID;
            }
            set
            {
                propRoleDefinitionID = value;
            }
        }

        public int RoleDefinitionType
        {
            get
            {
                return propRoleDefinitionType;
            }
            set
            {
                propRoleDefinitionType = value;
            }
        }

        /// <summary>
        /// Text form of the role type, kept beside the numeric RoleDefinitionType.
        /// </summary>
        public string RoleDefinitionTypeName
        {
            get
            {
                if (propRoleDefinitionTypeName != null)
                    return propRoleDefinitionTypeName;
                return "";
            }
            set
            {
                if (value != null)
                    propRoleDefinitionTypeName = value;
                else
                    propRoleDefinitionTypeName = "";
            }
        }

        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Leaves every field at its initializer value, so all Has... properties report false.
        /// </summary>
        public RoleDefinitionData()
        { }


        /// <summary>
        /// Copies a live role definition. The same flags feed three fields: the raw value for the
        /// Has... checks, the name string for BasePermissionsList, and the unsigned mask.
        /// </summary>
        public RoleDefinitionData(SPRoleDefinition roleDef)
        {
            this._permissions = roleDef.BasePermissions;

            BasePermissions = roleDef.BasePermissions.ToString();
            BasePermissionsMask = (ulong)roleDef.BasePermissions;
            Description = roleDef.Description;
            Hidden = roleDef.Hidden;
            // The image path is fixed and is not read from the role definition.
            ImageUrl = "/_layouts/spem/assets/images/sprole.png";
            Name = roleDef.Name;
            Order = roleDef.Order;
            RoleDefinitionID = roleDef.Id;
            // The type is stored both as its integer value and as its enum name.
            RoleDefinitionType = (int)roleDef.Type;
            RoleDefinitionTypeName = roleDef.Type.ToString();
            // This is the only place a non-empty edit URL is assigned.
            RoleEditSettingsUrl = roleDef.GetEditSettingsUrl();
        }

        /// <summary>
        /// Reads back an element written by GetXmlNode. The raw flags are parsed from the
        /// BasePermissions name string, not from the BasePermissionsMask attribute.
        /// </summary>
        public RoleDefinitionData(XmlElement xmlNode)
        {
           this._permissions = xmlNode.GetAttributeBasePermissionsValue("BasePermissions");
       
            BasePermissions = xmlNode.GetAttributeStringValue("BasePermissions");
            BasePermissionsMask = xmlNode.GetAttributeULongValue("BasePermissionsMask");
            Description = xmlNode.GetAttributeStringValue("Description");
            // Passes false as the fallback value for Hidden.
            Hidden =  xmlNode.GetAttributeBoolValue("Hidden", false);
            ImageUrl = xmlNode.GetAttributeStringValue("ImageUrl");
            Name = xmlNode.GetAttributeStringValue("Name");
            Order = xmlNode.GetAttributeIntValue("Order");
            RoleDefinitionID = xmlNode.GetAttributeIntValue("RoleDefinitionID");
            RoleDefinitionType = xmlNode.GetAttributeIntValue("RoleDefinitionType");
            RoleDefinitionTypeName = xmlNode.GetAttributeStringValue("RoleDefinitionTypeName");
            // The edit URL is not stored in XML, so it starts empty here.
            RoleEditSettingsUrl = string.Empty;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Creates a RoleDefinition element owned by xmlDoc but does not insert it; the caller must
        /// append it. RoleEditSettingsUrl and IsSelected are not written.
        /// </summary>
        public XmlElement GetXmlNode(XmlDocument xmlDoc)
        {
            XmlElement newNode = xmlDoc.CreateElement("RoleDefinition");
            newNode.AppendAttribute("BasePermissions", BasePermissions);
            newNode.AppendAttribute("BasePermissionsMask", BasePermissionsMask);
            newNode.AppendAttribute("Description", Description);
            newNode.AppendAttribute("Hidden", Hidden);
            newNode.AppendAttribute("ImageUrl", ImageUrl);
            newNode.AppendAttribute("Name", Name);
            newNode.AppendAttribute("Order", Order);
            newNode.AppendAttribute("RoleDefinitionID", RoleDefinitionID);
            newNode.AppendAttribute("RoleDefinitionType", RoleDefinitionType);
            newNode.AppendAttribute("RoleDefinitionTypeName", RoleDefinitionTypeName);
           
            return newNode;
        }

        #endregion Public Methods

        /// <summary>
        /// Returns the role name, which is empty when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Outer table with one row, added by AddRow(1), whose first cell holds the inner permissions
    /// table.
    /// </summary>
    public class RoleDefinitionTable : BasicTable
    {
        /// <summary>
        /// Same as the two-argument constructor with showHeader set to true.
        /// </summary>
        public RoleDefinitionTable(UserRole userRole)
        {
            
            this.AddRow(1);
            this.SetCellValue(0, 0, CreateUserRoleInnerTable(true, userRole));
           
        }
        public RoleDefinitionTable(bool showHeader, UserRole userRole)
        {
            
            this.AddRow(1);
            this.SetCellValue(0, 0, CreateUserRoleInnerTable(showHeader, userRole));
            
          
        }

        /// <summary>
        /// Builds one of two layouts. With a header, row 0 is a spacer spanning three columns, row
        /// 1 holds the level name, row 2 the three category titles, row 3 the three item lists and
        /// row 4 an empty spanning row. Without a header, only the titles, lists and empty row
        /// remain, at rows 0 to 2. The row indexes passed to SetCellValue follow the order of the
        /// AddRow calls, so inserting a row shifts every later index.
        /// </summary>
        private BasicTable CreateUserRoleInnerTable(bool showHeader, UserRole userRole)
        {
            using (BasicTable newTable = new BasicTable())
            {
                if (showHeader)
                {
                    newTable.AddRow(1);
                    newTable.SetCellValue(0, 0, "<table class='idf-permissionstable' cellpadding='0' cellspacing='0'>" +
                    "<tr><td><img src='/_layouts/spem/assets/images/Blank.png' width='100%' height='1' /></td></table>");
                    newTable.SetCellColumnSpan(0, 0, 3);
                    newTable.AddRow(1);
                    // The role name is HTML-encoded before it goes into the span markup.
                    newTable.SetCellValue(1, 0, string.Format("<span class='idf-labelheader2'>Permission Level:</span> {0}", System.Web.HttpUtility.HtmlEncode(userRole.Name)));
                    newTable.SetCellColumnSpan(1, 0, 3);
                    newTable.AddRow(3);
                    newTable.SetCellValue(2, 0, "<span class='idf-labelheader'>List Permissions</span>");
                    newTable.SetCellValue(2, 1, "<span class='idf-labelheader'>Site Permissions</span>");
                    newTable.SetCellValue(2, 2, "<span class='idf-labelheader'>Personal Permissions</span>");
                    newTable.AddRow(3);
                    // List, site and personal permissions fill columns 0, 1 and 2, matching the
                    // title order in the row above.
                    newTable.SetCellValue(3, 0, GetUserRoleHtmlString(userRole.ListPermissions));
                    newTable.SetCellValue(3, 1, GetUserRoleHtmlString(userRole.SitePermissions));
                    newTable.SetCellValue(3, 2, GetUserRoleHtmlString(userRole.PersonalPermissions));
                    newTable.AddRow(1);
                    newTable.SetCellValue(4, 0, "");
                    newTable.SetCellColumnSpan(4, 0, 3);
                    // Widths are set after all rows exist: rows spanning three columns get 100%,
                    // and each of the three columns gets 33%.
                    newTable.SetCellWidth(0, 0, Unit.Percentage(100));
                    newTable.SetCellWidth(1, 0, Unit.Percentage(100));
                    newTable.SetCellWidth(2, 0, Unit.Percentage(33));
                    newTable.SetCellWidth(2, 1, Unit.Percentage(33));
                    newTable.SetCellWidth(2, 2, Unit.Percentage(33));
                    newTable.SetCellWidth(3, 0, Unit.Percentage(33));
                    newTable.SetCellWidth(3, 1, Unit.Percentage(33));
                    newTable.SetCellWidth(3, 2, Unit.Percentage(33));
                    newTable.SetCellWidth(4, 0, Unit.Percentage(100));
                }
                else
                {
                    // The same title, list and closing rows as the header layout, shifted up to
                    // start at row 0.
                    newTable.AddRow(3);
                    newTable.SetCellValue(0, 0, "<span class='idf-labelheader'>List Permissions</span>");
                    newTable.SetCellValue(0, 1, "<span class='idf-labelheader'>Site Permissions</span>");
                    newTable.SetCellValue(0, 2, "<span class='idf-labelheader'>Personal Permissions</span>");
                    newTable.AddRow(3);
                    newTable.SetCellValue(1, 0, GetUserRoleHtmlString(userRole.ListPermissions));
                    newTable.SetCellValue(1, 1, GetUserRoleHtmlString(userRole.SitePermissions));
                    newTable.SetCellValue(1, 2, GetUserRoleHtmlString(userRole.PersonalPermissions));
                    newTable.AddRow(1);
                    newTable.SetCellValue(2, 0, "");
                    newTable.SetCellColumnSpan(2, 0, 3);
                    newTable.SetCellWidth(0, 0, Unit.Percentage(33));
                    newTable.SetCellWidth(0, 1, Unit.Percentage(33));
                    newTable.SetCellWidth(0, 2, Unit.Percentage(33));
                    newTable.SetCellWidth(1, 0, Unit.Percentage(33));
                    newTable.SetCellWidth(1, 1, Unit.Percentage(33));
                    newTable.SetCellWidth(1, 2, Unit.Percentage(33));
                    newTable.SetCellWidth(2, 0, Unit.Percentage(100));
                }
                return newTable;
            }
        }

        /// <summary>
        /// Wraps each value in li tags and concatenates them without an enclosing list element.
        /// E.g. ["Open","View Pages"] becomes "&lt;li&gt;Open&lt;/li&gt;&lt;li&gt;View
        /// Pages&lt;/li&gt;", and an empty list gives an empty string.
        /// </summary>
        private String GetUserRoleHtmlString(List<String> listValues)
        {
            String htmlString = "";
            foreach (String s in listValues)
            {
                htmlString = string.Format("{0}<li>{1}</li>", htmlString, s);
            }
            return htmlString;
        }
        /// <summary>
        /// Single-value form of the same li wrapping.
        /// </summary>
        private String GetSingleHtmlString(String value)
        {
            String htmlString = "";
            htmlString = string.Format("{0}<li>{1}</li>", htmlString, value);
            return htmlString;
        }
    }
}
