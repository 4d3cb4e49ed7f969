namespace FENSAREX.SharePoint.WebApp.SPEM
{
    /// <summary>
    /// List kinds the list search can filter on.
    /// </summary>
    public static class ListBase
    {
        /// <summary>
        /// The list template numbers SharePoint stores for each list (the content database's tp_ServerTemplate).
        /// </summary>
        public enum Template
        {
            GenericList = 100,
            Documents = 101,
            Survey = 102,
            Links = 103,
            Announcements = 104,
            Contacts = 105,
            Calendar = 106,
            Tasks = 107,
            DiscussionBoard = 108,
            PictureLibrary = 109,
            DataSources = 110,
            XMLForm = 115,
            SPDWorkflowActions = 117,
            WorkflowPrograms = 118,
            WikiPageLibrary = 119,
            CustomGrid = 120,
            ODCDataConnectionsLibrary = 130,
            WorkflowHistory = 140,
            ProjectTasks = 150,
            MeetingSeries = 200,
            Agenda = 201,
            MeetingAttendees = 202,
            MeetingDecisions = 204,
            MeetingObjectives = 207,
            Content = 210,
            MeetingsThingsToBring = 211,
            MeetingsWorkspacePages = 212,
            Posts = 301,
            Comments = 302,
            PostCategories = 303,
            IssueTracking = 1100
        }
    }
}
