/*
 * Keeps a serializable copy of a SharePoint group's membership settings, distribution-group
 * details and users, taken when the object is built from an SPGroup. Every property is a plain
 * get/set over a backing field. Each group user becomes a PermUser holding its own copied fields,
 * so the object is a snapshot of the group at construction time rather than a live view.
 */
using System;
using System.Collections.Generic;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    [Serializable]
    public class PermGroup
    {
        private bool propAllowMembersEditMembership = false;

        public bool AllowMembersEditMembership
        {
            get { return propAllowMembersEditMembership; }
            set { propAllowMembersEditMembership = value; }
        }

        private bool propAllowRequestToJoinLeave = false;

        public bool AllowRequestToJoinLeave
        {
            get { return propAllowRequestToJoinLeave; }
            set { propAllowRequestToJoinLeave = value; }
        }

        private bool propAutoAcceptRequestToJoinLeave = false;

        public bool AutoAcceptRequestToJoinLeave
        {
            get { return propAutoAcceptRequestToJoinLeave; }
            set { propAutoAcceptRequestToJoinLeave = value; }
        }

        private string propDescription = "";

        public string Description
        {
            get { return propDescription; }
            set { propDescription = value; }
        }
        private string propDistributionGroupAlias = "";

        public string DistributionGroupAlias
        {
            get { return propDistributionGroupAlias; }
            set { propDistributionGroupAlias = value; }
        }
        private string propDistributionGroupEmail = "";

        public string DistributionGroupEmail
        {
            get { return propDistributionGroupEmail; }
            set { propDistributionGroupEmail = value; }
        }
        private string propDistributionGroupErrorMessage = "";

        public string DistributionGroupErrorMessage
        {
            get { return propDistributionGroupErrorMessage; }
            set { propDistributionGroupErrorMessage = value; }
        }
        /// <summary>
        /// -1 marks a group that has not been read from SharePoint; the constructor replaces it
        /// with the group's ID.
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
        private bool propOnlyAllowMembersViewMembership = false;

        public bool OnlyAllowMembersViewMembership
        {
            get { return propOnlyAllowMembersViewMembership; }
            set { propOnlyAllowMembersViewMembership = value; }
        }

        private string propRequestToJoinLeaveEmailSetting = "";

        public string RequestToJoinLeaveEmailSetting
        {
            get { return propRequestToJoinLeaveEmailSetting; }
            set { propRequestToJoinLeaveEmailSetting = value; }
        }
        /// <summary>
        /// Starts empty and gets one entry per user in SPGroup.Users when the constructor runs; the
        /// setter replaces the whole list.
        /// </summary>
        private List<PermUser> propUsers = new List<PermUser>(0);

        public List<PermUser> Users
        {
            get { return propUsers; }
            set { propUsers = value; }
        }

        /// <summary>
        /// Copies each setting one to one from the group, so the empty-string and false defaults of
        /// the backing fields last only until this constructor runs.
        /// </summary>
        public PermGroup(SPGroup group)
        {
            this.AllowMembersEditMembership = group.AllowMembersEditMembership;
            this.AllowRequestToJoinLeave = group.AllowRequestToJoinLeave;
            this.AutoAcceptRequestToJoinLeave = group.AutoAcceptRequestToJoinLeave;
            this.Description = group.Description;
            this.DistributionGroupAlias = group.DistributionGroupAlias;
            this.DistributionGroupEmail = group.DistributionGroupEmail;
            this.DistributionGroupErrorMessage = group.DistributionGroupErrorMessage;
            this.ID = group.ID;
            this.Name = group.Name;
            this.OnlyAllowMembersViewMembership = group.OnlyAllowMembersViewMembership;
            this.RequestToJoinLeaveEmailSetting = group.RequestToJoinLeaveEmailSetting;

            // Only SPGroup.Users is walked, and each SPUser is wrapped once, in the collection's
            // order.
            foreach (SPUser user in group.Users)
            {
                this.Users.Add(new PermUser(user));
            }
        }

    }
}
