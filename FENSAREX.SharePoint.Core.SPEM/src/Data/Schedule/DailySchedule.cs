namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For DailySchedule
	/// </summary>
	[Serializable]
	public class DailySchedule : ScheduleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DailySchedule"/> class.
		/// </summary>
		/// <param name="everyXDays">Recurr every X Many Days.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		public DailySchedule(
			int everyXDays,
			DailyFrequency dailyFrequency,
			DateTime startDate,
			DateTime? endDate
			) : base(ScheduleType.Daily, everyXDays, dailyFrequency, startDate, endDate) { }

		/// <summary>
		/// Finds the first run strictly after fromDate. Days advance in steps of Interval from
		/// StartDate, so only days on that grid are candidates; a null result means the next
		/// candidate falls past EndDate.
		/// </summary>
		public override DateTime? NextRunDate(DateTime fromDate)
		{
			// Begin at the schedule's start date.
			DateTime nextRunDate = base.StartDate;

			// Spool to within 1 day.
			while (nextRunDate.Date < fromDate.Date) { nextRunDate = nextRunDate.AddDays(this.Interval); }

			// If we are here we are already within one day.
			TimeSpan? nextTime = null;

			// nextTime starts null so the first call yields the day's first time; each later call
			// gets the previous time and returns null once the day is used up, which moves the
			// date on.
			do
			{
				// Get the next time.
				nextTime = this.DailyFrequency.CalculateNextRunTime(nextTime);
				// NOTE: nextTime will be a valid value on the first loop only, 
				// if null is returned then we have no more technical run times for today, 
				// this will always happen for a OneTime run type.

				// Check if we have a nextTime value.
				if (!nextTime.HasValue)
					//// If we do not, add the interval days to the date and get out.
					nextRunDate = nextRunDate.AddDays(this.Interval);
				else
					// If we do simply add the time to the date.
					nextRunDate = nextRunDate.Date + nextTime.Value;

				// Check our schedule boundaries.
				if (nextRunDate > this.EndDate)
					// NOTE: EndDate defaults to DateTime.MaxValue if not specified.
					//// If we are beyond our boundaries, return null.
					return null;

				// Don't return this date/time if we do not have a nextTime or the newly calculated nextRunDate is before or during fromDate.
			} while (!nextTime.HasValue || nextRunDate <= fromDate);

			// If we are here then all is well.
			return nextRunDate;
		}
	}
}
