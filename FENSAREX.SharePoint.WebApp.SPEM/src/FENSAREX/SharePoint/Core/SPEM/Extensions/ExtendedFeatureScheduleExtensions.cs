/*
 * Reports whether the report session data that the SPEM database holds for a schedule and the
 * given feature key is permissions-snapshot data.
 */
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class ExtendedFeatureScheduleExtensions
    {
        public static bool IsPermissionsSnapshotSchedule(this ExtendedFeatureSchedule extendedFeatureSchedule, ApplicationManager applicationManager, string featureKey)
        {
            return applicationManager.SPEMDatabaseManager.GetSessionData(extendedFeatureSchedule.ReportSessionId, featureKey) is PermissionsSnapshotSessionData;
        }
    }
}
