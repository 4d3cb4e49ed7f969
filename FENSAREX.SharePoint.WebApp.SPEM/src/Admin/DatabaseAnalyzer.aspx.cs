/*
 * Admin page that binds the content databases held by the database manager to a grid keyed on ID
 * and puts their count in the grid title; it can also report the name of the application pool
 * identity.
 */
using DevExpress.Web.ASPxGridView;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class DatabaseAnalyzer : AdminBasePage
    {
        public override string FeatureKey
        {
            get
            {
                return "DatabaseAnalyzer";
            }
        }

        //-----------------------------------------------------------------------------------------
        // Process functions
        //-----------------------------------------------------------------------------------------
        public override void BasePageLoad()
        {
            DxGridViewMain.KeyFieldName = "ID";
            DxGridViewMain.DataSource = CurrentAppManager.DatabaseManager.ContentDatabases;
            DxGridViewMain.DataBind();
            // N0 formats with group separators and no decimals, so a count of 1234 shows as
            // "1,234" under a culture that uses commas.
            DxGridViewMain.SettingsText.Title = string.Format("Analyze Content Databases ({0})", CurrentAppManager.DatabaseManager.ContentDatabases.Count.ToString("N0"));
        }

        public string GetAppPoolUserName()
        {
            try
            {
                // Any failure to get the identity yields the text "unknown" instead of an
                // exception.
                System.Security.Principal.WindowsIdentity appPoolIdentity = RevertToAppPool.GetAppPoolIdentity();
                return appPoolIdentity.Name;
            }
            catch
            {
                return "unknown";
            }
        }
    }
}
