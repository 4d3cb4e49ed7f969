/*
 * Captures a snapshot of SharePoint permission data for one web, list or list item and moves it to
 * and from XML. A caller sets SiteGuid and WebGuid, plus ListGuid and ItemID as the target needs,
 * along with ObjectType and the Include flags, then calls Process. Process opens the site and web,
 * copies the descriptive fields and fills only the collections whose flags are set. Export writes
 * those fields as attributes of a PermissionSet root with one child element per included
 * collection, and Import reads the same layout back, so the flags decide which sections are
 * written and read. The Get methods then search the filled lists by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Xml;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
namespace FENSAREX.SharePoint.Core.SPEM.Data
{
  /// <summary>
  /// Holds copies rather than live SharePoint objects: each Load helper wraps every SP object in a
  /// new data item before the site and web are disposed. The seven lists and the scalar properties
  /// below are the whole state that Export and Import carry.
  /// </summary>
  [Serializable]
  public class PermissionSet
  {
    /// <summary>
    /// Each collection starts as an empty list with capacity zero, so the Load and Import helpers
    /// can call Add without a null check; the public setters can replace the list, including with
    /// null.
    /// </summary>
    private List<GroupData> propGroups = new List<GroupData>(0);
    private List<PolicyData> propPolicies = new List<PolicyData>(0);
    private List<PolicyRoleData> propPolicyRoles = new List<PolicyRoleData>(0);
    private List<RoleAssignmentData> propRoleAssignments = new List<RoleAssignmentData>(0);
    private List<RoleDefinitionData> propRoleDefinitions = new List<RoleDefinitionData>(0);
    /// <summary>
    /// Site administrators and users share the UserData type but are kept apart;
    /// GetSiteAdministrator and GetUser each search only their own list.
    /// </summary>
    private List<UserData> propSiteAdministrators = new List<UserData>(0);
    private List<UserData> propUsers = new List<UserData>(0);

    /// <summary>
    /// Starts as Unknown, so Process does nothing until a caller or Import sets Web, List or Item.
    /// </summary>
    public PermissionSet()
    {
      this.ObjectType = ObjectType.Unknown;
    }

    /// <summary>
    /// Builds one GroupData per Group element under PermissionSet/Groups and appends it. The path
    /// is relative to the document, so it only matches when the root element is named
    /// PermissionSet. No matching element adds nothing, and existing entries are kept, so importing
    /// twice duplicates them.
    /// </summary>
    private void ImportGroups(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/Groups/Group");
      GroupData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new GroupData(xmlNode);
        this.Groups.Add(dataItem);
      }
    }
    /// <summary>
    /// Same pattern as ImportGroups for PolicyRole elements; parsing each element is left to the
    /// PolicyRoleData constructor.
    /// </summary>
    private void ImportPolicyRoles(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/PolicyRoles/PolicyRole");
      PolicyRoleData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new PolicyRoleData(xmlNode);
        this.PolicyRoles.Add(dataItem);
      }
    }
    /// <summary>
    /// Appends one PolicyData per Policy element; an absent Policies element simply yields no
    /// entries.
    /// </summary>
    private void ImportPolicies(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/Policies/Policy");
      PolicyData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new PolicyData(xmlNode);
        this.Policies.Add(dataItem);
      }
    }
    /// <summary>
    /// Appends one RoleAssignmentData per RoleAssignment element, keeping the document order.
    /// </summary>
    private void ImportRoleAssignments(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/RoleAssignments/RoleAssignment");
      RoleAssignmentData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new RoleAssignmentData(xmlNode);
        this.RoleAssignments.Add(dataItem);
      }
    }
    /// <summary>
    /// Appends one RoleDefinitionData per RoleDefinition element, keeping the document order.
    /// </summary>
    private void ImportRoleDefinitions(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/RoleDefinitions/RoleDefinition");
      RoleDefinitionData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new RoleDefinitionData(xmlNode);
        this.RoleDefinitions.Add(dataItem);
      }
    }
    /// <summary>
    /// Reads only the User elements whose parent is SiteAdministrators; ImportUsers reads those
    /// under Users, so the same element name lands in a different list depending on its parent.
    /// </summary>
    private void ImportSiteAdmins(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/SiteAdministrators/User");
      UserData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new UserData(xmlNode);
        this.SiteAdministrators.Add(dataItem);
      }
    }
    /// <summary>
    /// Counterpart of ImportSiteAdmins for the User elements under Users.
    /// </summary>
    private void ImportUsers(XmlDocument xmlDoc)
    {
      XmlNodeList xmlNodes = xmlDoc.SelectNodes("PermissionSet/Users/User");
      UserData dataItem;
      foreach (XmlElement xmlNode in xmlNodes)
      {
        dataItem = new UserData(xmlNode);
        this.Users.Add(dataItem);
      }
    }
    /// <summary>
    /// Wraps every SPGroup of the given collection in a GroupData and appends it. Enumeration
    /// happens while the caller's using blocks still hold the SPWeb open.
    /// </summary>
    private void LoadGroups(SPGroupCollection listGroups)
    {
      GroupData dataItem;
      foreach (SPGroup listGroup in listGroups)
      {
        dataItem = new GroupData(listGroup);
        this.Groups.Add(dataItem);
      }
    }
    /// <summary>
    /// Copies each policy role of the web application into a PolicyRoleData.
    /// </summary>
    private void LoadPolicyRoles(SPPolicyRoleCollection listPolicyRoles)
    {
      PolicyRoleData dataItem;
      foreach (SPPolicyRole listPolicyRole in listPolicyRoles)
      {
        dataItem = new PolicyRoleData(listPolicyRole);
        this.PolicyRoles.Add(dataItem);
      }
    }
    /// <summary>
    /// Copies each web application policy into a PolicyData.
    /// </summary>
    private void LoadPolicies(SPPolicyCollection listPolicies)
    {
      PolicyData dataItem;
      foreach (SPPolicy listPolicy in listPolicies)
      {
        dataItem = new PolicyData(listPolicy);
        this.Policies.Add(dataItem);
      }
    }
    /// <summary>
    /// Copies each role assignment into a RoleAssignmentData; the caller decides whether these
    /// belong to the web, the list or the item.
    /// </summary>
    private void LoadRoleAssignments(SPRoleAssignmentCollection listRoleAssignments)
    {
      RoleAssignmentData dataItem;
      foreach (SPRoleAssignment listRoleAssignment in listRoleAssignments)
      {
        dataItem = new RoleAssignmentData(listRoleAssignment);
        this.RoleAssignments.Add(dataItem);
      }
    }
    /// <summary>
    /// Copies each role definition of the web into a RoleDefinitionData.
    /// </summary>
    private void LoadRoleDefinitions(SPRoleDefinitionCollection listRoleDefs)
    {
      RoleDefinitionData dataItem;
      foreach (SPRoleDefinition listRoleDef in listRoleDefs)
      {
        dataItem = new RoleDefinitionData(listRoleDef);
        this.RoleDefinitions.Add(dataItem);
      }
    }
    /// <summary>
    /// Fills SiteAdministrators; LoadUsers does the same for Users, so the two share UserData but
    /// never a list.
    /// </summary>
    private void LoadSiteAdmins(SPUserCollection listUsers)
    {
      UserData dataItem;
      foreach (SPUser listUser in listUsers)
      {
        dataItem = new UserData(listUser);
        this.SiteAdministrators.Add(dataItem);
      }
    }
    /// <summary>
    /// Fills Users from the given user collection.
    /// </summary>
    private void LoadUsers(SPUserCollection listUsers)
    {
      UserData dataItem;
      foreach (SPUser listUser in listUsers)
      {
        dataItem = new UserData(listUser);
        this.Users.Add(dataItem);
      }
    }
    /// <summary>
    /// Opens the site by SiteGuid and the web by WebGuid; both are disposed on leaving the using
    /// blocks, so every collection must be copied into data items inside them. Name and WebTitle
    /// both receive the web title. Role assignments here are the web's own, policy roles and
    /// policies come from the web application, and the rest come from the web.
    /// </summary>
    private void ProcessWeb()
    {
      using (SPSite objSite = new SPSite(this.SiteGuid))
      {
        using (SPWeb objWeb = objSite.OpenWeb(this.WebGuid))
        {
          this.Name = objWeb.Title;
          this.WebAppGuid = objSite.WebApplication.Id;
          this.WebTitle = objWeb.Title;
          this.WebUrl = objWeb.Url;
          this.WebHasUniqueRoleDefinitions = objWeb.HasUniqueRoleDefinitions;
          this.WebHasUniqueRoleAssignments = objWeb.HasUniqueRoleAssignments;

          SPPolicyRoleCollection listPolicyRoles = objSite.WebApplication.PolicyRoles;
          SPPolicyCollection listPolicies = objWeb.Site.WebApplication.Policies;
          SPUserCollection listSiteAdministrators = objWeb.SiteAdministrators;
          SPRoleAssignmentCollection listRoleAssignments = objWeb.RoleAssignments;
          SPUserCollection listUsers = objWeb.AllUsers;
          SPGroupCollection listGroups = objWeb.Groups;
          SPRoleDefinitionCollection listRoleDefs = objWeb.RoleDefinitions;

          // Each section is loaded only when its flag is set; Export and Import test the same
          // flags, so a section skipped here is also absent from the XML.
          if (this.IncludeWebAppPolicyRoles)
          {
            LoadPolicyRoles(listPolicyRoles);
          }
          if(this.IncludeWebAppPolicies)
          {
            LoadPolicies(listPolicies);
          }
          if(this.IncludeSiteAdministrators)
          {
            LoadSiteAdmins(listSiteAdministrators);
          }
          if(this.IncludeRoleDefinitions)
          {
            LoadRoleDefinitions(listRoleDefs);
          }
          if(this.IncludeUsers)
          {
            LoadUsers(listUsers);
          }
          if(this.IncludeGroups)
          {
            LoadGroups(listGroups);
          }
          if(this.IncludeRoleAssignments)
          {
            LoadRoleAssignments(listRoleAssignments);
          }
        }
      }
    }
    /// <summary>
    /// Works like ProcessWeb, except that the list is found by ListGuid and the role assignments
    /// read are the list's own; Name becomes the list title. Users, groups, role definitions and
    /// site administrators still come from the web.
    /// </summary>
    private void ProcessList()
    {
      using (SPSite objSite = new SPSite(this.SiteGuid))
      {
        using (SPWeb objWeb = objSite.OpenWeb(this.WebGuid))
        {
          // Looks the list up by its id through the Lists indexer.
          SPList objList = objWeb.Lists[this.ListGuid];

          this.Name = objList.Title;
          this.WebAppGuid = objSite.WebApplication.Id;
          this.WebTitle = objWeb.Title;
          this.WebUrl = objWeb.Url;
          this.WebHasUniqueRoleDefinitions = objWeb.HasUniqueRoleDefinitions;
          this.WebHasUniqueRoleAssignments = objWeb.HasUniqueRoleAssignments;
          this.ListTitle = objList.Title;
          // ListUrl joins the web URL and the default view URL through the CleanUrl extension.
          // ListRelativeUrl, ListDisplayFormUrl, ListImageUrl, ListTitleColumnName and
          // ListIsLibrary are not set here and keep whatever value they had.
          this.ListUrl = objWeb.Url.CleanUrl(objList.DefaultViewUrl);
          this.ListHasUniqueRoleAssignments = objList.HasUniqueRoleAssignments;

          SPPolicyRoleCollection listPolicyRoles = objSite.WebApplication.PolicyRoles;
          SPPolicyCollection listPolicies = objWeb.Site.WebApplication.Policies;
          SPUserCollection listSiteAdministrators = objWeb.SiteAdministrators;
          SPRoleAssignmentCollection listRoleAssignments = objList.RoleAssignments;
          SPUserCollection listUsers = objWeb.AllUsers;
          SPGroupCollection listGroups = objWeb.Groups;
          SPRoleDefinitionCollection listRoleDefs = objWeb.RoleDefinitions;

          if (this.IncludeWebAppPolicyRoles)
          {
            LoadPolicyRoles(listPolicyRoles);
          }
          if (this.IncludeWebAppPolicies)
          {
            LoadPolicies(listPolicies);
          }
          if (this.IncludeSiteAdministrators)
          {
            LoadSiteAdmins(listSiteAdministrators);
          }
          if (this.IncludeRoleDefinitions)
          {
            LoadRoleDefinitions(listRoleDefs);
          }
          if (this.IncludeUsers)
          {
            LoadUsers(listUsers);
          }
          if (this.IncludeGroups)
          {
            LoadGroups(listGroups);
          }
          if (this.IncludeRoleAssignments)
          {
            LoadRoleAssignments(listRoleAssignments);
          }
        }
      }
    }
    /// <summary>
    /// Narrows once more: the item is fetched by ItemID from the list found by ListGuid, and the
    /// role assignments read are the item's. Name becomes the item title.
    /// </summary>
    private void ProcessItem()
    {
      using (SPSite objSite = new SPSite(this.SiteGuid))
      {
        using (SPWeb objWeb = objSite.OpenWeb(this.WebGuid))
        {
          SPList objList = objWeb.Lists[this.ListGuid];
          // GetItemById takes the integer item id, not ItemGuid; ItemGuid is filled from the
          // item's UniqueId a few lines below.
          SPListItem objListItem = objList.GetItemById(this.ItemID);

          this.Name = objListItem.Title;
          this.WebAppGuid = objSite.WebApplication.Id;
          this.WebTitle = objWeb.Title;
          this.WebUrl = objWeb.Url;
          this.WebHasUniqueRoleDefinitions = objWeb.HasUniqueRoleDefinitions;
          this.WebHasUniqueRoleAssignments = objWeb.HasUniqueRoleAssignments;
          this.ListTitle = objList.Title;
          this.ListUrl = objWeb.Url.CleanUrl(objList.DefaultViewUrl);
          this.ListHasUniqueRoleAssignments = objList.HasUniqueRoleAssignments;
          this.ItemGuid = objListItem.UniqueId;
          this.ItemTitle = objListItem.Title;
          this.ItemHasUniqueRoleAssignments = objListItem.HasUniqueRoleAssignments;
          // Only items backed by a file, such as documents in a library, have a File; for other
          // items ItemRelativeUrl is left unchanged.
          if (objListItem.File != null)
          {
            this.ItemRelativeUrl = objListItem.File.ServerRelativeUrl;
          }

          SPPolicyRoleCollection listPolicyRoles = objSite.WebApplication.PolicyRoles;
          SPPolicyCollection listPolicies = objWeb.Site.WebApplication.Policies;
          SPUserCollection listSiteAdministrators = objWeb.SiteAdministrators;
          SPRoleAssignmentCollection listRoleAssignments = objListItem.RoleAssignments;
          SPUserCollection listUsers = objWeb.AllUsers;
          SPGroupCollection listGroups = objWeb.Groups;
          SPRoleDefinitionCollection listRoleDefs = objWeb.RoleDefinitions;

          if (this.IncludeWebAppPolicyRoles)
          {
            LoadPolicyRoles(listPolicyRoles);
          }
          if (this.IncludeWebAppPolicies)
          {
            LoadPolicies(listPolicies);
          }
          if (this.IncludeSiteAdministrators)
          {
            LoadSiteAdmins(listSiteAdministrators);
          }
          if (this.IncludeRoleDefinitions)
          {
            LoadRoleDefinitions(listRoleDefs);
          }
          if (this.IncludeUsers)
          {
            LoadUsers(listUsers);
          }
          if (this.IncludeGroups)
          {
            LoadGroups(listGroups);
          }
          if (this.IncludeRoleAssignments)
          {
            LoadRoleAssignments(listRoleAssignments);
          }
        }
      }
    }

    /// <summary>
    /// Linear search of PolicyRoles as filled by Process or Import. It returns the first entry with
    /// a matching guid, or the default when none matches, for example when IncludeWebAppPolicyRoles
    /// was false and the list stayed empty.
    /// </summary>
    public PolicyRoleData GetPolicyRole(Guid policyRoleGuid)
    {
      return
        (
          from o in this.PolicyRoles
          where o.PolicyRoleGuid == policyRoleGuid
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Same lookup over Policies, keyed by PolicyGuid.
    /// </summary>
    public PolicyData GetPolicy(Guid policyGuid)
    {
      return
        (
          from o in this.Policies
          where o.PolicyGuid == policyGuid
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Searches SiteAdministrators only; a user found by GetUser is not found here unless it was
    /// also loaded as an administrator.
    /// </summary>
    public UserData GetSiteAdministrator(int userID)
    {
      return
        (
          from o in this.SiteAdministrators
          where o.UserID == userID
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Finds a role definition by its integer id; the first match wins.
    /// </summary>
    public RoleDefinitionData GetRoleDefinition(int roleDefID)
    {
      return
        (
          from o in this.RoleDefinitions
          where o.RoleDefinitionID == roleDefID
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Searches Users only, keyed by UserID.
    /// </summary>
    public UserData GetUser(int userID)
    {
      return
        (
          from o in this.Users
          where o.UserID == userID
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Finds a group by GroupID; with no groups loaded, the result is always the default.
    /// </summary>
    public GroupData GetGroup(int groupID)
    {
      return
        (
          from o in this.Groups
          where o.GroupID == groupID
          select o
        ).FirstOrDefault();
    }
    /// <summary>
    /// Keys on MemberID rather than an assignment id; if several assignments share a member id,
    /// only the first is returned.
    /// </summary>
    public RoleAssignmentData GetRoleAssignment(int memberID)
    {
      return
        (
          from o in this.RoleAssignments
          where o.MemberID == memberID
          select o
        ).FirstOrDefault();
    }

    /// <summary>
    /// Builds a new document with a PermissionSet root. Every scalar property is written as an
    /// attribute through the AppendAttribute extension regardless of ObjectType, so a web export
    /// also carries the unset list and item values.
    /// </summary>
    public XmlDocument Export()
    {
      XmlDocument xmlDoc = new XmlDocument();
      XmlElement xmlElement = xmlDoc.CreateElement("PermissionSet");

      xmlDoc.AppendChild(xmlElement);

      xmlElement.AppendAttribute("Name", this.Name);
      xmlElement.AppendAttribute("ObjectType", this.ObjectType);
      xmlElement.AppendAttribute("WebAppGuid", this.WebAppGuid);
      xmlElement.AppendAttribute("SiteGuid", this.SiteGuid);
      xmlElement.AppendAttribute("IncludeWebAppPolicyRoles", this.IncludeWebAppPolicyRoles);
      xmlElement.AppendAttribute("IncludeWebAppPolicies", this.IncludeWebAppPolicies);
      xmlElement.AppendAttribute("IncludeSiteAdministrators", this.IncludeSiteAdministrators);
      xmlElement.AppendAttribute("IncludeRoleDefinitions", this.IncludeRoleDefinitions);
      xmlElement.AppendAttribute("IncludeUsers", this.IncludeUsers);
      xmlElement.AppendAttribute("IncludeGroups", this.IncludeGroups);
      xmlElement.AppendAttribute("IncludeRoleAssignments", this.IncludeRoleAssignments);
      xmlElement.AppendAttribute("WebGuid", this.WebGuid);
      xmlElement.AppendAttribute("WebImageUrl", this.WebImageUrl);
      xmlElement.AppendAttribute("WebTitle", this.WebTitle);
      xmlElement.AppendAttribute("WebRelativeUrl", this.WebRelativeUrl);
      xmlElement.AppendAttribute("WebUrl", this.WebUrl);
      xmlElement.AppendAttribute("WebHasUniqueRoleDefinitions", this.WebHasUniqueRoleDefinitions);
      xmlElement.AppendAttribute("WebHasUniqueRoleAssignments", this.WebHasUniqueRoleAssignments);
      xmlElement.AppendAttribute("ListGuid", this.ListGuid);
      xmlElement.AppendAttribute("ListImageUrl", this.ListImageUrl);
      xmlElement.AppendAttribute("ListTitle", this.ListTitle);
      xmlElement.AppendAttribute("ListRelativeUrl", this.ListRelativeUrl);
      xmlElement.AppendAttribute("ListUrl", this.ListUrl);
      xmlElement.AppendAttribute("ListDisplayFormUrl", this.ListDisplayFormUrl);
      xmlElement.AppendAttribute("ListTitleColumnName", this.ListTitleColumnName);
      xmlElement.AppendAttribute("ListIsLibrary", this.ListIsLibrary);
      xmlElement.AppendAttribute("ListHasUniqueRoleAssignments", this.ListHasUniqueRoleAssignments);
      xmlElement.AppendAttribute("ItemGuid", this.ItemGuid);
      xmlElement.AppendAttribute("ItemID", this.ItemID);
      xmlElement.AppendAttribute("ItemImageUrl", this.ItemImageUrl);
      xmlElement.AppendAttribute("ItemDisplayText", this.ItemDisplayText);
      xmlElement.AppendAttribute("ItemTitle", this.ItemTitle);
      xmlElement.AppendAttribute("ItemRelativeUrl", this.ItemRelativeUrl);
      xmlElement.AppendAttribute("ItemUrl", this.ItemUrl);
      xmlElement.AppendAttribute("ItemHasUniqueRoleAssignments", this.ItemHasUniqueRoleAssignments);

      // A section element is added whenever its flag is true, even if its list is empty, and left
      // out when the flag is false. Import tests the flag attribute, not the element, to decide
      // whether to read a section.
      if (this.IncludeWebAppPolicyRoles)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("PolicyRoles");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (PolicyRoleData dataItem in this.PolicyRoles)
        {
          // Each data item builds its node from xmlDoc, which lets the node be appended to this
          // document's tree.
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeWebAppPolicies)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("Policies");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (PolicyData dataItem in this.Policies)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeSiteAdministrators)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("SiteAdministrators");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (UserData dataItem in this.SiteAdministrators)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeRoleDefinitions)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("RoleDefinitions");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (RoleDefinitionData dataItem in this.RoleDefinitions)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeUsers)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("Users");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (UserData dataItem in this.Users)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeGroups)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("Groups");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (GroupData dataItem in this.Groups)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      if (this.IncludeRoleAssignments)
      {
        XmlElement xmlRoot = xmlDoc.CreateElement("RoleAssignments");
        xmlElement.AppendChild(xmlRoot);

        XmlElement xmlNode;
        foreach (RoleAssignmentData dataItem in this.RoleAssignments)
        {
          xmlNode = dataItem.GetXmlNode(xmlDoc);
          xmlRoot.AppendChild(xmlNode);
        }
      }
      return xmlDoc;
    }
    /// <summary>
    /// Precondition: the document's root is a PermissionSet element. Scalars are read first because
    /// the Include flags read here decide which sections are imported next. Collections are
    /// appended to, not replaced, so Import on a populated instance keeps the old entries.
    /// </summary>
    public void Import(XmlDocument xmlDoc)
    {
      XmlElement xmlElement = (XmlElement)xmlDoc.SelectSingleNode("PermissionSet");

      this.Name = xmlElement.GetAttributeStringValue("Name");
      this.ObjectType = xmlElement.GetAttributeObjectTypeValue("ObjectType");
      this.SiteGuid = xmlElement.GetAttributeGuidValue("SiteGuid");
      this.WebAppGuid = xmlElement.GetAttributeGuidValue("WebAppGuid");
      this.IncludeWebAppPolicyRoles = xmlElement.GetAttributeBoolValue("IncludeWebAppPolicyRoles");
      this.IncludeWebAppPolicies = xmlElement.GetAttributeBoolValue("IncludeWebAppPolicies");
      this.IncludeSiteAdministrators = xmlElement.GetAttributeBoolValue("IncludeSiteAdministrators");
      this.IncludeRoleDefinitions = xmlElement.GetAttributeBoolValue("IncludeRoleDefinitions");
      this.IncludeUsers = xmlElement.GetAttributeBoolValue("IncludeUsers");
      this.IncludeGroups = xmlElement.GetAttributeBoolValue("IncludeGroups");
      this.IncludeRoleAssignments = xmlElement.GetAttributeBoolValue("IncludeRoleAssignments");
      this.WebGuid = xmlElement.GetAttributeGuidValue("WebGuid");
      this.WebImageUrl = xmlElement.GetAttributeStringValue("WebImageUrl");
      this.WebTitle = xmlElement.GetAttributeStringValue("WebTitle");
      this.WebRelativeUrl = xmlElement.GetAttributeStringValue("WebRelativeUrl");
      this.WebUrl = xmlElement.GetAttributeStringValue("WebUrl");
      this.WebHasUniqueRoleDefinitions = xmlElement.GetAttributeBoolValue("WebHasUniqueRoleDefinitions");
      this.WebHasUniqueRoleAssignments = xmlElement.GetAttributeBoolValue("WebHasUniqueRoleAssignments");
      this.ListGuid = xmlElement.GetAttributeGuidValue("ListGuid");
      this.ListImageUrl = xmlElement.GetAttributeStringValue("ListImageUrl");
      this.ListTitle = xmlElement.GetAttributeStringValue("ListTitle");
      this.ListRelativeUrl = xmlElement.GetAttributeStringValue("ListRelativeUrl");
      this.ListUrl = xmlElement.GetAttributeStringValue("ListUrl");
      this.ListDisplayFormUrl = xmlElement.GetAttributeStringValue("ListDisplayFormUrl");
      this.ListTitleColumnName = xmlElement.GetAttributeStringValue("ListTitleColumnName");
      this.ListIsLibrary = xmlElement.GetAttributeBoolValue("ListIsLibrary");
      this.ListHasUniqueRoleAssignments = xmlElement.GetAttributeBoolValue("ListHasUniqueRoleAssignments");
      this.ItemGuid = xmlElement.GetAttributeGuidValue("ItemGuid");
      this.ItemID = xmlElement.GetAttributeIntValue("ItemID");
      this.ItemImageUrl = xmlElement.GetAttributeStringValue("ItemImageUrl");
      this.ItemDisplayText = xmlElement.GetAttributeStringValue("ItemDisplayText");
      this.ItemTitle = xmlElement.GetAttributeStringValue("ItemTitle");
      this.ItemRelativeUrl = xmlElement.GetAttributeStringValue("ItemRelativeUrl");
      this.ItemUrl = xmlElement.GetAttributeStringValue("ItemUrl");
      this.ItemHasUniqueRoleAssignments = xmlElement.GetAttributeBoolValue("ItemHasUniqueRoleAssignments");

      // Sections are imported in the same order Export writes them, each gated by its own flag.
      if (this.IncludeWebAppPolicyRoles)
      {
        ImportPolicyRoles(xmlDoc);
      }
      if (this.IncludeWebAppPolicies)
      {
        ImportPolicies(xmlDoc);
      }
      if (this.IncludeSiteAdministrators)
      {
        ImportSiteAdmins(xmlDoc);
      }
      if (this.IncludeRoleDefinitions)
      {
        ImportRoleDefinitions(xmlDoc);
      }
      if (this.IncludeUsers)
      {
        ImportUsers(xmlDoc);
      }
      if (this.IncludeGroups)
      {
        ImportGroups(xmlDoc);
      }
      if (this.IncludeRoleAssignments)
      {
        ImportRoleAssignments(xmlDoc);
      }
    }
    /// <summary>
    /// Dispatches on ObjectType; Unknown or any other value does nothing and leaves the lists
    /// untouched. Each branch appends to the current lists, so calling Process twice, or after
    /// Import, duplicates entries.
    /// </summary>
    public void Process()
    {
      if (this.ObjectType == ObjectType.Web)
      {
        this.ProcessWeb();
      }
      else if (this.ObjectType == ObjectType.List)
      {
        this.ProcessList();
      }
      else if (this.ObjectType == ObjectType.Item)
      {
        this.ProcessItem();
      }
    }

    /// <summary>
    /// Returns Name, which Process sets to the web, list or item title; it is null until set.
    /// </summary>
    public override string ToString()
    {
      return this.Name;
    }
    public string Name { get; set; }
    /// <summary>
    /// Selects which Process branch runs and therefore whose role assignments are captured.
    /// </summary>
    public ObjectType ObjectType { get; set; }
    public Guid WebAppGuid { get; set; }
    public Guid SiteGuid { get; set; }

    /// <summary>
    /// Each flag gates the same section in Process, Export and Import; with all of them false, only
    /// the descriptive attributes are captured.
    /// </summary>
    public bool IncludeWebAppPolicyRoles { get; set; }
    public bool IncludeWebAppPolicies { get; set; }
    public bool IncludeSiteAdministrators { get; set; }
    public bool IncludeRoleDefinitions { get; set; }
    public bool IncludeUsers { get; set; }
    public bool IncludeGroups { get; set; }
    public bool IncludeRoleAssignments { get; set; }

    /// <summary>
    /// WebGuid and SiteGuid together identify the web opened by every Process branch. WebImageUrl
    /// and WebRelativeUrl are never set by Process and are only carried through Export and Import.
    /// </summary>
    public Guid WebGuid { get; set; }
    public string WebImageUrl { get; set; }
    public string WebTitle { get; set; }
    public string WebRelativeUrl { get; set; }
    public string WebUrl { get; set; }
    public bool WebHasUniqueRoleDefinitions { get; set; }
    public bool WebHasUniqueRoleAssignments { get; set; }

    /// <summary>
    /// ListGuid is required when ObjectType is List or Item. Process sets ListTitle, ListUrl and
    /// ListHasUniqueRoleAssignments; the other list fields are only carried through the XML.
    /// </summary>
    public Guid ListGuid { get; set; }
    public string ListImageUrl { get; set; }
    public string ListTitle { get; set; }
    public string ListRelativeUrl { get; set; }
    public string ListUrl { get; set; }
    public string ListDisplayFormUrl { get; set; }
    public string ListTitleColumnName { get; set; }
    public bool ListIsLibrary { get; set; }
    public bool ListHasUniqueRoleAssignments { get; set; }

    /// <summary>
    /// ItemID is the input for Item. ItemGuid, ItemTitle, ItemRelativeUrl and
    /// ItemHasUniqueRoleAssignments are outputs of ProcessItem, while ItemDisplayText, ItemImageUrl
    /// and ItemUrl are only carried through the XML.
    /// </summary>
    public string ItemDisplayText { get; set; }
    public Guid ItemGuid { get; set; }
    public int ItemID { get; set; }
    public string ItemImageUrl { get; set; }
    public string ItemTitle { get; set; }
    public string ItemRelativeUrl { get; set; }
    public string ItemUrl { get; set; }
    public bool ItemHasUniqueRoleAssignments { get; set; }
    /// <summary>
    /// The list properties return the backing lists themselves, so entries a caller adds or removes
    /// directly are what the Get methods search and what Export writes.
    /// </summary>
    public List<GroupData> Groups
    {
      get
      {
        return this.propGroups;
      }
      set
      {
        this.propGroups = value;
      }
    }
    public List<PolicyData> Policies
    {
      get
      {
        return this.propPolicies;
      }
      set
      {
        this.propPolicies = value;
      }
    }
    public List<PolicyRoleData> PolicyRoles
    {
      get
      {
        return this.propPolicyRoles;
      }
      set
      {
        this.propPolicyRoles = value;
      }
    }
    public List<RoleAssignmentData> RoleAssignments
    {
      get
      {
        return this.propRoleAssignments;
      }
      set
      {
        this.propRoleAssignments = value;
      }
    }
    public List<RoleDefinitionData> RoleDefinitions
    {
      get
      {
        return this.propRoleDefinitions;
      }
      set
      {
        this.propRoleDefinitions = value;
      }
    }
    public List<UserData> SiteAdministrators
    {
      get
      {
        return this.propSiteAdministrators;
      }
      set
      {
        this.propSiteAdministrators = value;
      }
    }
    public List<UserData> Users
    {
      get
      {
        return this.propUsers;
      }
      set
      {
        this.propUsers = value;
      }
    }
  }
}
