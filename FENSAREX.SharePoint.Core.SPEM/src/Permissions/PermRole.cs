/*
 * Holds a serializable copy of one SharePoint role definition and writes it to or reads it from
 * XML. The SPRoleDefinition constructor turns the permission flags and the role type into their
 * enum names, so BasePermissions and Type are plain strings from then on. AppendXmlNode stores the
 * scalar fields as attributes and the two free-text fields as child elements. The XmlElement
 * constructor reads that same layout back.
 */
using System;
using System.Xml;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    [Serializable]
    public class PermRole
    {
        /// <summary>
        /// Holds the enum text of the role's flags, a comma-separated list of flag names;
        /// PermAssignment.Permissions joins these strings across roles.
        /// </summary>
        private string propBasePermissions = "";

        public string BasePermissions
        {
            get { return propBasePermissions; }
            set { propBasePermissions = value; }
        }

        private string propDescription = "";

        public string Description
        {
            get { return propDescription; }
            set { propDescription = value; }
        }

        private bool propHidden;

        public bool Hidden
        {
            get { return propHidden; }
            set { propHidden = value; }
        }

        /// <summary>
        /// This -1 and the other defaults apply only until a constructor runs, since both
        /// constructors set every property.
        /// </summary>
        private int propID = -1;

        public int ID
        {
            get { return propID; }
            set { propID = value; }
        }

        private string propName = "";

        public string Name
        {
            get { return propName; }
            set { propName = value; }
        }

        private int propOrder = -1;

        public int Order
        {
            get { return propOrder; }
            set { propOrder = value; }
        }

        private string propType = "";

        public string Type
        {
            get { return propType; }
            set { propType = value; }
        }

        public PermRole(SPRoleDefinition roleDef)
        {
            this.BasePermissions = roleDef.BasePermissions.ToString();
            this.Description = roleDef.Description;
            this.Hidden = roleDef.Hidden;
            this.ID = roleDef.Id;
            this.Name = roleDef.Name;
            this.Order = roleDef.Order;
            this.Type = roleDef.Type.ToString();
        }

        public PermRole(XmlElement xmlNode)
        {
            this.Hidden = xmlNode.GetAttributeBoolValue("Hidden", false);
            this.ID = xmlNode.GetAttributeIntValue("ID");
            this.Name = xmlNode.GetAttributeStringValue("Name");
            this.Order = xmlNode.GetAttributeIntValue("Order");
            this.Type = xmlNode.GetAttributeStringValue("Type");
            // A missing BasePermissions or Description element yields an empty string rather than
            // an error.
            XmlNode basePermissionsNode = xmlNode.SelectSingleNode("BasePermissions");
            this.BasePermissions = basePermissionsNode != null ? basePermissionsNode.InnerText : String.Empty;
            XmlNode descriptionNode = xmlNode.SelectSingleNode("Description");
            this.Description = descriptionNode != null ? descriptionNode.InnerText : String.Empty;
        }

        /// <summary>
        /// Appends a PermRole element under the parent. BasePermissions and Description are stored
        /// as child element text, which matches the SelectSingleNode reads in the XmlElement
        /// constructor.
        /// </summary>
        public void AppendXmlNode(XmlElement xmlNodeParent)
        {
            XmlElement xmlNode = xmlNodeParent.OwnerDocument.CreateElement("PermRole");
            xmlNodeParent.AppendChild(xmlNode);
            xmlNode.AppendAttribute("Hidden", this.Hidden);
            xmlNode.AppendAttribute("ID", this.ID);
            xmlNode.AppendAttribute("Name", this.Name);
            xmlNode.AppendAttribute("Order", this.Order);
            xmlNode.AppendAttribute("Type", this.Type);

            xmlNode.AddTextNode("BasePermissions", this.BasePermissions);
            xmlNode.AddTextNode("Description", this.Description);
        }
    }
}
