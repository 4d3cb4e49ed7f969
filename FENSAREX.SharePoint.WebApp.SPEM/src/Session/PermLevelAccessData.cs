using System;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Session state for the report of who holds a permission level: SharePoint groups, security users
    /// and security groups, on the sites of the chosen scope.
    /// </summary>
    [Serializable]
    public class PermLevelAccessData : BaseSessionData
    {
        #region Public Properties

        public string RoleName { get; set; }
        public bool ShowSPGroups { get; set; }
        public bool ShowSecurityUsers { get; set; }
        public bool ShowSecurityGroups { get; set; }
        public bool ShowSiteAccess { get; set; }
        public bool ShowListAccess { get; set; }
        public bool ShowItemAccess { get; set; }

        #endregion Public Properties

        #region Constructors

        public PermLevelAccessData() : base()
        {
            this.RoleName = "";
        }

        #endregion Constructors

        #region Public Methods

        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            ProcessOptions.CreateGuidLists(userFeature, appManager);

            CurrentDataTable = appManager.DatabaseManager.GetSiteRole(RoleName, ShowSPGroups, ShowSecurityUsers, ShowSecurityGroups, this.ProcessOptions);
            ResultsRecordCount = CurrentDataTable.Rows.Count;

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        #endregion Public Methods
    }
}
