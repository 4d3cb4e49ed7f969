/*
 * Holds one member's role assignment on a securable object: the member's identity, its member
 * type, a joined permissions string and the list of role definitions. It can be built from a
 * SharePoint SPRoleAssignment or from an XML element, and written back to XML. The string
 * properties never return null, because setters store an empty string for null and getters return
 * one if the field is null, which lets comparison code call Equals on them directly. Both building
 * constructors rebuild Permissions by appending each role definition's name, so Permissions itself
 * never passes through XML. GetXmlNode writes the attributes and RoleDefinitions/RoleDefinition
 * children that the XML constructor reads back, plus a derived ImageUrl attribute that the
 * constructor ignores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint;
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    [Serializable]
    public class RoleAssignmentData
    {
        #region Properties

        /// <summary>
        /// Gets the image URL for the RoleAssignmentDataRow
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // MemberType.Unknown, the default, falls through to the generic role-assignment
                // image, as does any other value not named here.
                if (MemberType == Data.MemberType.SharePointGroup)
                {
                    return "/_layouts/spem/assets/images/spgroup.png";
                }
                else if (MemberType == Data.MemberType.SecurityGroup)
                {
                    return "/_layouts/spem/assets/images/adgroup.png";
                }
                else if (MemberType == Data.MemberType.SecurityUser)
                {
                    return "/_layouts/spem/assets/images/aduser.png";
                }
                else
                {
                    return "/_layouts/spem/assets/images/sproleassignment.png";
                }
            }
        }

        /// <summary>
        /// Selection state only; it is not written by GetXmlNode or read by either building
        /// constructor.
        /// </summary>
        private bool propIsSelected = false;

        /// <summary>
        /// Gets or Sets the IsSelected Var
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

        private string propMemberEmail = "";

        /// <summary>
        /// Gets or sets the EMail Address variable.
        /// </summary>
        public string MemberEmail
        {
            get
            {
                if (propMemberEmail != null)
                {
                    return propMemberEmail;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (value != null)
                {
                    propMemberEmail = value;
                }
                else
                {
                    propMemberEmail = "";
                }
            }
        }

        /// <summary>
        /// Starts at -1, the same value the SPRoleAssignment constructor sets when it cannot
        /// resolve the member.
        /// </summary>
        private int propMemberID = -1;

        /// <summary>
        /// Gets or sets the ID variable.
        /// </summary>
        public int MemberID
        {
            get
            {
                return propMemberID;
            }
            set
            {
                propMemberID = value;
            }
        }

        private string propMemberLoginName = "";

        /// <summary>
        /// Gets or sets the Login Name variable.
        /// </summary>
        public string MemberLoginName
        {
            get
            {
                if (propMemberLoginName != null)
                {
                    return propMemberLoginName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (value != null)
                {
                    propMemberLoginName = value;
                }
                else
                {
                    propMemberLoginName = "";
                }
            }
        }

        private string propMemberName = "";

        /// <summary>
        /// Gets or sets the assignee name variable.
        /// </summary>
        public string MemberName
        {
            get
            {
                if (propMemberName != null)
                {
                    return propMemberName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (value != null)
                {
                    propMemberName = value;
                }
                else
                {
                    propMemberName = "";
                }
            }
        }

        /// <summary>
        /// Defaults to Unknown. The error branches of the SPRoleAssignment constructor leave it at
        /// that value, which gives those entries the generic image.
        /// </summary>
        private Data.MemberType propMemberType = Data.MemberType.Unknown;

        /// <summary>
        /// Gets or sets the Member Type variable.
        /// </summary>
        public Data.MemberType MemberType
        {
            get
            {
                return propMemberType;
            }
            set
            {
                propMemberType = value;
            }
        }

        private string propPermissions = "";

        /// <summary>
        /// Gets or sets the role definition list variable.
        /// </summary>
        public string Permissions
        {
            get
            {
                if (propPermissions != null)
                {
                    return propPermissions;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (value != null)
                {
                    propPermissions = value;
                }
                else
                {
                    propPermissions = "";
                }
            }
        }

        /// <summary>
        /// Starts empty so both building constructors can add to it straight away. The public
        /// setter can replace it, including with null.
        /// </summary>
        private List<RoleDefinitionData> propRoleDefinitions = new List<RoleDefinitionData>(0);

        /// <summary>
        /// Gets or sets the role definitions list.
        /// </summary>
        public List<RoleDefinitionData> RoleDefinitions
        {
            get
            {
                return propRoleDefinitions;
            }
            set
            {
                propRoleDefinitions = value;
            }
        }

        #endregion

        #region Constructors/Deconstructors

        /// <summary>
        /// Creates a new instance of a RoleAssignmentData object
        /// </summary>
        public RoleAssignmentData()
        {
        }

        /// <summary>
        /// Creates a new instance of a RoleAssignmentData object
        /// </summary>
        /// <param name="roleAssignment">SPRoleAssignment object that will serve as the base
        /// for a new object..</param>
        protected internal RoleAssignmentData(SPRoleAssignment roleAssignment)
        {

            // Starting from an empty string means the loop below builds the list only from this
            // assignment's own role definitions.
            Permissions = "";

            if (!(roleAssignment.Member == null))
            {
                // Groups have no email and no separate login, so the group name fills both the
                // login name and the display name.
                if (roleAssignment.Member is SPGroup)
                {
                    SPGroup spGroup = (SPGroup)roleAssignment.Member;

                    MemberID = spGroup.ID;
                    MemberEmail = "";
                    MemberLoginName = spGroup.Name;
                    MemberName = spGroup.Name;
                    MemberType = Data.MemberType.SharePointGroup;
                }
                else if (roleAssignment.Member is SPUser)
                {
                    SPUser spUser = (SPUser)roleAssignment.Member;

                    MemberID = spUser.ID;
                    MemberEmail = spUser.Email;
                    MemberLoginName = spUser.LoginName;
                    MemberName = spUser.Name;

                    // Domain groups arrive as SPUser objects, so IsDomainGroup is what separates
                    // them from individual users.
                    if (spUser.IsDomainGroup)
                    {
                        MemberType = MemberType.SecurityGroup;
                    }
                    else
                    {
                        MemberType = Data.MemberType.SecurityUser;
                    }
                }
                else
                {
                    // Any other kind of member is kept with the error name and ID -1, and its
                    // email and login name stay empty.
                    MemberID = -1;
                    MemberName = "***** Error *****";
                }
            }
            else
            {
                MemberID = -1;
                MemberName = "***** Error *****";
            }

            SPRoleDefinitionBindingCollection spRoleDefinitionBindingCollection = roleAssignment.RoleDefinitionBindings;
            RoleDefinitionData roleDefinition;
            foreach (SPRoleDefinition spRoleDefinition in spRoleDefinitionBindingCollection)
            {
                roleDefinition = new RoleDefinitionData(spRoleDefinition);
                RoleDefinitions.Add(roleDefinition);
                // Each binding adds one RoleDefinitionData to the list and its name to
                // Permissions, in the order the binding collection yields them.
                Permissions = this.Permissions.Append(", ", roleDefinition.Name);
            }
        }

        /// <summary>
        /// Creates a new instance of a RoleAssignmentData object
        /// </summary>
        /// <param name="xmlNode">XmlNode object that will serve as the base for a new object.</param>
        public RoleAssignmentData(XmlElement xmlNode)
        {
            // Reads the attributes written by GetXmlNode. ImageUrl is not read back because it is
            // derived from MemberType.
            MemberEmail = xmlNode.GetAttributeStringValue("MemberEmail");
            MemberID = xmlNode.GetAttributeIntValue("MemberID");
            MemberLoginName = xmlNode.GetAttributeStringValue("MemberLoginName");
            MemberName = xmlNode.GetAttributeStringValue("MemberName");
            MemberType = xmlNode.GetAttributeMemberTypeValue("MemberType");
            Permissions = "";

            // This is a relative XPath, so only RoleDefinition children of this element's own
            // RoleDefinitions child are picked up. An element without them yields an empty list
            // and an empty Permissions string.
            XmlNodeList roleDefNodes = xmlNode.SelectNodes("RoleDefinitions/RoleDefinition");
            RoleDefinitionData roleDefinition;

            foreach (XmlElement roleDefNode in roleDefNodes)
            {
                roleDefinition = new RoleDefinitionData(roleDefNode);
                RoleDefinitions.Add(roleDefinition);
                Permissions = this.Permissions.Append(", ", roleDefinition.Name);
            }

        }

        #endregion
        #region Methods

        /// <summary>
        /// Gets the object data as an Xml Node
        /// </summary>
        /// <param name="xmlDoc">Xml Document the Node is part of</param>
        public XmlElement GetXmlNode(XmlDocument xmlDoc)
        {
            XmlElement roleAssignmentElement = xmlDoc.CreateElement("RoleAssignment");
            // Permissions is not written here; readers rebuild it from the RoleDefinition
            // children.
            roleAssignmentElement.AppendAttribute("ImageUrl", this.ImageUrl);
            roleAssignmentElement.AppendAttribute("MemberEmail", this.MemberEmail);
            roleAssignmentElement.AppendAttribute("MemberID", this.MemberID);
            roleAssignmentElement.AppendAttribute("MemberLoginName", this.MemberLoginName);
            roleAssignmentElement.AppendAttribute("MemberName", this.MemberName);
            roleAssignmentElement.AppendAttribute("MemberType", this.MemberType);

            XmlElement roleDefintionsElement = xmlDoc.CreateElement("RoleDefinitions");
            // The container element is appended even when there are no role definitions, so the
            // output always has a RoleDefinitions child.
            roleAssignmentElement.AppendChild(roleDefintionsElement);

            XmlElement roleDefinitionElement;

            // Each role definition writes its own element, in list order, which is the order the
            // XML constructor reads them back and joins them into Permissions.
            foreach (RoleDefinitionData roleDefinition in this.RoleDefinitions)
            {
                roleDefinitionElement = roleDefinition.GetXmlNode(xmlDoc);
                roleDefintionsElement.AppendChild(roleDefinitionElement);
            }

            return roleAssignmentElement;
        }

        /// <summary>
        /// Returns a string representation of the role assignment object
        /// </summary>
        public override string ToString()
        {
            // Returns the display name only, so an unresolved member shows the error marker name.
            return MemberName;
        }

        #endregion

    }
}
