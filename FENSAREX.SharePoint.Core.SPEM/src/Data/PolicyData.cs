using System;
using System.Collections.Generic;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Class definition for PolicyData
    /// </summary>
    [Serializable]
    public class PolicyData
    {
        #region Public Property(s)
        // Private variable
        private string propDisplayName = "";
        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            // Both getter and setter turn null into an empty string, so callers can call Equals on
            // DisplayName without a null check.
            get { if (propDisplayName != null) return propDisplayName; else return ""; }
            set { if (value != null) propDisplayName = value; else propDisplayName = ""; }
        }

        // Private Property(s)
        private bool propHasDenyPermissions;
        /// <summary>
        /// Gets or sets the has deny permissions flag.
        /// </summary>
        /// <value><c>true</c> if has deny permissions; otherwise, <c>false</c>.</value>
        public bool HasDenyPermissions
        {
            get { return propHasDenyPermissions; }
            set { propHasDenyPermissions = value; }
        }

        // Private Property(s)
        private bool propHasGrantPermissions;
        /// <summary>
        /// Gets or sets the has grant permissions flag.
        /// </summary>
        /// <value><c>true</c> if has grant permissions; otherwise, <c>false</c>.</value>
        public bool HasGrantPermissions
        {
            get { return propHasGrantPermissions; }
            set { propHasGrantPermissions = value; }
        }

        /// <summary>
        /// Gets the image URL that represents the policy.
        /// </summary>
        /// <value>The image URL.</value>
        public string ImageUrl
        {
            get
            {
                // Determine if deny
                if (this.HasDenyPermissions && this.HasGrantPermissions)
                {
                    return "/_layouts/spem/assets/images/policymixed.png";
                }
                else if (this.HasDenyPermissions)
                {
                    return "/_layouts/spem/assets/images/policydeny.png";
                }
                // Determine if grant
                else if (this.HasGrantPermissions)
                {
                    return "/_layouts/spem/assets/images/policyaccess.png";
                }
                else
                {
                    // Default return value
                    return "/_layouts/spem/assets/images/policy.png";
                }
            }
        }

        // Private Property(s)
        private bool propIsSelected;
        /// <summary>
        /// Gets or sets the is selected flag.
        /// </summary>
        /// <value><c>true</c> if is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            get { return propIsSelected; }
            set { propIsSelected = value; }
        }

        // Private Property(s)
        private bool propIsSystemUser;
        /// <summary>
        /// Gets or sets the is system user flag.
        /// </summary>
        /// <value><c>true</c> if is system user; otherwise, <c>false</c>.</value>
        public bool IsSystemUser
        {
            get { return propIsSystemUser; }
            set { propIsSystemUser = value; }
        }

        // Private variable
        private string propPermissions = "";
        /// <summary>
        /// Gets or sets the permissions.
        /// </summary>
        /// <value>The permissions.</value>
        public string Permissions
        {
            // Permissions is never null, since the role name append loops and the comparison code
            // call methods on it.
            get { if (propPermissions != null) return propPermissions; else return ""; }
            set { if (value != null) propPermissions = value; else propPermissions = ""; }
        }

        // Private variable
        private Guid propPolicyGuid = Guid.Empty;
        /// <summary>
        /// Gets or sets the policy GUID.
        /// </summary>
        /// <value>The policy GUID.</value>
        public Guid PolicyGuid
        {
            get
            {
                return propPolicyGuid;
            }
            set
            {
                propPolicyGuid = value;
            }
        }

        // Private Property(s)
        private List<PolicyRoleData> propPolicyRoles = new List<PolicyRoleData>(0);
        /// <summary>
        /// Gets or sets the policy roles.
        /// </summary>
        /// <value>The policy roles.</value>
        public List<PolicyRoleData> PolicyRoles
        {
            // The setter accepts null, which would make the role loops and GetXmlNode throw.
            get { return propPolicyRoles; }
            set { propPolicyRoles = value; }
        }

        // Private variable
        private string propUserName = "";
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { if (propUserName != null) return propUserName; else return ""; }
            set { if (value != null) propUserName = value; else propUserName = ""; }
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initialize a new instance of Policy class.
        /// </summary>
        public PolicyData()
        {
            // A new policy gets a fresh GUID; the XML constructor reads the stored GUID instead.
            this.PolicyGuid = Guid.NewGuid();
        }
        #endregion

        #region Protected Constructor(s)
        /// <summary>
        /// Initialize a new instance of Policy class.
        /// </summary>
        /// <param name="policy">The SharePoint SPPolicy object to initialize from.</param>
        protected internal PolicyData(SPPolicy policy)
        {
            // A policy read from SharePoint is given a new GUID on every load, so loading the same
            // policy twice gives two different GUIDs.
            this.PolicyGuid = Guid.NewGuid();
            this.DisplayName = policy.DisplayName;
            this.IsSystemUser = policy.IsSystemUser;
            this.UserName = policy.UserName;

            // Initialize Permissions
            this.Permissions = "";

            // Initialize PolicyRoles
            SPPolicy.SPPolicyRoleBindingCollection policyRoleBindings = policy.PolicyRoleBindings;
            PolicyRoleData policyRoleData;
            // The role binding order sets the order of names in Permissions, and that string is
            // compared as a whole in PolicyCompareData.
            foreach (SPPolicyRole policyRole in policyRoleBindings)
            {
                // Create new PolicyRoleData object
                policyRoleData = new PolicyRoleData(policyRole);
                // Add to PolicyRoles list
                this.PolicyRoles.Add(policyRoleData);
                // Concatenate Permissions string
                this.Permissions = this.Permissions.Append(", ", policyRoleData.Name);

                // Determine if user has deny permissions
                if (policyRole.DenyRightsMask != Microsoft.SharePoint.SPBasePermissions.EmptyMask)
                {
                    // A role with both deny and grant rights sets only the deny flag, because of
                    // the else branch; grant counts only for roles with no deny rights.
                    this.HasDenyPermissions = true;
                }
                else if (policyRole.GrantRightsMask != Microsoft.SharePoint.SPBasePermissions.EmptyMask)
                {
                    this.HasGrantPermissions = true;
                }
            }
        }
        /// <summary>
        /// Initialize a new instance of Policy class.
        /// </summary>
        /// <param name="xmlNode">The XML node to initialize from.</param>
        public PolicyData(XmlElement xmlNode)
        {
            this.DisplayName = xmlNode.GetAttributeStringValue("DisplayName");
            this.IsSystemUser = xmlNode.GetAttributeBoolValue("IsSystemUser", false);
            // The GUID is taken from the XML so that a saved policy keeps its identity when it is
            // reloaded.
            this.PolicyGuid = xmlNode.GetAttributeGuidValue("PolicyGuid");
            this.UserName = xmlNode.GetAttributeStringValue("UserName");
            // Initialize Permissions
            this.Permissions = "";

            // Initialize PolicyRoles
            XmlNodeList policyRoleNodes = xmlNode.SelectNodes("PolicyRoles/PolicyRole");
            PolicyRoleData policyRoleData;
            // Only PolicyRole elements nested under PolicyRoles are read; if none are present the
            // role list stays empty and Permissions stays blank.
            foreach (XmlElement policyRoleNode in policyRoleNodes)
            {
                // Create new PolicyRoleData object
                policyRoleData = new PolicyRoleData(policyRoleNode);
                // Add to PolicyRoles list
                this.PolicyRoles.Add(policyRoleData);
                // Concatenate Permissions string
                this.Permissions = this.Permissions.Append(", ", policyRoleData.Name);

                // Determine if user has deny permissions
                Microsoft.SharePoint.SPBasePermissions denyRights = policyRoleNode.GetAttributeBasePermissionsValue("DenyRights");
                // The deny and grant flags are worked out from these XML attributes, because
                // GetXmlNode writes no deny or grant flags of its own.
                Microsoft.SharePoint.SPBasePermissions grantRights = policyRoleNode.GetAttributeBasePermissionsValue("GrantRights");
                // The same deny-before-grant rule as the SharePoint constructor applies, so both
                // load paths set the flags the same way.
                if (denyRights != Microsoft.SharePoint.SPBasePermissions.EmptyMask)
                {
                    this.HasDenyPermissions = true;
                }
                else if (grantRights != Microsoft.SharePoint.SPBasePermissions.EmptyMask)
                {
                    this.HasGrantPermissions = true;
                }
            }
        }
        #endregion

        #region Public Method(s)
        /// <summary>
        /// This writes an XML element containing the policy attributes and a PolicyRoles child that
        /// holds one element per role.
        /// </summary>
        public XmlElement GetXmlNode(XmlDocument xmlDoc)
        {
            XmlElement policyNode = xmlDoc.CreateElement("Policy");
            policyNode.AppendAttribute("DisplayName", this.DisplayName);
            // ImageUrl is computed on write but never read back by the XML constructor, so it
            // exists only for display.
            policyNode.AppendAttribute("ImageUrl", this.ImageUrl);
            policyNode.AppendAttribute("IsSystemUser", this.IsSystemUser);
            policyNode.AppendAttribute("PolicyGuid", this.PolicyGuid);
            policyNode.AppendAttribute("UserName", this.UserName);
            XmlElement roleNodeOuter = xmlDoc.CreateElement("PolicyRoles");
            // The PolicyRoles wrapper is always written, even with no roles, which matches the
            // path read by the XML constructor.
            policyNode.AppendChild(roleNodeOuter);
            XmlElement roleNodeInner;
            foreach (PolicyRoleData role in this.PolicyRoles)
            {
                roleNodeInner = role.GetXmlNode(xmlDoc);
                roleNodeOuter.AppendChild(roleNodeInner);
            }
            return policyNode;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            return this.DisplayName;
        }
        #endregion
    }
}
