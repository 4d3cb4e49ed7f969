/*
 * Static data-access helpers read, save, delete and disable feature schedule rows through a LINQ
 * to SQL data context from GetSPEMRepositoryDataContext. Each method opens its own context in a
 * using block, and queries are deferred, so rows are read and converted into lists or id lists
 * before the context is disposed. SaveFeatureSchedule flattens a schedule object into frequency,
 * time and report columns. GetPendingSchedules finds rows due to run, and the grooming and disable
 * methods change matching rows one at a time, submitting after each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    internal class FeatureScheduleEntity : EntityBase
    {
        /// <summary>
        /// Takes the first row whose ScheduleId matches and hands it to Convert; when no row
        /// matches, FirstOrDefault yields null and that null is what Convert receives.
        /// </summary>
        public static ExtendedFeatureSchedule GetFeatureSchedule(int scheduleId)
        {
            using (var db = GetSPEMRepositoryDataContext())
            {
                var featureSchedule = db.FeatureSchedules
                    .FirstOrDefault(fs => fs.ScheduleId == scheduleId);
                return featureSchedule.Convert();
            }
        }

        /// <summary>
        /// The table is enumerated and converted inside the using block because the query is
        /// deferred and cannot run after the context is disposed.
        /// </summary>
        public static List<ExtendedFeatureSchedule> GetAllFeatureSchedules()
        {
            var featureSchedules = new List<ExtendedFeatureSchedule>();

            using (var db = GetSPEMRepositoryDataContext())
            {
                foreach (var featureSchedule in db.FeatureSchedules)
                {
                    featureSchedules.Add(featureSchedule.Convert());
                }
            }

            return featureSchedules;
        }

        /// <summary>
        /// Keeps only schedules whose owner login matches and whose owner still has a UserFeatures
        /// row for the schedule's FeatureId, so schedules for features the user no longer holds are
        /// left out.
        /// </summary>
        public static List<ExtendedFeatureSchedule> GetFeatureSchedulesByOwner(string owner)
        {
            var featureSchedules = new List<ExtendedFeatureSchedule>();

            using (var db = GetSPEMRepositoryDataContext())
            {
                var schedules = db.FeatureSchedules.Where(
                    fs => fs.User.Login == owner &&
                          fs.User.UserFeatures.Any(uf => uf.FeatureID == fs.FeatureId));
                    
                foreach (var featureSchedule in schedules)
                {
                    featureSchedules.Add(featureSchedule.Convert());
                }
            }

            return featureSchedules;
        }

        /// <summary>
        /// Unlike GetFeatureSchedulesByOwner, this filter does not check UserFeatures, so it
        /// returns matching schedules even when the owner no longer holds the feature.
        /// </summary>
        public static List<ExtendedFeatureSchedule> GetFeatureSchedulesByOwnerAndFeature(string owner, int featureId)
        {
            var featureSchedules = new List<ExtendedFeatureSchedule>();

            using (var db = GetSPEMRepositoryDataContext())
            {
                var schedules = db.FeatureSchedules.Where(
                    fs => fs.User.Login == owner &&
                          fs.FeatureId == featureId);

                foreach (var featureSchedule in schedules)
                {
                    featureSchedules.Add(featureSchedule.Convert());
                }
            }

            return featureSchedules;
        }

        /// <summary>
        /// Upserts one schedule. If no row has a ScheduleId equal to FeatureScheduleId, a new row
        /// is queued for insert, and every column is then overwritten from the argument before a
        /// single SubmitChanges.
        /// </summary>
        public static void SaveFeatureSchedule(ExtendedFeatureSchedule featureSchedule)
        {
            using (SPemRepositoryDataContext db = GetSPEMRepositoryDataContext())
            {
                FeatureSchedule dbFS =
                    db.FeatureSchedules.FirstOrDefault(fs => fs.ScheduleId == featureSchedule.FeatureScheduleId);

                if (dbFS == null)
                {
                    dbFS = new FeatureSchedule();
                    db.FeatureSchedules.InsertOnSubmit(dbFS);
                }
                
                var schedule = featureSchedule.Schedule;
                var user = db.Users.FirstOrDefault(u => u.Login == featureSchedule.Owner);
                // An unknown owner throws before SubmitChanges, so a newly queued row is never
                // written and is dropped when the context is disposed.
                if(user == null)
                {
                    throw new Exception(string.Format("Owner {0} is not recognized as a valid user in the Users table.", featureSchedule.Owner));
                }

                dbFS.ScheduleId = schedule.ScheduleId;
                dbFS.User = user;
                dbFS.Enabled = schedule.Enabled;
                dbFS.Name = schedule.Name;
                dbFS.Description = schedule.Description;

                // Only the date part of the start and end dates is kept. Daily start and end times
                // are stored as whole seconds since midnight, so 13:30 becomes 48600 and any
                // fractional second is cut off.
                dbFS.ActiveStartDate = schedule.StartDate.Date;
                dbFS.ActiveEndDate = schedule.EndDate.Date;
                dbFS.ActiveStartTime = (int)schedule.DailyFrequency.StartTime.TotalSeconds;
                dbFS.ActiveEndTime = (int)schedule.DailyFrequency.EndTime.TotalSeconds;

                dbFS.LastRun = schedule.LastRun;
                // NextRun is computed from local DateTime.Now, which matches the local-time
                // comparison in GetPendingSchedules.
                dbFS.NextRun = schedule.NextRunDate(DateTime.Now);
                dbFS.DateCreated = schedule.DateCreated;
                dbFS.DateModified = schedule.DateModified;
                
                // The stored type decides how the frequency columns are read back. Daily uses
                // FreqInterval as the day interval. Weekly uses FreqInterval as a day bitmask and
                // FreqRecurrenceFactor as the week interval. Monthly uses FreqRecurrenceFactor as
                // the month interval. Any other type leaves these columns unchanged.
                dbFS.FreqType = (int)schedule.ScheduleType;

                switch (schedule.ScheduleType)
                {
                    case ScheduleType.Daily: 
                        var daily = (DailySchedule)schedule;
                        dbFS.FreqInterval = daily.Interval;
                        break;

                    case ScheduleType.Weekly: 
                        var weekly = (WeeklySchedule)schedule;
                        dbFS.FreqInterval = ConvertDaysOfWeek(weekly.DaysOfWeek);
                        dbFS.FreqRecurrenceFactor = weekly.Interval;
                        break;

                    case ScheduleType.Monthly: 
                        var monthly = (MonthlySchedule)schedule;
                        dbFS.FreqRecurrenceFactor = monthly.Interval;
                        // With no day of week, FreqInterval holds the day of month. Otherwise it
                        // holds the day of week, and FreqRelativeInterval holds the relative
                        // position. FreqRelativeInterval is not written in the day-of-month
                        // branch, so an existing row keeps its old value.
                        if (monthly.MonthlyDayOfWeek == null)
                        {
                            dbFS.FreqInterval = (int)monthly.DayOfMonth;
                        }
                        else
                        {
                            dbFS.FreqInterval = (int)monthly.MonthlyDayOfWeek;
                            dbFS.FreqRelativeInterval = (int)monthly.MonthlyFrequency;
                        }
                        break;
                }

                dbFS.FreqSubdayType = (int)(schedule.DailyFrequency.DailyFrequenceType);
                dbFS.FreqSubdayInterval = schedule.DailyFrequency.Interval;

                dbFS.FeatureId = featureSchedule.FeatureId;
                dbFS.ReportFormat = (int)featureSchedule.ReportFormat;
                dbFS.ReportSessionId = featureSchedule.ReportSessionId;
                dbFS.DestinationType = (int)featureSchedule.DestinationType;
                dbFS.DestinationAddress = featureSchedule.DestinationAddress;

                dbFS.Status = (int)featureSchedule.Status;
                dbFS.LastRunOutcome = (int)featureSchedule.LastRunOutcome;

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Builds a bitmask with one bit per DayOfWeek value, from Sunday as bit 0 to Saturday as
        /// bit 6. Monday and Wednesday give 2 + 8 = 10, and an empty array gives 0. Because bits
        /// are added rather than ORed, a repeated day is counted twice: Monday twice gives 4, which
        /// is Tuesday's bit.
        /// </summary>
        private static int ConvertDaysOfWeek(DayOfWeek[] dayOfWeekArray)
        {
            int rtnValue = 0;
            foreach (var dayOfWeek in dayOfWeekArray)
            {
                rtnValue += 1 << (int)dayOfWeek;
            }

            return rtnValue;
        }

        /// <summary>
        /// The schedule's history rows and session are queued for deletion along with the schedule,
        /// and all three go in one SubmitChanges. An unknown id does nothing.
        /// </summary>
        public static void DeleteFeatureSchedule(int scheduleId)
        {
            using (SPemRepositoryDataContext db = GetSPEMRepositoryDataContext())
            {
                var dbFS = db.FeatureSchedules.FirstOrDefault(fs => fs.ScheduleId == scheduleId);

                if (dbFS != null)
                {
                    db.ScheduleHistories.DeleteAllOnSubmit(dbFS.ScheduleHistories);
                    db.Sessions.DeleteOnSubmit(dbFS.Session);
                    db.FeatureSchedules.DeleteOnSubmit(dbFS);
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// A row is due when it is enabled, its NextRun is at or before local now, and its status
        /// is not Running, which keeps a schedule that is already running from being picked up
        /// again. A null NextRun never satisfies the comparison. Only ids are returned.
        /// </summary>
        public static List<int> GetPendingSchedules()
        {
            List<int> pendingSchedules;
            using (var db = GetSPEMRepositoryDataContext())
            {
                pendingSchedules = db.FeatureSchedules
                    .Where(fs => fs.Enabled &&
                            fs.NextRun <= DateTime.Now &&
                            fs.Status != (int)FeatureScheduleStatus.Running)
                    .Select(fs => fs.ScheduleId)
                    .ToList();
            }
            return pendingSchedules;
        }

        /// <summary>
        /// Returns every value stored under the timeout key as raw strings. The list may be empty
        /// or hold several entries, and parsing is left to the caller.
        /// </summary>
        public static List<string> GetObjectPermissionReportTimeOutValues()
        {
            List<string> ObjectPermissionReportTimeOut;
            using (var db = GetSPEMRepositoryDataContext())
            {
                ObjectPermissionReportTimeOut = db.Properties.Where(T=>T.PropKey.Equals("DefaultObjectPermissionsReportTimeout")).Select(T=>T.PropValue).ToList();
            }
            return ObjectPermissionReportTimeOut;
        }

        public static void GroomFeatureSchedules()
        {
            using (var db = GetSPEMRepositoryDataContext())
            {
                var groomRetentionPropValue = db.Properties.Where(p => p.PropKey == "GroomingDaysToRetain").Select(p => p.PropValue).FirstOrDefault();
                // A missing, empty, non-numeric, zero or negative retention value leaves groomDays
                // at 0 or below, and grooming is skipped. TryParse writes 0 on failure.
                var groomDays = 0;
                if (!string.IsNullOrEmpty(groomRetentionPropValue))
                {
                    Int32.TryParse(groomRetentionPropValue, out groomDays);
                }

                if (groomDays <= 0)
                {
                    return;
                }

                // With a retention of 30, a schedule is removed only when it has no NextRun and
                // its LastRun is at least 30 days before the current UTC time.
                var groomDate = DateTime.UtcNow.AddDays(-groomDays);
                var deleteSchedules = db.FeatureSchedules.Where(fs => fs.NextRun == null && fs.LastRun <= groomDate);

                // Count() runs the query against the database, the log message runs it again, and
                // the foreach runs it a third time.
                if (deleteSchedules.Count() == 0)
                {
                    return;
                }

                Logger.Instance.Info(string.Format("GroomFeatureSchedules found {0} schedules to delete.", deleteSchedules.Count()));

                foreach (var dFS in deleteSchedules)
                {
                    db.Sessions.DeleteOnSubmit(dFS.Session);
                    db.ScheduleHistories.DeleteAllOnSubmit(dFS.ScheduleHistories);
                    db.FeatureSchedules.DeleteOnSubmit(dFS);

                    Logger.Instance.Info(string.Format("GroomFeatureSchedules is deleting schedule {0} and all related history and session records.", dFS.ScheduleId));

                    // Submitting inside the loop commits each schedule's deletion separately, so a
                    // failure partway through keeps the deletions already made.
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Disables every enabled schedule owned by the user with this id and stamps DateModified
        /// in UTC. Returns early when there is nothing to disable, and changes are submitted one
        /// schedule at a time.
        /// </summary>
        internal static void DisableAllSchedulesByUserId(int userId)
        {
            using (SPemRepositoryDataContext db = GetSPEMRepositoryDataContext())
            {
                var dbFS = db.FeatureSchedules.Where(fs => fs.User.UserID == userId && fs.Enabled == true);

                var schedCount = dbFS.Count();

                if (schedCount == 0)
                {
                    return;
                }

                // The login is looked up only so it can appear in the log message. It may be null
                // if no user has this id.
                var ownerId = db.Users.Where(u=>u.UserID == userId).Select(u=>u.Login).FirstOrDefault();

                Logger.Instance.Info(string.Format("DisableAllSchedulesByUserId found {0} schedules to disable for owner {1}.", schedCount, ownerId));

                foreach (var ufs in dbFS)
                {
                    ufs.Enabled = false;
                    ufs.DateModified = DateTime.UtcNow;

                    Logger.Instance.Info(string.Format("DisableAllSchedulesByUserId is disabling schedule {0}", ufs.ScheduleId));

                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Does the same as DisableAllSchedulesByUserId, but matches the owner by login instead of
        /// by user id.
        /// </summary>
        internal static void DisableAllSchedulesByOwner(string owner)
        {
            using (SPemRepositoryDataContext db = GetSPEMRepositoryDataContext())
            {
                var dbFS = db.FeatureSchedules.Where(fs => fs.User.Login == owner && fs.Enabled);

                var schedCount = dbFS.Count();

                if (schedCount == 0)
                {
                    return;
                }

                Logger.Instance.Info(string.Format("DisableAllSchedulesByOwner found {0} schedules to disable for owner {1}.", schedCount, owner));

                foreach (var ufs in dbFS)
                {
                    ufs.Enabled = false;
                    ufs.DateModified = DateTime.UtcNow;

                    Logger.Instance.Info(string.Format("DisableAllSchedulesByOwner is disabling schedule {0}", ufs.ScheduleId));

                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Resolves the user feature to its owner's login and feature id, then disables that
        /// owner's enabled schedules for that feature only. An unknown userFeatureId returns
        /// quietly.
        /// </summary>
        internal static void DisableAllSchedulesByUserFeature(int userFeatureId)
        {
            using (SPemRepositoryDataContext db = GetSPEMRepositoryDataContext())
            {
                var userFeature = db.UserFeatures.Where(uf => uf.UserFeatureID == userFeatureId).FirstOrDefault();

                if (userFeature == null)
                {
                    return;
                }

                var owner = userFeature.User.Login;

                var dbFS = db.FeatureSchedules.Where(fs => fs.User.Login == owner && fs.FeatureId == userFeature.FeatureID && fs.Enabled);

                var schedCount = dbFS.Count();

                if (schedCount == 0)
                {
                    return;
                }
                
                Logger.Instance.Info(string.Format("DisableAllSchedulesByUserFeature found {0} schedules to disable for owner {1}.", schedCount, owner));

                foreach (var ufs in dbFS)
                {
                    ufs.Enabled = false;
                    ufs.DateModified = DateTime.UtcNow;

                    Logger.Instance.Info(string.Format("DisableAllSchedulesByUserFeature is disabling schedule {0}", ufs.ScheduleId));

                    db.SubmitChanges();
                }
            }
        }
    }
}
