/*
 * Captures one member's role assignment on a SharePoint securable as a serializable record and
 * round-trips it through XML. The SPRoleAssignment constructor sorts the member into a SharePoint
 * group, a directory group or a directory user. It then keeps every bound role definition except
 * one exact permission combination, wrapping each kept role in a PermRole and joining the role
 * names. AppendXmlNode writes the record and its roles, and the XmlElement constructor reads that
 * layout back, rebuilding the type label and icon from the member type rather than from stored
 * values.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    [Serializable]
    public class PermAssignment
    {
        /// <summary>
        /// Assignments built from SharePoint start active; the XmlElement constructor sets this
        /// value from the Active attribute instead.
        /// </summary>
        private bool propActive = true;
        private int propMemberID = -1;
        private string propMemberName = "";
        private string propMemberLogin = "";
        private PermMemberTypes propMemberType;
        private string propMemberTypeName = "";
        private string propMemberIcon = "";
        private string propRoleNames = "";
        private List<PermRole> propRoles = new List<PermRole>(0);

        public PermAssignment(SPRoleAssignment assignment)
        {
            this.MemberID = assignment.Member.ID;

            // Any member that is not an SPGroup is cast to SPUser, and IsDomainGroup then
            // separates directory groups from single users. For both of those, the login name is
            // stored, whereas a SharePoint group reuses its display name as the login.
            if (assignment.Member is SPGroup)
            {
                this.MemberName = assignment.Member.Name;
                this.MemberLogin = assignment.Member.Name;

                this.MemberType = PermMemberTypes.SPGroup;
                this.MemberTypeName = "SharePoint Group";
                this.MemberIcon = "/_layouts/spem/assets/images/SPGroup.png";
            }
            else
            {
                SPUser user = (SPUser)assignment.Member;

                if (user.IsDomainGroup)
                {
                    this.MemberName = user.Name;
                    this.MemberLogin = user.LoginName;

                    this.MemberType = PermMemberTypes.AccountGroup;
                    this.MemberTypeName = "Active Directory Group";
                    this.MemberIcon = "/_layouts/spem/assets/images/ADGroup.png";
                }
                else
                {
                    this.MemberName = user.Name;
                    this.MemberLogin = user.LoginName;

                    this.MemberType = PermMemberTypes.AccountUser;
                    this.MemberTypeName = "Active Directory User";
                    this.MemberIcon = "/_layouts/spem/assets/images/ADUser.png";
                }
            }


            foreach (SPRoleDefinition role in assignment.RoleDefinitionBindings)
            {
                SPBasePermissions basePermissions = role.BasePermissions;

                // A role whose base permissions equal exactly these five flags is left out of both
                // Roles and RoleNames. A role holding these flags plus any other flag is kept.
                if (basePermissions != (SPBasePermissions.ViewFormPages | SPBasePermissions.Open | SPBasePermissions.BrowseUserInfo | SPBasePermissions.UseClientIntegration | SPBasePermissions.UseRemoteAPIs))
                {
                    // Each kept name is appended after a comma, so once any role is kept the
                    // string starts with ", ". For the roles Read and Contribute it becomes ",
                    // Read, Contribute".
                    this.RoleNames = String.Format("{0}, {1}", this.RoleNames, role.Name);
                    this.Roles.Add(new PermRole(role));
                }
            }

            // Removes the leading comma and the space after it, so ", Read, Contribute" becomes
            // "Read, Contribute". When no role is kept, RoleNames and Roles both stay empty, and
            // PermSet uses the empty Roles list to drop the assignment.
            if (this.RoleNames.StartsWith(","))
            {
                this.RoleNames = this.RoleNames.Substring(1);
                this.RoleNames = this.RoleNames.Trim();
            }
        }

        public PermAssignment(XmlElement xmlNode)
        {
            this.Active = xmlNode.GetAttributeBoolValue("Active", false);
            this.MemberID = xmlNode.GetAttributeIntValue("MemberID");
            this.MemberName = xmlNode.GetAttributeStringValue("MemberName");
            this.MemberLogin = xmlNode.GetAttributeStringValue("MemberLogin");
            // Enum.Parse throws when the MemberType attribute does not name a PermMemberTypes
            // value.
            this.MemberType = (PermMemberTypes)Enum.Parse(typeof(PermMemberTypes), xmlNode.GetAttributeStringValue("MemberType"));
            this.MemberIcon = xmlNode.GetAttributeStringValue("MemberIcon");
            // Relies on the RoleNames element being the first child element, which AppendXmlNode
            // ensures by writing it before any PermRole element.
            this.RoleNames = xmlNode.ChildNodes[0].GetTextValue();

            // MemberTypeName is not stored in the XML, and the icon read above is replaced here,
            // so both always follow MemberType. Any type other than the two group types is treated
            // as a user.
            if (this.MemberType == PermMemberTypes.SPGroup)
            {
                this.MemberTypeName = "SharePoint Group";
                this.MemberIcon = "/_layouts/spem/assets/images/SPGroup.png";
            }
            else if (this.MemberType == PermMemberTypes.AccountGroup)
            {
                this.MemberTypeName = "Active Directory Group";
                this.MemberIcon = "/_layouts/spem/assets/images/ADGroup.png";
            }
            else
            {
                this.MemberTypeName = "Active Directory User";
                this.MemberIcon = "/_layouts/spem/assets/images/ADUser.png";
            }

            // Only direct PermRole children are read, and each one becomes a PermRole through its
            // XmlElement constructor.
            XmlNodeList roleList = xmlNode.SelectNodes("PermRole");

            foreach (XmlElement roleDef in roleList)
            {
                PermRole role = new PermRole(roleDef);
                this.Roles.Add(role);
            }
        }

        public bool Active
        {
            get
            {
                return propActive;
            }
            set
            {
                propActive = value;
            }
        }

        public int MemberID
        {
            get { return propMemberID; }
            set { propMemberID = value; }
        }

        public string MemberName
        {
            get
            {
                return propMemberName;
            }
            set
            {
                propMemberName = value;
            }
        }

        public string MemberLogin
        {
            get
            {
                return propMemberLogin;
            }
            set
            {
                propMemberLogin = value;
            }
        }

        public PermMemberTypes MemberType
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

        public string MemberTypeName
        {
            get
            {
                return propMemberTypeName;
            }
            set
            {
                propMemberTypeName = value;
            }
        }

        public string MemberIcon
        {
            get
            {
                return propMemberIcon;
            }
            set
            {
                propMemberIcon = value;
            }
        }

        public string RoleNames
        {
            get
            {
                return propRoleNames;
            }
            set
            {
                propRoleNames = value;
            }
        }

        /// <summary>
        /// Built on each read from the roles' BasePermissions strings. Only the first character is
        /// removed, so the space after the comma stays: two roles give " A, B" with a leading
        /// space.
        /// </summary>
        public string Permissions
        {
            get
            {
                string returnValue = "";

                foreach (PermRole role in Roles)
                {
                    returnValue += ", " + role.BasePermissions;
                }

                if (returnValue.StartsWith(","))
                    returnValue = returnValue.Substring(1);

                return returnValue;
            }
        }

        public List<PermRole> Roles
        {
            get
            {
                return propRoles;
            }
            set
            {
                propRoles = value;
            }
        }

        /// <summary>
        /// Writes a PermAssignment element under the parent, adding the member attributes first,
        /// then the RoleNames text element, then one element per role. The XmlElement constructor
        /// depends on this order.
        /// </summary>
        public void AppendXmlNode(XmlElement xmlNodeParent)
        {
            XmlElement xmlNode = xmlNodeParent.OwnerDocument.CreateElement("PermAssignment");
            xmlNodeParent.AppendChild(xmlNode);
            xmlNode.AppendAttribute("Active", this.Active);
            xmlNode.AppendAttribute("MemberID", this.MemberID);
            xmlNode.AppendAttribute("MemberName", this.MemberName);
            xmlNode.AppendAttribute("MemberLogin", this.MemberLogin);
            xmlNode.AppendAttribute("MemberType", this.MemberType.ToString());
            xmlNode.AppendAttribute("MemberIcon", this.MemberIcon);

            xmlNode.AddTextNode("RoleNames", this.RoleNames);

            foreach (PermRole role in Roles)
            {
                role.AppendXmlNode(xmlNode);
            }
        }
    }
}
