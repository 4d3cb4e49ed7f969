using System;
using System.Collections.Generic;
using System.Linq;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    /// <summary>
    /// Run-history data access. Each method opens and disposes its own data context, so no tracked
    /// entity outlives a call.
    /// </summary>
    internal class ScheduleHistoryEntity : EntityBase
    {
        /// <summary>
        /// Gets the schedule history.
        /// </summary>
        /// <param name="scheduleHistoryId">The schedule history id.</param>
        /// <returns></returns>
        public static ExtendedScheduleHistory GetScheduleHistory(int scheduleHistoryId)
        {
            using (SPemRepositoryDataContext repository = GetSPEMRepositoryDataContext())
            {
                // Convert runs inside the using block. An id with no matching row returns null.
                return repository.ScheduleHistories.FirstOrDefault(sh => sh.ScheduleHistoryId == scheduleHistoryId).Convert();
            }
        }

        /// <summary>
        /// Gets the schedule history.
        /// </summary>
        public static List<ExtendedScheduleHistory> GetScheduleHistoryForSchedule(int scheduleId)
        {
            var histories = new List<ExtendedScheduleHistory>();

            using (var repository = GetSPEMRepositoryDataContext())
            {
                // The query is enumerated inside the using block because it runs lazily and needs
                // the open context. No matching rows gives an empty list.
                foreach (var history in repository.ScheduleHistories.Where(sh => sh.ScheduleId == scheduleId))
                {
                    histories.Add(history.Convert());
                }
            }

            return histories;
        }

        /// <summary>
        /// Saves a ScheduleHistory item.
        /// </summary>
        /// <param name="scheduleHistory"></param>
        public static void SaveScheduleHistory(ExtendedScheduleHistory scheduleHistory)
        {
            using (SPemRepositoryDataContext repository = GetSPEMRepositoryDataContext())
            {
                // Upsert. An id with no row inserts a new one, and the database assigns its key.
                // The passed-in object's ScheduleHistoryId is left as it was.
                var linqScheduleHistory = repository.ScheduleHistories.FirstOrDefault(sh => sh.ScheduleHistoryId == scheduleHistory.ScheduleHistoryId);
                if (linqScheduleHistory == null)
                {
                    linqScheduleHistory = new ScheduleHistory();
                    repository.ScheduleHistories.InsertOnSubmit(linqScheduleHistory);
                }
                // update the properties of the schedule history
                linqScheduleHistory.ScheduleId = scheduleHistory.ScheduleId;
                linqScheduleHistory.ExecutionDate = scheduleHistory.ExecutionDate;
                linqScheduleHistory.Outcome = (int)scheduleHistory.Outcome;
                // The cast truncates, so 1.9 seconds is stored as 1.
                linqScheduleHistory.Duration = (int)scheduleHistory.Duration.TotalSeconds;
                linqScheduleHistory.Message = scheduleHistory.Message;

                // save the changes
                repository.SubmitChanges();
            }
        }

        /// <summary>
        /// Deletes the schedule history.
        /// </summary>
        /// <param name="scheduleHistoryId">The schedule history id.</param>
        public static void DeleteScheduleHistory(int scheduleHistoryId)
        {
            using (SPemRepositoryDataContext repository = GetSPEMRepositoryDataContext())
            {
                var linqScheduleHistory = repository.ScheduleHistories.FirstOrDefault(sh => sh.ScheduleHistoryId == scheduleHistoryId);
                // An unknown id does nothing and raises no error.
                if (linqScheduleHistory != null)
                {
                    repository.ScheduleHistories.DeleteOnSubmit(linqScheduleHistory);
                    repository.SubmitChanges();
                }

            }
        }

        /// <summary>
        /// Deletes schedule histories whose execution date is more than a specified number of days ago.
        /// Using the string value of the PropValue column for GroomingDaysToRetain property.
        /// </summary>
        public static void GroomScheduleHistories()
        {
            using (SPemRepositoryDataContext repository = GetSPEMRepositoryDataContext())
            {
                // get the groomingDaysToRetain variable
                var retainDaysString = repository.Properties.Where(p => p.PropKey == "GroomingDaysToRetain").Select(p => p.PropValue).FirstOrDefault();
                // A missing, empty or non-numeric property leaves 0, because TryParse sets 0 on
                // failure. That value turns grooming off below.
                int groomingDaysToRetain=0;
                if (!String.IsNullOrEmpty(retainDaysString))
                {
                    Int32.TryParse(retainDaysString, out groomingDaysToRetain);
                }
                
                // no grooming.
                if (groomingDaysToRetain <= 0)
                {
                    return;
                }

                // get the groom date
                var groomDate = DateTime.UtcNow.AddDays(-groomingDaysToRetain);

                // grab the history items needing grooming
                var scheduleHistoriesToDelete = repository.ScheduleHistories.Where(sh => sh.ExecutionDate <= groomDate);
                // The count is a separate query, used only for the early exit and the log line.
                // The delete below enumerates the query again when it is submitted.
                var deleteCount = scheduleHistoriesToDelete.Count();

                // if none found jump out
                if (deleteCount == 0) return;

                // delete the items we found needing grooming
                Logger.Instance.Info(String.Format("GroomScheduleHistories is deleting {0} schedule histories older than {1} days.", deleteCount, groomingDaysToRetain));
                repository.ScheduleHistories.DeleteAllOnSubmit(scheduleHistoriesToDelete);

                // save the changes
                repository.SubmitChanges();
            }
        }
    }
}
