/*
 * Static entry point through which other code reads, saves, deletes and grooms feature schedules
 * and schedule histories, passing each call on to FeatureScheduleEntity, ScheduleHistoryEntity or
 * SessionEntity. The static constructor reads the repository connection string from the local
 * farm's property bag once, before any member of Process is first used, and keeps it in a settable
 * static property. SaveFeatureSchedule adds its own logic before handing off: it checks required
 * values, rewrites email separators, rejects new schedules that have no future run time and stamps
 * the modification time. GroomRepository runs its two grooming steps independently and logs their
 * failures instead of throwing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENSAREX.SharePoint.Core.SPEM.Data.Entity;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public class Process
    {
        /// <summary>
        /// Holds the value read from the farm property bag under the
        /// StaticStrings.SPEMDBConnectionString key. Because the setter is public, any later
        /// assignment replaces that value for every caller in the application domain.
        /// </summary>
        public static string SPEMRepositoryConnectionString { get; set; }

        static Process()
        {
            SPFarm localFarm = SPFarm.Local;
            Hashtable localFarmPropertyBag = localFarm.Properties;
            // Runs once per application domain, on first use of Process. If anything here throws,
            // for example because the property bag lookup fails, the language surfaces it as a
            // TypeInitializationException on that use and on every later use of the class.
            SPEMRepositoryConnectionString = localFarmPropertyBag[StaticStrings.SPEMDBConnectionString].ToString();
        }

        #region FeatureScheduleEntity method wrappers

        public static ExtendedFeatureSchedule GetFeatureSchedule(int scheduleId)
        {
            return FeatureScheduleEntity.GetFeatureSchedule(scheduleId);
        }

        public static List<ExtendedFeatureSchedule> GetAllFeatureSchedules()
        {
            return FeatureScheduleEntity.GetAllFeatureSchedules();
        }

        public static List<ExtendedFeatureSchedule> GetFeatureSchedulesByOwner(string owner)
        {
            return FeatureScheduleEntity.GetFeatureSchedulesByOwner(owner);
        }

        public static List<ExtendedFeatureSchedule> GetFeatureSchedulesByOwnerAndFeature(string owner, int featureId)
        {
            return FeatureScheduleEntity.GetFeatureSchedulesByOwnerAndFeature(owner, featureId);
        }

        public static void SaveFeatureSchedule(ExtendedFeatureSchedule featureSchedule)
        {
            #region Validation
            // Make sure we have all the necessary values
            string missingValue = null;

            // The checks run in a fixed order and stop at the first gap, so each call reports only
            // one missing value. For example, a schedule with no address and no owner reports only
            // the address. The address label depends on DestinationType, so an empty address with
            // DestinationType None is reported as a missing Document Library URL, not as a missing
            // type.
            if (String.IsNullOrEmpty(featureSchedule.DestinationAddress))
            {
                if (featureSchedule.DestinationType == FeatureScheduleDestinationType.Email)
                {
                    missingValue = "Email Address";
                }
                else
                {
                    missingValue = "Document Library URL";
                }
            }
            else if (String.IsNullOrEmpty(featureSchedule.Owner))
            {
                missingValue = "Owner";
            }
            else if (featureSchedule.ReportFormat == ReportExportFormat.None)
            {
                missingValue = "Report Format";
            }
            else if (featureSchedule.DestinationType == FeatureScheduleDestinationType.None)
            {
                missingValue = "Destination Address Type";
            }

            if (missingValue != null)
            {
                throw new ArgumentException(String.Format("The schedule cannot be created because the following required value is missing: {0}", missingValue));
            }

            if (featureSchedule.DestinationType == FeatureScheduleDestinationType.Email)
            {
                // Email recipient lists are stored comma-separated, so a list entered as "one;two"
                // is saved as "one,two". This change is applied to the caller's object before the
                // run-time check below.
                featureSchedule.DestinationAddress = featureSchedule.DestinationAddress.Replace(';', ',');
            }

            // Ensure that the next schedule date and time to run is a future date
            // but allow this requirement to be relaxed if this is just an update
            if (featureSchedule.Schedule.ScheduleId == 0)
            {
                // A ScheduleId of 0 is treated as a schedule not yet stored. If NextRunDate
                // returns null for the current local time, no run remains, and the save is
                // rejected before anything reaches the entity layer.
                if (featureSchedule.Schedule.NextRunDate(DateTime.Now) == null)
                {
                    throw new ArgumentException("The time that you specified for the schedule is in the past. You must specify at least one valid time for the schedule.");
                }
            }
            #endregion Validation

            // The stamp is set only after validation has passed, so a rejected save leaves
            // DateModified unchanged. It uses UTC, while the run-time check above uses local time.
            featureSchedule.Schedule.DateModified = DateTime.UtcNow;

            FeatureScheduleEntity.SaveFeatureSchedule(featureSchedule);
        }

        public static void DeleteFeatureSchedule(int scheduleId)
        {
            FeatureScheduleEntity.DeleteFeatureSchedule(scheduleId);
        }

        public static List<int> GetPendingSchedules()
        {
            return FeatureScheduleEntity.GetPendingSchedules();
        }

        public static List<string> GetReportTimeOut()
        {
            return FeatureScheduleEntity.GetObjectPermissionReportTimeOutValues();
        }


        /// <summary>
        /// The two overloads disable schedules either by numeric user id or by owner string, and
        /// they call different entity methods.
        /// </summary>
        internal static void DisableAllSchedulesByOwner(int userId)
        {
            FeatureScheduleEntity.DisableAllSchedulesByUserId(userId);
        }

        internal static void DisableAllSchedulesByOwner(string owner)
        {
            FeatureScheduleEntity.DisableAllSchedulesByOwner(owner);
        }

        internal static void DisableAllSchedulesByUserFeature(int userFeatureId)
        {
            FeatureScheduleEntity.DisableAllSchedulesByUserFeature(userFeatureId);
        }
        #endregion

        #region ScheduleHistoryEntity method wrappers

        public static ExtendedScheduleHistory GetScheduleHistory(int scheduleHistoryId)
        {
            return ScheduleHistoryEntity.GetScheduleHistory(scheduleHistoryId);
        }

        public static List<ExtendedScheduleHistory> GetScheduleHistoryForSchedule(int scheduleId)
        {
            return ScheduleHistoryEntity.GetScheduleHistoryForSchedule(scheduleId);
        }

        public static void SaveScheduleHistory(ExtendedScheduleHistory scheduleHistory)
        {
            ScheduleHistoryEntity.SaveScheduleHistory(scheduleHistory);
        }

        public static void DeleteScheduleHistory(int scheduleHistoryId)
        {
            ScheduleHistoryEntity.DeleteScheduleHistory(scheduleHistoryId);
        }

        public static int CreateScheduleSessionFromExistingSession(string login)
        {
            return SessionEntity.CreateScheduleSessionFromExistingSession(login);
        }

        #endregion

        public static void GroomRepository()
        {
            // Each grooming step has its own try block, so a failure while grooming schedules
            // still lets schedule histories be groomed. Errors are logged and never rethrown, so
            // callers of GroomRepository get no sign that a step failed.
            try
            {
                FeatureScheduleEntity.GroomFeatureSchedules();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("An error was encountered grooming schedules.", ex);
            }

            try
            {
                ScheduleHistoryEntity.GroomScheduleHistories();
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("An error was encountered grooming schedule histories.", ex);
            }
        }

    }
}
