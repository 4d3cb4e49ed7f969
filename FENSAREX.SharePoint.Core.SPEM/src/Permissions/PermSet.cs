/*
 * Gathers the member assignments of a SharePoint role assignment collection into one serializable
 * set, held both as a list and as a dictionary keyed by member ID. The set can be built from
 * SharePoint or from an XML document. Callers can flag assignments active or inactive by member
 * ID, and the set exports as a DataTable of display columns or as XML passed through
 * CryptoUtils.Encrypt. The list and the dictionary hold the same PermAssignment objects, so a
 * change made through SetActiveState shows in AssignmentsAll, in both filters and in every export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    [Serializable]
    public class PermSet
    {
        public Guid SiteGuid
        {
            get
            {
                return propSiteGuid;
            }
            set
            {
                propSiteGuid = value;
            }
        }

        public Guid WebGuid
        {
            get
            {
                return propWebGuid;
            }
            set
            {
                propWebGuid = value;
            }
        }

        public List<PermAssignment> AssignmentsAll
        {
            get
            {
                return propAssignmentsAll;
            }
            set
            {
                propAssignmentsAll = value;
            }
        }

        /// <summary>
        /// Builds a new list on each read. Adding to or removing from it leaves the set unchanged,
        /// but its items are the set's own assignment objects.
        /// </summary>
        public List<PermAssignment> AssignmentsActive
        {
            get
            {
                List<PermAssignment> returnValue = new List<PermAssignment>(0);

                foreach (PermAssignment assignment in AssignmentsAll)
                {
                    if (assignment.Active)
                    {
                        returnValue.Add(assignment);
                    }
                }

                return returnValue;
            }
        }

        public List<PermAssignment> AssignmentsInActive
        {
            get
            {
                List<PermAssignment> returnValue = new List<PermAssignment>(0);

                foreach (PermAssignment assignment in AssignmentsAll)
                {
                    if (!assignment.Active)
                    {
                        returnValue.Add(assignment);
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Keyed by MemberID. Both constructors fill it alongside AssignmentsAll, and
        /// SetActiveState is its only reader.
        /// </summary>
        private Dictionary<int, PermAssignment> AssignmentsDictionary = new Dictionary<int, PermAssignment>(0);

        private Guid propSiteGuid = Guid.Empty;

        private Guid propWebGuid = Guid.Empty;

        private List<PermAssignment> propAssignmentsAll = new List<PermAssignment>(0);

        /// <summary>
        /// SiteGuid and WebGuid stay Guid.Empty here. Assignments whose roles were all filtered out
        /// are skipped. Dictionary.Add throws on a repeated MemberID, so each member must appear at
        /// most once.
        /// </summary>
        public PermSet(SPRoleAssignmentCollection listAssignments)
        {
            foreach (SPRoleAssignment assignment in listAssignments)
            {
                PermAssignment pAssignment = new PermAssignment(assignment);

                if (pAssignment.Roles.Count > 0)
                {
                    AssignmentsAll.Add(pAssignment);
                    AssignmentsDictionary.Add(pAssignment.MemberID, pAssignment);
                }
            }
        }

        /// <summary>
        /// Expects a root element carrying SiteGuid and WebGuid attributes with PermAssignment
        /// children, the shape GetXmlString builds before encryption. Unlike the SharePoint
        /// constructor, this one also keeps assignments without roles. A repeated MemberID makes
        /// Dictionary.Add throw.
        /// </summary>
        public PermSet(XmlDocument xmlDoc)
        {
            XmlElement ndSet = xmlDoc.DocumentElement;

            this.SiteGuid = ndSet.GetAttributeGuidValue("SiteGuid");
            this.WebGuid = ndSet.GetAttributeGuidValue("WebGuid");

            XmlNodeList ndLAssignments = ndSet.SelectNodes("PermAssignment");

            foreach (XmlElement ndAssignment in ndLAssignments)
            {
                PermAssignment pAssignment = new PermAssignment(ndAssignment);
                this.AssignmentsAll.Add(pAssignment);
                AssignmentsDictionary.Add(pAssignment.MemberID, pAssignment);
            }
        }

        /// <summary>
        /// Adds one row per assignment in AssignmentsAll, whether active or not. The Permissions
        /// column holds the joined text computed by PermAssignment.Permissions.
        /// </summary>
        public DataTable GetDataTable()
        {
            using (DataTable dt = new DataTable("DataTable"))
            {
                dt.Columns.Add("Active", typeof(bool));
                dt.Columns.Add("MemberID", typeof(int));
                dt.Columns.Add("MemberName", typeof(string));
                dt.Columns.Add("MemberLogin", typeof(string));
                dt.Columns.Add("MemberType", typeof(string));
                dt.Columns.Add("MemberIcon", typeof(string));
                dt.Columns.Add("RoleNames", typeof(string));
                dt.Columns.Add("Permissions", typeof(string));

                foreach (PermAssignment assignment in this.AssignmentsAll)
                {
                    DataRow dr = dt.NewRow();
                    dr["Active"] = assignment.Active;
                    dr["MemberID"] = assignment.MemberID;
                    dr["MemberName"] = assignment.MemberName;
                    dr["MemberLogin"] = assignment.MemberLogin;
                    dr["MemberType"] = assignment.MemberType;
                    dr["MemberIcon"] = assignment.MemberIcon;
                    dr["RoleNames"] = assignment.RoleNames;
                    dr["Permissions"] = assignment.Permissions;

                    dt.Rows.Add(dr);
                }

                return dt;
            }
        }

        public string GetXmlString()
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlElement ndSet = xmlDoc.CreateElement("PermSet");
            xmlDoc.AppendChild(ndSet);
            ndSet.AppendAttribute("SiteGuid", this.SiteGuid);
            ndSet.AppendAttribute("WebGuid", this.WebGuid);
            ndSet.AppendAttribute("Type", "Permissions Set");

            foreach (PermAssignment assignment in this.AssignmentsAll)
            {
                assignment.AppendXmlNode(ndSet);
            }

            // The returned string is the output of CryptoUtils.Encrypt applied to the whole
            // PermSet markup.
            return CryptoUtils.Encrypt(xmlDoc.OuterXml);
        }

        /// <summary>
        /// A memberID that is not in the dictionary is ignored without error.
        /// </summary>
        public void SetActiveState(bool isActive, int memberID)
        {
            if (AssignmentsDictionary.ContainsKey(memberID))
            {
                PermAssignment currentAssignment = AssignmentsDictionary[memberID];
                currentAssignment.Active = isActive;
            }
        }
    }
}
