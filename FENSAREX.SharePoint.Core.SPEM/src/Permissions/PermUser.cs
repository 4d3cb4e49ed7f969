/*
 * Holds a serializable copy of an SPUser's identity and role flags. The constructor fills it once,
 * and afterwards it changes only through the property setters. PermGroup builds one of these for
 * each user in a group.
 */
using System;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    [Serializable]
    public class PermUser
    {
        private string propEmail = "";

        public string Email
        {
            get { return propEmail; }
            set { propEmail = value; }
        }

        /// <summary>
        /// -1 until the constructor copies the user's ID.
        /// </summary>
        private int propID = -1;

        public int ID
        {
            get { return propID; }
            set { propID = value; }
        }

        private bool propIsDomainGroup = false;

        public bool IsDomainGroup
        {
            get { return propIsDomainGroup; }
            set { propIsDomainGroup = value; }
        }

        private bool propIsSiteAdmin = false;

        public bool IsSiteAdmin
        {
            get { return propIsSiteAdmin; }
            set { propIsSiteAdmin = value; }
        }

        private bool propIsSiteAuditor;

        public bool IsSiteAuditor
        {
            get { return propIsSiteAuditor; }
            set { propIsSiteAuditor = value; }
        }

        private string propLoginName = "";

        public string LoginName
        {
            get { return propLoginName; }
            set { propLoginName = value; }
        }

        private string propName = "";

        public string Name
        {
            get { return propName; }
            set { propName = value; }
        }

        private string propNotes = "";

        public string Notes
        {
            get { return propNotes; }
            set { propNotes = value; }
        }

        /// <summary>
        /// Copies each field from the SPUser one to one. IsDomainGroup separates a directory group
        /// added as a user from a single account, the same test PermAssignment uses to choose its
        /// member type.
        /// </summary>
        public PermUser(SPUser user)
        {
            this.Email = user.Email;
            this.ID = user.ID;
            this.IsDomainGroup = user.IsDomainGroup;
            this.IsSiteAdmin = user.IsSiteAdmin;
            this.IsSiteAuditor = user.IsSiteAuditor;
            this.LoginName = user.LoginName;
            this.Name = user.Name;
            this.Notes = user.Notes;
        }
    }
}
