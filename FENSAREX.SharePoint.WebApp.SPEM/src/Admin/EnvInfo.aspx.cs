/*
 * Read-only admin page that shows license details, the connection string and site URL stored in
 * the SharePoint farm's properties, and user, feature and error counts from the tool's database.
 * Everything is loaded only on the first request; postbacks rely on the controls' saved state.
 */
using System;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using System.Data.SqlTypes;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class EnvInfo : AdminBasePage
    {
        public override string FeatureKey
        {
            get
            {
                return "EnvInfo";
            }
        }

        //-----------------------------------------------------------------------------------------
        // Process functions
        //-----------------------------------------------------------------------------------------
        public override void BasePageLoad()
        {
            if (!IsPostBack)
                LoadDetails();
        }

        void LoadDetails()
        {
            LoadCurrentLicenseInfo();

            #region Load Database Information

            string strDBConnectionString = "";
            string strSiteUrl = "";

            // The farm properties are read under elevated privileges so the current user's rights
            // don't limit access; the values are copied out through the captured locals.
            SPSecurity.RunWithElevatedPrivileges(() =>
            {
                SPFarm spFarm = SPFarm.Local;
                strDBConnectionString = spFarm.Properties[StaticStrings.SPEMDBConnectionString].ToString();
                strSiteUrl = spFarm.Properties[StaticStrings.SPEMApplicationUrl].ToString();
            });

            DxTextDBConnectionString.Text = strDBConnectionString;
            DxTextSiteUrl.Text = strSiteUrl;
            // A separate database manager is built from the farm's connection string rather than
            // the one held by CurrentAppManager.
            SPEMDatabaseManager spemDBManager = new SPEMDatabaseManager(strDBConnectionString);

            DxTextUserCount.Text = spemDBManager.GetUserCount().ToString("N0");
            DxTextFeatureCount.Text = spemDBManager.GetFeatureCount().ToString("N0");
            DxTextErrorCount.Text = spemDBManager.GetErrorCount().ToString("N0");

            #endregion
        }

        void LoadCurrentLicenseInfo()
        {
            DxTextCurrentFarmKey.Text = CurrentAppManager.FarmKey;
            // Fixed cutoff: expiry dates later than this are shown as "Full License" instead of a
            // date.
            DateTime defaultExpDate = new DateTime(946076544000000000);
            // Without a license key the WFE count and expiry fields are left blank.
            if (String.IsNullOrEmpty(CurrentAppManager.LicenseKey))
            {
                DxTextLicenseEnvKey.Text = "No License";
                DxTextLicenseWFECount.Text = "";
                DxTextLicenseProdExpDate.Text = "";
            }
            else
            {
                DxTextLicenseEnvKey.Text = CurrentAppManager.LicenseKey;
                DxTextLicenseWFECount.Text = CurrentAppManager.LicenseWFECount.ToString();
                // An expiry equal to SqlDateTime.MinValue is shown blank rather than as a date.
                if (CurrentAppManager.LicenseProdExpDate == SqlDateTime.MinValue.Value)
                {
                    DxTextLicenseProdExpDate.Text = "";
                }
                else
                {
                    if (CurrentAppManager.LicenseProdExpDate > defaultExpDate)
                        DxTextLicenseProdExpDate.Text = "Full License";
                    else
                        DxTextLicenseProdExpDate.Text = CurrentAppManager.LicenseProdExpDate.ToShortDateString();
                }
            }
        }
    }
}
