namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For WeeklySchedule
	/// </summary>
	[Serializable]
	public class WeeklySchedule : ScheduleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WeeklySchedule"/> class.
		/// </summary>
		/// <param name="everyXWeeks">Recurr every X weeks.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="daysOfWeek">The days of week.</param>
		public WeeklySchedule(
			int everyXWeeks,
			DailyFrequency dailyFrequency,
			DateTime startDate,
			DateTime? endDate,
			DayOfWeek[] daysOfWeek
			) : base(ScheduleType.Weekly, everyXWeeks, dailyFrequency, startDate, endDate)
		{
			this._DaysOfWeek = daysOfWeek;

			this._StartDateDayOfWeek = base.StartDate.DayOfWeek;
		}
		private readonly DayOfWeek[] _DaysOfWeek;
		/// <summary>
		/// Gets the days of week.
		/// </summary>
		/// <value>The days of week.</value>
		public DayOfWeek[] DaysOfWeek { get { return this._DaysOfWeek; } }

		/// <summary>
		/// Gets the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		public override DateTime? NextRunDate(DateTime fromDate)
		{
			// Begin at the schedule's start date.
			DateTime _NextRunDate = this.StartDate;

			// Spool to within 7 days.
			while (_NextRunDate.Date < fromDate.Date)
			{
				// Moves a day at a time, or jumps over skipped weeks, until it reaches fromDate's
				// day.
				_NextRunDate = GetNextRunDate(_NextRunDate);
			}

			// If we are here we are already within 7 days.
			TimeSpan? nextTime = null;

			// Also loops until the weekday is one of DaysOfWeek; an empty array ends only when
			// EndDate is passed.
			do
			{
				// Get the next time.
				nextTime = this.DailyFrequency.CalculateNextRunTime(nextTime);
				// NOTE: nextTime will be a valid value on the first loop only, 
				// if null is returned then we have no more technical run times for today, 
				// this will always happen for a OneTime run type.

				// Check if we have a nextTime value.
				if (!nextTime.HasValue)
					//// If we do not, move on to the next candidate date.
					_NextRunDate = GetNextRunDate(_NextRunDate);
				else
					// If we do simply add the time to the date.
					_NextRunDate = _NextRunDate.Date + nextTime.Value;

				// Check our schedule boundaries.
				if (_NextRunDate > this.EndDate)
					// NOTE: EndDate defaults to DateTime.MaxValue if not specified.
					//// If we are beyond our boundaries, return null.
					return null;

				// Don't return this date/time if we do not have a nextTime or the newly calculated nextRunDate is before or during fromDate or if our DOW does not match.
			} while (
				!nextTime.HasValue
				|| _NextRunDate <= fromDate
				|| !Array.Exists(this._DaysOfWeek, dayOfWeek => _NextRunDate.DayOfWeek == dayOfWeek)
				);

			// If we are here then all is well.
			return _NextRunDate;
		}
		private readonly DayOfWeek _StartDateDayOfWeek;
		/// <summary>
		/// Gets the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		private DateTime GetNextRunDate(DateTime fromDate)
		{
			// This is the day before the start's weekday, the last day of each scheduled week; for
			// a Sunday start it is Saturday.
			DayOfWeek dayOfWeek = this._StartDateDayOfWeek == DayOfWeek.Sunday ? DayOfWeek.Saturday : this._StartDateDayOfWeek - 1;
			// Within the week it steps a day at a time; from the week's last day it skips the idle
			// weeks. For example, with Interval 2 that step is 8 days.
			return fromDate.AddDays(
					fromDate.DayOfWeek != dayOfWeek
					? 1
					: (Interval - 1) * 7 + 1
				);

		}
	}
}
