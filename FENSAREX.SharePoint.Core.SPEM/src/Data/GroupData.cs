/*
 * Holds a snapshot of one SharePoint group and its owner as plain serializable properties. An
 * instance can be built from a live SPGroup, read back from an XML element, or filled in by hand.
 * GetXmlNode writes the same attribute names that the XML constructor reads, so a group can
 * round-trip through XML. String properties never return null, which lets comparison code call
 * string methods on them directly.
 */
using System;
using System.Xml;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	[Serializable]
	public class GroupData
	{
		#region Private Data Members
		/// <summary>
		/// Defaults are "" for strings, -1 for IDs and MemberType.Unknown for the owner type. They
		/// remain in place when no value is assigned, for example for a group that has no owner.
		/// </summary>
		private string propDescription = "";
		private int propGroupID = -1;
		private string propImageUrl = "";
		private bool propIsSelected;
		private string propLoginName = "";
		private string propName = "";
		private string propOwnerEmail = "";
		private int propOwnerID = -1;
		private string propOwnerLoginName = "";
		private string propOwnerName = "";
		private MemberType propOwnerType = MemberType.Unknown;
		#endregion

		#region Public Properties
		/// <summary>
		/// Both the getter and the setter map null to "". Every other string property in this class
		/// follows the same rule.
		/// </summary>
		public string Description
		{
			get
			{
				if (propDescription != null)
				{
					return propDescription;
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
					propDescription = value;
				}
				else
				{
					propDescription = "";
				}
			}
		}

		public int GroupID
		{
			get
			{
				return propGroupID;
			}
			set
			{
				propGroupID = value;
			}
		}

		public string ImageUrl
		{
			get
			{
				if (propImageUrl != null)
				{
					return propImageUrl;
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
					propImageUrl = value;
				}
				else
				{
					propImageUrl = "";
				}
			}
		}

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

		public string LoginName
		{
			get
			{
				if (propLoginName != null)
				{
					return propLoginName;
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
					propLoginName = value;
				}
				else
				{
					propLoginName = "";
				}
			}
		}

		public string Name
		{
			get
			{
				if (propName != null)
				{
					return propName;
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
					propName = value;
				}
				else
				{
					propName = "";
				}
			}
		}

		public string OwnerEmail
		{
			get
			{
				if (propOwnerEmail != null)
				{
					return propOwnerEmail;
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
					propOwnerEmail = value;
				}
				else
				{
					propOwnerEmail = "";
				}
			}
		}


		public int OwnerID
		{
			get
			{
				return propOwnerID;
			}
			set
			{
				propOwnerID = value;
			}
		}

		/// <summary>
		/// Maps the owner type to an icon. Unknown, and any type not listed here, falls back to the
		/// role-assignment icon.
		/// </summary>
		public string OwnerImageUrl
		{
			get
			{
				if (OwnerType == MemberType.SharePointGroup)
				{
					return "/_layouts/spem/assets/images/spgroup.png";
				}
				else if (OwnerType == MemberType.SecurityGroup)
				{
					return "/_layouts/spem/assets/images/adgroup.png";
				}
				else if (OwnerType == MemberType.SecurityUser)
				{
					return "/_layouts/spem/assets/images/aduser.png";
				}

				return "/_layouts/spem/assets/images/sproleassignment.png";
			}
		}

		public string OwnerLoginName
		{
			get
			{
				if (propOwnerLoginName != null)
				{
					return propOwnerLoginName;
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
					propOwnerLoginName = value;
				}
				else
				{
					propOwnerLoginName = "";
				}
			}
		}

		public string OwnerName
		{
			get
			{
				if (propOwnerName != null)
				{
					return propOwnerName;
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
					propOwnerName = value;
				}
				else
				{
					propOwnerName = "";
				}
			}
		}

		public MemberType OwnerType
		{
			get
			{
				return propOwnerType;
			}
			set
			{
				propOwnerType = value;
			}
		}
		#endregion

		public GroupData()
		{

		}

		/// <summary>
		/// Copies the group's fields and then its owner's fields, depending on whether the owner is
		/// a SharePoint group or a user.
		/// </summary>
		protected internal GroupData(SPGroup group)
		{
			Description = group.Description;
			GroupID = group.ID;
			ImageUrl = "/_layouts/spem/assets/images/spgroup.png";
			// LoginName is set from the group's Name, so for groups built this way the two
			// properties are equal.
			LoginName = group.Name;
			Name = group.Name;

			// With no owner, the owner fields keep their defaults, so OwnerID is -1 and OwnerType
			// is Unknown.
			if (group.Owner != null)
			{
				// A group owner has no email, so OwnerEmail is set to "" and both OwnerLoginName
				// and OwnerName take the owner group's name.
				if (group.Owner is SPGroup)
				{
					SPGroup ownerGroup = (SPGroup)group.Owner;

					OwnerID = ownerGroup.ID;
					OwnerEmail = "";
					OwnerLoginName = ownerGroup.Name;
					OwnerName = ownerGroup.Name;
					OwnerType = MemberType.SharePointGroup;
				}
				else if (group.Owner is SPUser)
				{
					SPUser ownerUser = (SPUser)group.Owner;

					OwnerID = ownerUser.ID;
					OwnerEmail = ownerUser.Email;
					OwnerLoginName = ownerUser.LoginName;
					OwnerName = ownerUser.Name;

					// An SPUser can represent a domain group. IsDomainGroup decides whether it is
					// recorded as a security group or a security user.
					if (ownerUser.IsDomainGroup)
					{
						OwnerType = MemberType.SecurityGroup;
					}
					else
					{
						OwnerType = MemberType.SecurityUser;
					}
				}
			}
		}

		/// <summary>
		/// Reads the attributes written by GetXmlNode. IsSelected is not stored in XML, so it stays
		/// false after loading.
		/// </summary>
		public GroupData(XmlElement xmlNode)
		{
			Description = xmlNode.GetAttributeStringValue("Description");
			GroupID = xmlNode.GetAttributeIntValue("GroupID");
			ImageUrl = xmlNode.GetAttributeStringValue("ImageUrl");
			LoginName = xmlNode.GetAttributeStringValue("LoginName");
			Name = xmlNode.GetAttributeStringValue("Name");
			OwnerEmail = xmlNode.GetAttributeStringValue("OwnerEmail");
			OwnerID = xmlNode.GetAttributeIntValue("OwnerID");
			OwnerLoginName = xmlNode.GetAttributeStringValue("OwnerLoginName");
			OwnerName = xmlNode.GetAttributeStringValue("OwnerName");
			OwnerType = xmlNode.GetAttributeMemberTypeValue("OwnerType");
		}

		/// <summary>
		/// CreateElement only creates the "Group" element and does not insert it into xmlDoc. The
		/// caller has to append the returned element wherever it belongs.
		/// </summary>
		public XmlElement GetXmlNode(XmlDocument xmlDoc)
		{
			XmlElement xmlNode = xmlDoc.CreateElement("Group");
			xmlNode.AppendAttribute("Description", Description);
			xmlNode.AppendAttribute("GroupID", GroupID);
			xmlNode.AppendAttribute("ImageUrl", ImageUrl);
			xmlNode.AppendAttribute("LoginName", LoginName);
			xmlNode.AppendAttribute("Name", Name);
			xmlNode.AppendAttribute("OwnerEmail", OwnerEmail);
			xmlNode.AppendAttribute("OwnerID", OwnerID);
			xmlNode.AppendAttribute("OwnerLoginName", OwnerLoginName);
			xmlNode.AppendAttribute("OwnerName", OwnerName);
			xmlNode.AppendAttribute("OwnerType", OwnerType);

			return xmlNode;
		}

		public override string ToString()
		{
			return Name;
		}
	}

}
