/*
 * Maps LINQ to SQL rows for feature schedules and schedule history into the extended objects used
 * by the rest of the code, through Convert extension methods. The feature schedule conversion
 * copies the scalar columns and casts stored integers to enums. It then builds a daily frequency
 * from second-of-day columns, picks a schedule class by frequency type, and copies bookkeeping
 * fields onto that schedule. ConvertDaysOfWeek decodes the weekly day bitmask. Both conversions
 * return null for a null input, so callers can chain them directly after FirstOrDefault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    internal static class LinqExtensions
    {
        #region FeatureSchedule

        /// <summary>
        /// Converts a FeatureSchedule instance to an ExtendedFeatureSchedule.
        /// </summary>
        /// <param name="linqFeatureSchedule">The linq feature schedule.</param>
        /// <returns></returns>
        internal static ExtendedFeatureSchedule Convert(this FeatureSchedule linqFeatureSchedule)
        {
            // A null row yields null, but a non-null row must have its Feature and User
            // associations present, because the initializer below reads Title, Login, DisplayName
            // and ReportUrl through them.
            if (linqFeatureSchedule == null) return null;

            // A null LastRunOutcome column becomes 0 through GetValueOrDefault, and that 0 is then
            // cast to the outcome enum.
            var fs = new ExtendedFeatureSchedule
                         {
                             FeatureScheduleId = linqFeatureSchedule.ScheduleId,
                             FeatureId = linqFeatureSchedule.FeatureId,
                             FeatureTitle = linqFeatureSchedule.Feature.Title,
                             Owner = linqFeatureSchedule.User.Login,
                             OwnerDisplayName = linqFeatureSchedule.User.DisplayName,
                             ReportUrl = linqFeatureSchedule.Feature.ReportUrl,
                             ReportFormat = (ReportExportFormat)linqFeatureSchedule.ReportFormat,
                             ReportSessionId = linqFeatureSchedule.ReportSessionId,
                             DestinationType = (FeatureScheduleDestinationType)linqFeatureSchedule.DestinationType,
                             DestinationAddress = linqFeatureSchedule.DestinationAddress,
                             Status = (FeatureScheduleStatus)linqFeatureSchedule.Status,
                             LastRunOutcome = (ScheduledReportOutcome)linqFeatureSchedule.LastRunOutcome.GetValueOrDefault(),
                         };

            // create the internal daily frequency
            var dailyFrequency = DailyFrequency.BuildDailyFrequency(((DailyFrequencyType)linqFeatureSchedule.FreqSubdayType), linqFeatureSchedule.FreqSubdayInterval, TimeSpan.FromSeconds(linqFeatureSchedule.ActiveStartTime), TimeSpan.FromSeconds(linqFeatureSchedule.ActiveEndTime));

            // build the schedule
            var startDate = linqFeatureSchedule.ActiveStartDate;
            var endDate = linqFeatureSchedule.ActiveEndDate;
            var freqInterval = linqFeatureSchedule.FreqInterval;
            var recurrenceFactor = linqFeatureSchedule.FreqRecurrenceFactor;

            // FreqType must be one of the four handled values, because the assignments after the
            // switch read fs.Schedule and expect this switch to have set it.
            switch ((ScheduleType)linqFeatureSchedule.FreqType)
            {
                case ScheduleType.OneTime:
                    // A one-time run fires once, at the start date plus the daily frequency's
                    // start time.
                    fs.Schedule = new OneTimeSchedule(startDate.Add(dailyFrequency.StartTime));
                    break;

                case ScheduleType.Daily:
                    // Daily schedules step by FreqInterval, while weekly and monthly schedules
                    // step by FreqRecurrenceFactor.
                    fs.Schedule = new DailySchedule(freqInterval, dailyFrequency, startDate, endDate);
                    break;

                case ScheduleType.Weekly:
                    // For weekly schedules, FreqInterval holds a bitmask of days rather than a
                    // count.
                    fs.Schedule = new WeeklySchedule(recurrenceFactor, dailyFrequency, startDate, endDate, ConvertDaysOfWeek(freqInterval));
                    break;

                case ScheduleType.Monthly:
                    // A zero relative interval passes FreqInterval as a plain number. A non-zero
                    // one casts the relative interval to MonthlyFrequencyEnum and reinterprets
                    // FreqInterval as a MonthlyFrequencyDayOfWeek.
                    if (linqFeatureSchedule.FreqRelativeInterval == 0) // standard
                        fs.Schedule = new MonthlySchedule(recurrenceFactor, freqInterval, dailyFrequency, startDate, endDate);
                    else // relative
                        fs.Schedule = new MonthlySchedule(recurrenceFactor, (MonthlyFrequencyEnum)linqFeatureSchedule.FreqRelativeInterval, (MonthlyFrequencyDayOfWeek)freqInterval, dailyFrequency, startDate, endDate);

                    break;

            }

            // Identity, ownership, enabled state and run timestamps live on the schedule object as
            // well, so they are copied after the concrete type is chosen.
            fs.Schedule.ScheduleId = linqFeatureSchedule.ScheduleId;
            fs.Schedule.Owner = linqFeatureSchedule.User.Login;
            fs.Schedule.Enabled = linqFeatureSchedule.Enabled;
            fs.Schedule.Name = linqFeatureSchedule.Name;
            fs.Schedule.Description = linqFeatureSchedule.Description;
            fs.Schedule.DateCreated = linqFeatureSchedule.DateCreated;
            fs.Schedule.DateModified = linqFeatureSchedule.DateModified;
            fs.Schedule.LastRun = linqFeatureSchedule.LastRun;
            fs.Schedule.NextRun = linqFeatureSchedule.NextRun;

            return fs;
        }

        /// <summary>
        /// Converts a bitwise integer to an array of DayOfWeek enums.
        /// </summary>
        /// <param name="dayOfWeekInteger">The day of week integer.</param>
        /// <returns></returns>
        private static DayOfWeek[] ConvertDaysOfWeek(int dayOfWeekInteger)
        {
            var daysOfWeek = new List<DayOfWeek>();

            // Enum.GetValues returns the days in numeric order, Sunday (0) through Saturday (6),
            // so the array comes back in that order.
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Bit n stands for DayOfWeek value n. For example, 34 (binary 100010) sets bits 1
                // and 5, giving Monday and Friday. Bits above 6 are ignored, and an input of 0
                // gives an empty array.
                if ((dayOfWeekInteger & (1 << (int)dayOfWeek)) != 0)
                    daysOfWeek.Add(dayOfWeek);
            }

            return daysOfWeek.ToArray();
        }

        #endregion FeatureSchedule

        #region ScheduleHistory

        /// <summary>
        /// Converts a ScheduleHistory instance to an ExtendedScheduleHistory.
        /// </summary>
        /// <param name="linqScheduleHistory">The linq schedule history.</param>
        /// <returns></returns>
        internal static ExtendedScheduleHistory Convert(this ScheduleHistory linqScheduleHistory)
        {
            // A null row yields null, which matches the FeatureSchedule overload.
            if (linqScheduleHistory == null) return null;

            // Duration is stored as whole seconds, so a stored value of 90 becomes a TimeSpan of 1
            // minute 30 seconds.
            return new ExtendedScheduleHistory
                       {
                           ScheduleHistoryId = linqScheduleHistory.ScheduleHistoryId,
                           ScheduleId = linqScheduleHistory.ScheduleId,
                           ExecutionDate = linqScheduleHistory.ExecutionDate,
                           Outcome = (ScheduledReportOutcome)linqScheduleHistory.Outcome,
                           Duration = TimeSpan.FromSeconds(linqScheduleHistory.Duration),
                           Message = linqScheduleHistory.Message,
                       };
        }

        #endregion ScheduleHistory
    }
}
