namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For MonthlySchedule
	/// </summary>
	[Serializable]
	public class MonthlySchedule : ScheduleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MonthlySchedule"/> class.
		/// <para>Called for a specific Monthly schedule, based on data a user selected on the page.</para>
		/// </summary>
		/// <param name="everyXMonths">Recurr every X Months.</param>
		/// <param name="monthlyFrequency">The Monthly Frequency.</param>
		/// <param name="monthlyFrequencyDayOfWeek">The Monthly Frequency Day of the Week.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		public MonthlySchedule(
			int everyXMonths,
			MonthlyFrequencyEnum monthlyFrequency,
			MonthlyFrequencyDayOfWeek monthlyFrequencyDayOfWeek,
			DailyFrequency dailyFrequency,
			DateTime startDate,
			DateTime? endDate
			) : base(ScheduleType.Monthly, everyXMonths, dailyFrequency, startDate, endDate)
		{
			this._MonthlyFrequency = monthlyFrequency;
			this._MonthlyFrequencyDayOfWeek = monthlyFrequencyDayOfWeek;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MonthlySchedule"/> class.
		/// <para>Called for a specific Monthly schedule, based on data a user selected on the page.</para>
		/// <para>This overload makes use of Day of Month, NOT the alternate method.</para>
		/// </summary>
		/// <param name="everyXMonths">Recurr every X Months.</param>
		/// <param name="dayOfMonth">The day of the Month to occur on.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		public MonthlySchedule(
			int everyXMonths,
			int dayOfMonth,
			DailyFrequency dailyFrequency,
			DateTime startDate,
			DateTime? endDate
			) : base(ScheduleType.Monthly, everyXMonths, dailyFrequency, startDate, endDate)
		{
			if ((dayOfMonth >= 1) && (dayOfMonth <= 31))
				this._DayOfMonth = dayOfMonth;
			else throw new ArgumentOutOfRangeException("dayOfMonth");
		}

		/// <summary>
		/// Gets the <see cref="MonthlySchedule"/> Monthly Frequency.
		/// </summary>
		/// <value>The monthly frequency.</value>
		public MonthlyFrequencyEnum? MonthlyFrequency
		{
			get { return this._MonthlyFrequency; }
		}
		private MonthlyFrequencyEnum? _MonthlyFrequency = null;

		/// <summary>
		/// Gets the <see cref="MonthlySchedule"/> Monthly Frequency day of the week.
		/// </summary>
		/// <value>The day of the week.</value>
		public MonthlyFrequencyDayOfWeek? MonthlyDayOfWeek
		{
			get { return this._MonthlyFrequencyDayOfWeek; }
		}
		private MonthlyFrequencyDayOfWeek? _MonthlyFrequencyDayOfWeek = null;

		/// <summary>
		/// Gets the day of the month to run on.
		/// </summary>
		/// <value>The day of the month.</value>
		public int? DayOfMonth
		{
			get { return this._DayOfMonth; }
		}
		private int? _DayOfMonth = null;

		/// <summary>
		/// Provides the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		/// <remarks>FromDate should generally be DateTime.Now.</remarks>
		public override DateTime? NextRunDate(DateTime fromDate)
		{
			// Walks forward from StartDate in Interval-month steps, then backs off one step, so
			// the search starts in the last stepped month that lies before fromDate.
			DateTime nextRunDate = base.StartDate;
			TimeSpan? nextTime = null;
			DateTime savedStartDate = nextRunDate;

			// NOTE: THIS ROUTINE IS NOT ALL THAT EFFICIENT. By LOOPING through and changing 
			// Months, if the CURRENT month has a different number of days then the SETTING month we 
			// encounter problems. A day for a 30 day month becomes invalid for a 31 day month.

			// =====NEXT MONTHS ROUTINE
			// This while loop gets the nextRunDate close enough that our time calculation will work.
			while (nextRunDate.Date < fromDate.Date)
			{
				savedStartDate = nextRunDate;
				nextRunDate = nextRunDate.AddMonths(this.Interval);
			}

			// Stepping back one interval keeps a fromDate late in its month from skipping a
			// qualifying day earlier in the same period.
			nextRunDate = savedStartDate;

			// If a specific day of the month was selected, use it
			if (this._DayOfMonth.HasValue)
			{
				// Clamps the chosen day to the month's length, e.g. day 31 in a 30-day month gives
				// the 30th, and day 31 in February of a leap year gives the 29th.
				nextRunDate = new DateTime(
					nextRunDate.Year,
					nextRunDate.Month,
					Math.Min(this._DayOfMonth.Value, DateTime.DaysInMonth(nextRunDate.Year, nextRunDate.Month)));
			}

			// The loop we are now in figures out the time.
			do
			{
				// Correct the day and time to match our daily settings.
				if (this._MonthlyFrequency.HasValue)
					nextRunDate = GetNextRunDate(nextRunDate);

				// The start-date check in the loop condition below matters here, because stepping
				// back one interval can land before StartDate.
				nextTime = this.DailyFrequency.CalculateNextRunTime(nextTime);
				// NOTE: nextTime will be a valid value on the first loop only, 
				// if null is returned then we have no more technical run times for today, 
				// this will always happen for a OneTime run type.

				// Check if we have a nextTime value.
				if (!nextTime.HasValue)
				{
					// If we do not, find the next appropriate day.
					nextRunDate = GetNextRunDate(nextRunDate.AddMonths(this.Interval));
				}
				else
					// If we do simply add the time to the date.
					nextRunDate = nextRunDate.Date + nextTime.Value;

				// Check our schedule boundaries.
				if (nextRunDate > this.EndDate)
					// NOTE: EndDate defaults to DateTime.MaxValue if not specified.
					// If we are beyond our boundaries, return null.
					return null;

				// Don't return this date/time if we do not have a nextTime or the newly calculated nextRunDate is before or during fromDate.
				// DON'T return a date that is before our start date.
			} while (!nextTime.HasValue || nextRunDate <= fromDate || nextRunDate < this.StartDate);

			// If we are here then all is well.
			return nextRunDate;
		}

		/// <summary>
		/// Gets the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		/// <remarks>
		/// Provides the date from which to begin, and corrects the day of the month 
		/// to match the schedule settings.
		/// </remarks>
		private DateTime GetNextRunDate(DateTime fromDate)
		{
			// If we are using an Advanced month scenario (Fist, Last, etc) then we do not care what the date is.
			if (this._DayOfMonth.HasValue)
			{
				// They have selected a specific date, so return fromDate set to that day, limited to the month's length.
				return new DateTime(
					fromDate.Year,
					fromDate.Month,
					Math.Min(this._DayOfMonth.Value, DateTime.DaysInMonth(fromDate.Year, fromDate.Month)))
					+ fromDate.TimeOfDay;
			}

			// Get the number of days in our current month.
			int monthNumDays = new DateTime(
				fromDate.Year,
				fromDate.AddMonths(1).Month,
				1)
				.AddDays(-1).Day;

			// NOTE: When Converting DayOfWeek to integer, Sunday = 0, Monday = 1, etc.
			// MonthlyFrequencyDayOfWeek is set up using this same schema, so we can use direct comparison.

			// The 'exists' variable defines our ordinal place in the month, i.e. second, last, etc.
			int exists = 0;
			// Stays MaxValue when no day of the month matches; the caller then treats that date as
			// beyond EndDate.
			DateTime foundDate = DateTime.MaxValue;
			// Loop through all of the days in our month.
			for (int day = 1; day <= monthNumDays; day++)
			{
				// Reusing fromDate as the loop cursor drops its time of day; callers add the run
				// time afterwards.
				fromDate = new DateTime(fromDate.Year, fromDate.Month, day);

				// Get a numeric value for the integer of the day of the week.
				int dayOfWeek = (int)fromDate.DayOfWeek;

				// Check if our day matches what is required.
				if (
					this._MonthlyFrequencyDayOfWeek.Value == MonthlyFrequencyDayOfWeek.Day ||
					dayOfWeek == (int)this._MonthlyFrequencyDayOfWeek.Value ||
					(this._MonthlyFrequencyDayOfWeek.Value == MonthlyFrequencyDayOfWeek.WeekDay && dayOfWeek != 6 && dayOfWeek != 0) ||
					(this._MonthlyFrequencyDayOfWeek.Value == MonthlyFrequencyDayOfWeek.WeekendDay && (dayOfWeek == 6 || dayOfWeek == 0))
					)
				{
					// We have found an appropriate day. For the last one, the loop keeps the latest match.
					foundDate = fromDate;

					// For the Last ordinal, the loop runs to the month's end so that foundDate
					// holds the final match.
					if (this._MonthlyFrequency.Value != MonthlyFrequencyEnum.Last)
					{
						// This compares the enum's integer value with the count of matches so far,
						// so it assumes First equals 0, Second equals 1, and so on; exists is
						// incremented only after the comparison.
						if ((int)this._MonthlyFrequency.Value == exists++)
							return foundDate;
					}
				}
			}
			// Either the last matching day of the month, or DateTime.MaxValue if none matched.
			return foundDate;
		}

		/// <summary>
		/// Returns an empty string when the schedule was built with a specific day of the month
		/// rather than an ordinal.
		/// </summary>
		public string GetMonthlyFrequencyDisplayString()
		{
			if (!this._MonthlyFrequency.HasValue)
				return "";
			switch (this._MonthlyFrequency.Value)
			{
				case MonthlyFrequencyEnum.First:
					return "First";
				case MonthlyFrequencyEnum.Second:
					return "Second";
				case MonthlyFrequencyEnum.Third:
					return "Third";
				case MonthlyFrequencyEnum.Fourth:
					return "Fourth";
				case MonthlyFrequencyEnum.Last:
					return "Last";
			}
			return "";
		}
		public string GetMonthlyDayOfTheWeekDisplayString()
		{
			if (!this._MonthlyFrequencyDayOfWeek.HasValue)
				return string.Empty;
			if ((this._MonthlyFrequencyDayOfWeek == MonthlyFrequencyDayOfWeek.WeekDay) && this._MonthlyFrequencyDayOfWeek.HasValue)
				return "Week Day";
			if ((this._MonthlyFrequencyDayOfWeek == MonthlyFrequencyDayOfWeek.WeekendDay) && this._MonthlyFrequencyDayOfWeek.HasValue)
				return "Weekend Day";
			// For single weekdays and Day, this falls back to the enum name.
			return this._MonthlyFrequencyDayOfWeek.ToString();
		}
	}
}
