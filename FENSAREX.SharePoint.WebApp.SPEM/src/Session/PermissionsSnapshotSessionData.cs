/*
 * Holds the settings for one permissions snapshot operation in a session and runs it. Callers set
 * SnapshotAction, the library, the file name, the selected node and the option flags, then call
 * Process. Process dispatches to PermissionsSnapshotData with elevated SharePoint privileges:
 * Create writes a snapshot, while Revert and Compare call one shared routine and store the report
 * URL and the yes and no result counts. The string properties turn null into an empty string, so
 * SnapshotUrl can concatenate them without null checks.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;


namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Marked Serializable, so every field, including schedule and SelectedNode, must hold
    /// serializable types for serialization of an instance to succeed.
    /// </summary>
    [Serializable]
    public class PermissionsSnapshotSessionData : BaseSessionData
    {
        public ScheduleBase schedule;
        public Boolean scheduled;
        /// <summary>
        /// Filled as out arguments only by the Revert and Compare branches of Process; Create
        /// leaves both counts unchanged.
        /// </summary>
        public int ResultsYes;
        public int ResultsNo;
        public string BreadCrumb;
        public string SelectedNodeName;
        public string SelectedNodeUrl;
        public string SelectedNodeType;
        protected internal string ReportName { get; set; }
        protected internal string ReportTitle { get; set; }

        /// <summary>
        /// Assigned only by the Revert or Compare branch of Process; otherwise it keeps its
        /// previous value, initially empty.
        /// </summary>
        public string RevertReportUrl = String.Empty;
        /// <summary>
        /// The getter never returns null, and assigning null stores an empty string; SnapshotDocLib
        /// and SnapshotFileName follow the same rule.
        /// </summary>
        public string RevertResults
        {
            get
            {
                if (propRevertResults != null)
                    return propRevertResults;
                else
                    return "";
            }
            set
            {
                if (value != null)
                    propRevertResults = value;
                else
                    propRevertResults = "";

            }

        }

        private string propRevertResults = "";

        public string SnapshotDocLib
        {
            get
            {
                if (propSnapshotDocLib != null)
                    return propSnapshotDocLib;
                else
                    return "";
            }
            set
            {
                if (value != null)
                    propSnapshotDocLib = value;
                else
                    propSnapshotDocLib = "";

            }

        }
        private string propSnapshotDocLib = "";

        public string SnapshotFileName
        {
            get
            {
                if (propSnapshotFileName != null)
                    return propSnapshotFileName;
                else
                    return "";
            }
            set
            {
                if (value != null)
                    propSnapshotFileName = value;
                else
                    propSnapshotFileName = "";
            }

        }
        private string propSnapshotFileName = "";

        /// <summary>
        /// Adds exactly one slash when the library lacks one. "Docs" with "a.xml" gives
        /// "Docs/a.xml", "Docs/" gives "Docs/a.xml", and an empty library gives "/a.xml".
        /// </summary>
        public string SnapshotUrl
        {
            get
            {
                string url = SnapshotDocLib;
                if (!url.EndsWith("/"))
                    url = url + "/";
                return url + SnapshotFileName;
            }
        }

        public SnapshotActionType SnapshotAction
        {
            get { return propSnapshotAction; }
            set { propSnapshotAction = value; }
        }
        /// <summary>
        /// With the default None, Process only sets the completion flag and timestamps and does no
        /// snapshot work.
        /// </summary>
        private SnapshotActionType propSnapshotAction = SnapshotActionType.None;

        public NodeData SelectedNode
        {
            get
            {
                return propSelectedNode;
            }
            set
            {
                propSelectedNode = value;
            }
        }
        private NodeData propSelectedNode;

        public bool IncludeChildren
        {
            get
            {
                return propIncludeChildren;
            }
            set
            {
                propIncludeChildren = value;
            }
        }
        /// <summary>
        /// Defaults to including child nodes; ReportErrorsOrDifferencesOnly also starts true and
        /// OverwriteFile starts false.
        /// </summary>
        private bool propIncludeChildren = true;

        public bool ReportErrorsOrDifferencesOnly
        {
            get
            {
                return propReportErrorsOrDifferencesOnly;
            }
            set
            {
                propReportErrorsOrDifferencesOnly = value;
            }
        }
        private bool propReportErrorsOrDifferencesOnly = true;

        public bool OverwriteFile
        {
            get
            {
                return propOverwriteFile;
            }
            set
            {
                propOverwriteFile = value;
            }
        }
        private bool propOverwriteFile = false;

        public PermissionsSnapshotSessionData(string featureTitle)
        {
            // Sets the message shown while the request is being processed, built from the feature
            // title.
            ProcessLeadingHtml = FENSAREX.SharePoint.Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(featureTitle);

            SnapshotAction = SnapshotActionType.None;
        }

        protected internal void Process(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
        {
            // Cleared first and set again only after the dispatch, so if the snapshot call throws,
            // Completed stays false and ProcessTimeEnd is not updated.
            Completed = false;

            ProcessTimeStart = DateTime.Now;

            if (SnapshotAction == SnapshotActionType.Create)
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    PermissionsSnapshotData.CreateSnapshot(SnapshotDocLib, SnapshotFileName, SelectedNode, BreadCrumb, IncludeChildren, OverwriteFile);
                });
            else if (SnapshotAction == SnapshotActionType.Revert)
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    // Revert and Compare pass the same arguments except the fourth boolean, which
                    // is false here and true in the Compare branch.
                    RevertReportUrl = PermissionsSnapshotData.RevertCompareSnapshot(SnapshotUrl, SnapshotDocLib, SelectedNode, false, IncludeChildren, ReportErrorsOrDifferencesOnly, OverwriteFile, out ResultsYes, out ResultsNo);
                });
            else if (SnapshotAction == SnapshotActionType.Compare)
                SPSecurity.RunWithElevatedPrivileges(delegate()
                {
                    RevertReportUrl = PermissionsSnapshotData.RevertCompareSnapshot(SnapshotUrl, SnapshotDocLib, SelectedNode, true, IncludeChildren, ReportErrorsOrDifferencesOnly, OverwriteFile, out ResultsYes, out ResultsNo);
                });

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }
    }
}
