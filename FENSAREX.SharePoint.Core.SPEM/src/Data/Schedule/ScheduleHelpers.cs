/*
 * Describes recurring job schedules. A DailyFrequency says when within a day a run happens, and a
 * ScheduleBase says on which days, holding a DailyFrequency along with a date range and run
 * bookkeeping. BuildDailyFrequency picks the concrete frequency from its type, and
 * CalculateNextRunTime steps from the start time by the interval in minutes to find the next slot
 * after a given time. ScheduleBase subclasses supply NextRunDate, while the base builds readable
 * text from the schedule type, interval and daily frequency, casting itself to the weekly or
 * monthly subclass when needed. Both hierarchies list their subclasses for data contract
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Runtime.Serialization;


namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
    /// <summary>
    /// KnownType names the static method below. A new subclass must be added to that method's list,
    /// or serializing it through this base type fails.
    /// </summary>
    [Serializable]
    [KnownType("GetServiceModelKnownTypes")]
    public abstract class DailyFrequency
    {
        private readonly DailyFrequencyType _DailyFrequenceType;
        private readonly TimeSpan _StartTime;
        private readonly TimeSpan _EndTime;
        /// <summary>
        /// Counted in minutes, because CalculateNextRunTime adds it as minutes. The three-argument
        /// constructor leaves it 0.
        /// </summary>
        private readonly int _Interval;

        internal DailyFrequency(DailyFrequencyType dailyFrequenceType, TimeSpan startTime, TimeSpan endTime)
        {
            _DailyFrequenceType = dailyFrequenceType;
            _StartTime = startTime;
            _EndTime = endTime;
        }

        internal DailyFrequency(DailyFrequencyType dailyFrequenceType, int interval, TimeSpan startTime, TimeSpan endTime)
            : this(dailyFrequenceType, startTime, endTime)
        {
            _Interval = interval;
        }

        public DailyFrequencyType DailyFrequenceType { get { return _DailyFrequenceType; } }
        public TimeSpan StartTime { get { return _StartTime; } }
        public TimeSpan EndTime { get { return _EndTime; } }
        public int Interval { get { return _Interval; } }

        /// <summary>
        /// Once ignores interval and endTime. Any type value other than the three handled throws
        /// NotImplementedException.
        /// </summary>
        public static DailyFrequency BuildDailyFrequency(DailyFrequencyType dailyFrequencyType, int interval, TimeSpan startTime, TimeSpan endTime)
        {
            switch (dailyFrequencyType)
            {
                case DailyFrequencyType.Once:
                    return new OneTimeFrequency(startTime);
                case DailyFrequencyType.Minutes:
                    return new MinutesFrequency(interval, startTime, endTime);
                case DailyFrequencyType.Hourly:
                    return new HourlyFrequency(interval, startTime, endTime);
                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Returns the first slot strictly after fromTime. E.g. start 08:00, interval 15, end 09:00
        /// and fromTime 08:20 step through 08:15 to 08:30. fromTime 08:50 gives 09:00, and fromTime
        /// 09:00 gives null because 09:15 passes the end.
        /// </summary>
        internal virtual TimeSpan? CalculateNextRunTime(TimeSpan? fromTime)
        {
            // A missing time, or one before the window starts, gets the start time itself; a
            // fromTime equal to StartTime moves on to the next slot.
            if (!fromTime.HasValue || fromTime.Value < StartTime)
                return StartTime;
            var nextTime = StartTime;

            do
            {
                nextTime = nextTime.Add(new TimeSpan(0, 0, Interval, 0));
                // The end time is inclusive: a slot exactly at EndTime is still returned.
                if (nextTime > EndTime)
                    return null;
            } while (nextTime <= fromTime);
            return nextTime;
        }

        /// <summary>
        /// Found by name through the KnownType attribute, so renaming it breaks serialization of
        /// the subclasses.
        /// </summary>
        static IEnumerable<Type> GetServiceModelKnownTypes()
        {
            return new Type[] { typeof(HourlyFrequency), typeof(MinutesFrequency), typeof(OneTimeFrequency) };
        }
    }


    [Serializable]
    [KnownType("GetServiceModelKnownTypes")]
    public abstract class ScheduleBase
    {
        /// <summary>
        /// Step between run days. GetScheduleInterval reads it as days, weeks or months depending
        /// on the schedule type.
        /// </summary>
        private readonly int _Interval;
        private readonly DailyFrequency _DailyFrequency;
        /// <summary>
        /// The defaults are the SqlDateTime limits, so a schedule with no range given stays within
        /// the SQL datetime range.
        /// </summary>
        private readonly DateTime _StartDate = (DateTime)SqlDateTime.MinValue;
        private readonly DateTime _EndDate = (DateTime)SqlDateTime.MaxValue;
        private readonly ScheduleType _ScheduleType;

        #region  Mutable Properties

        private int _ScheduleId;
        private bool _Enabled = true;
        private string _Name = string.Empty;
        private string _Description = string.Empty;
        private string _Owner = string.Empty;
        /// <summary>
        /// Cache for ScheduleTypeDescriptionLong.
        /// </summary>
        private string _ScheduleTypeDescription;

        private DateTime? _LastRun;
        private DateTime? _NextRun;

        private DateTime _DateCreated;
        private DateTime _DateModified;
        #endregion  Mutable Properties

        /// <summary>
        /// Created and modified times start equal, in UTC.
        /// </summary>
        internal ScheduleBase(ScheduleType scheduleType, int interval, DailyFrequency dailyFrequency)
        {
            _ScheduleType = scheduleType;
            _Interval = interval;
            _DailyFrequency = dailyFrequency;
            _DateModified = _DateCreated = DateTime.UtcNow;
        }

        /// <summary>
        /// The start date is cut to midnight, while the end date keeps its time. A null end date
        /// leaves the SqlDateTime maximum.
        /// </summary>
        internal ScheduleBase(ScheduleType scheduleType, int interval, DailyFrequency dailyFrequency, DateTime startDate, DateTime? endDate)
            : this(scheduleType, interval, dailyFrequency)
        {
            _StartDate = startDate.Date;
            if (endDate.HasValue)
                _EndDate = endDate.Value;
        }

        /// <summary>
        /// Separate from ScheduleId; both are plain settable ints.
        /// </summary>
        public int Id { get; set; }

        public int Interval { get { return _Interval; } }
        public DailyFrequency DailyFrequency { get { return _DailyFrequency; } }
        public DateTime StartDate { get { return _StartDate; } }
        public DateTime EndDate { get { return _EndDate; } }


        public ScheduleType ScheduleType { get { return _ScheduleType; } }
        public string ScheduleTypeDescriptionShort
        {
            get
            {
                if (ScheduleType == ScheduleType.OneTime)
                    return "One Time";
                return ScheduleType.ToString();
            }
        }

        public string ScheduleTypeDescriptionLong
        {
            get
            {
                // The text is built on first read and cached, and the times in it use the culture
                // current at that moment.
                if (_ScheduleTypeDescription == null)
                    if (ScheduleType == ScheduleType.OneTime)
                        _ScheduleTypeDescription = string.Format("One Time: {0}", GetScheduleDailyFrequency());
                    else
                        _ScheduleTypeDescription = string.Format("{0}: {1} {2}", ScheduleType, GetScheduleInterval(), GetScheduleDailyFrequency());
                return _ScheduleTypeDescription;
            }
        }


        #region Mutable Members
        public int ScheduleId { get { return _ScheduleId; } set { _ScheduleId = value; } }
        public bool Enabled { get { return _Enabled; } set { _Enabled = value; } }

        public string Enabled_YN
        {
            get
            {
                if (_Enabled == false)
                    return "No";
                else
                    return "Yes";
            }
        }

        public string Name { get { return _Name; } set { _Name = value; } }
        public string Description { get { return _Description; } set { _Description = value; } }
        public string Owner { get { return _Owner; } set { _Owner = value; } }

        public DateTime? LastRun { get { return _LastRun; } set { _LastRun = value; } }
        /// <summary>
        /// Converts with ToLocalTime, which treats a value of unspecified kind as UTC.
        /// </summary>
        public DateTime? LastRunLocal
        {
            get
            {
                if (LastRun == null)
                    return null;
                else
                    return _LastRun.Value.ToLocalTime();
            }
        }

        public DateTime? NextRun { get { return _NextRun; } set { _NextRun = value; } }

        public DateTime DateCreated { get { return _DateCreated; } set { _DateCreated = value; } }
        public DateTime DateCreatedLocal { get { return _DateCreated.ToLocalTime(); } }

        public DateTime DateModified { get { return _DateModified; } set { _DateModified = value; } }
        public DateTime DateModifiedLocal { get { return _DateModified.ToLocalTime(); } }
        #endregion


        /// <summary>
        /// Casts this object to WeeklySchedule or MonthlySchedule according to ScheduleType, so a
        /// subclass whose type value disagrees throws InvalidCastException. OneTime and any type
        /// not listed give an empty string.
        /// </summary>
        public string GetScheduleInterval()
        {
            var localScheduleInterval = string.Empty;
            switch (this.ScheduleType)
            {
                case ScheduleType.Daily:
                    localScheduleInterval =
                        Interval == 1 ? "every day" : string.Format("every {0} days", Interval);
                    break;
                case ScheduleType.Weekly:
                    var weeklySchedule = (WeeklySchedule)this;
                    localScheduleInterval = Interval == 1
                        ? "every week on " : string.Format("every {0} weeks on ", Interval);

                    // Joins days with ", " and puts " and " before the last one. E.g. three days
                    // whose text is Monday, Wednesday, Friday, with interval 2, give "every 2
                    // weeks on Monday, Wednesday and Friday".
                    for (int i = 0; i < weeklySchedule.DaysOfWeek.Length; i++)
                    {
                        if (i > 0)
                            if (i == weeklySchedule.DaysOfWeek.Length - 1)
                                localScheduleInterval += " and ";
                            else
                                localScheduleInterval += ", ";
                        localScheduleInterval += weeklySchedule.DaysOfWeek[i];
                    }

                    break;
                case ScheduleType.Monthly:
                    var monthlySchedule = (MonthlySchedule)this;
                    // A set DayOfMonth takes precedence over the weekday pattern: DayOfMonth 15
                    // with interval 3 gives "day 15 of every 3 months".
                    if (monthlySchedule.DayOfMonth != null)
                        localScheduleInterval = string.Format("day {0}", monthlySchedule.DayOfMonth.Value);
                    else
                        localScheduleInterval = string.Format("the {0} {1}", monthlySchedule.GetMonthlyFrequencyDisplayString(), monthlySchedule.GetMonthlyDayOfTheWeekDisplayString());
                    if (monthlySchedule.Interval == 1)
                        localScheduleInterval += " of every month";
                    else
                        localScheduleInterval += string.Format(" of every {0} months", monthlySchedule.Interval);
                    break;
            }
            return localScheduleInterval;

        }

        /// <summary>
        /// Returns intra-day schedule description.
        /// For example "every 10 minute(s) starting at 10:20 AM ending at 11:59 PM"
        /// or "at 6:18 PM"
        /// </summary>
        public string GetScheduleDailyFrequency()
        {
            var dailyFrequencyString = string.Empty;
            DateTime startTimeTime, endTimeTime;

            // Adds the TimeSpan to today's midnight only so the time of day can be formatted with
            // ToShortTimeString.
            var startTime = DateTime.Today;
            startTimeTime = startTime.Add(DailyFrequency.StartTime);

            switch (DailyFrequency.DailyFrequenceType)
            {
                case DailyFrequencyType.Once:
                    dailyFrequencyString = string.Format("at {0}", startTimeTime.ToShortTimeString());
                    break;
                case DailyFrequencyType.Minutes:
                    var endTime = DateTime.Today;
                    endTimeTime = endTime.Add(DailyFrequency.EndTime);
                    dailyFrequencyString = string.Format("every {0} minute(s) starting at {1} ending at {2}", DailyFrequency.Interval, startTimeTime.ToShortTimeString(), endTimeTime.ToShortTimeString());
                    break;
                case DailyFrequencyType.Hourly:
                    endTime = DateTime.Today;
                    endTimeTime = endTime.Add(DailyFrequency.EndTime);
                    // Interval is stored in minutes, so hours are Interval / 60 with integer
                    // division: 120 shows 2 and 90 shows 1. Any unhandled type leaves the empty
                    // string.
                    dailyFrequencyString = string.Format("every {0} hour(s) starting at {1} ending at {2}", DailyFrequency.Interval / 60, startTimeTime.ToShortTimeString(), endTimeTime.ToShortTimeString());
                    break;
            }
            return dailyFrequencyString;
        }

        /// <summary>
        /// Each subclass computes the next run from fromDate, and the nullable result lets it
        /// report that there is none.
        /// </summary>
        public abstract DateTime? NextRunDate(DateTime fromDate);

        static IEnumerable<Type> GetServiceModelKnownTypes()
        {
            return new Type[] { typeof(OneTimeSchedule), typeof(DailySchedule), typeof(WeeklySchedule), typeof(MonthlySchedule) };
        }

        /// <summary>
        /// Runs before members are read. Deserialization skips constructors and field initializers,
        /// so a member absent from the data keeps its type default, e.g. _Enabled becomes false
        /// rather than true.
        /// </summary>
        [OnDeserializing]
        void SetOptionalFields(StreamingContext sc)
        {
            //Empty as this is to handle any deserialization problems with missed properties in DataContacts
        }
    }
}
