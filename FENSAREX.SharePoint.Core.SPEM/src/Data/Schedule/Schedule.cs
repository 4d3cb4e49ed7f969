namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// For Schedule
	/// </summary>
	public abstract class Schedule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Schedule"/> class.
		/// </summary>
		internal Schedule() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Schedule"/> class.
		/// </summary>
		/// <param name="interval">The interval.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		internal Schedule(int interval, DailyFrequency dailyFrequency)
		{
			this._Interval = interval;
			this._Frequency = dailyFrequency;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Schedule"/> class.
		/// </summary>
		/// <param name="interval">The interval.</param>
		/// <param name="dailyFrequency">The daily frequency.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		internal Schedule(int interval, DailyFrequency dailyFrequency, DateTime startDate, DateTime? endDate)
			: this(interval, dailyFrequency)
		{
			// The start is cut to midnight so that day stepping starts at the start of a day; the
			// end date keeps its time of day.
			this._StartDate = startDate.Date;
			if (endDate.HasValue)
				this._EndDate = endDate.GetValueOrDefault();
		}
		private int _Interval;
		/// <summary>
		/// Gets the recurring Interval for this schedule.
		/// </summary>
		/// <value>The interval.</value>
		public int Interval { get { return this._Interval; } }

		private DailyFrequency _Frequency;
		/// <summary>
		/// Gets the Frequency schedule for this schedule.
		/// </summary>
		/// <value>The frequency.</value>
		public DailyFrequency Frequency { get { return this._Frequency; } }


		/// <summary>
		/// Defaults only apply on the parameterless path; the MinValue start and the MaxValue end
		/// bound a schedule that has no limits.
		/// </summary>
		private DateTime _StartDate = DateTime.MinValue;
		/// <summary>
		/// Gets the start date of this schedule.
		/// </summary>
		/// <value>The start date.</value>
		public DateTime StartDate { get { return this._StartDate; } }

		/// <summary>
		/// EndDate never returns null, so the null check that callers make against it never stops
		/// the loop.
		/// </summary>
		private DateTime _EndDate = DateTime.MaxValue;
		/// <summary>
		/// Gets the end date of this schedule.
		/// </summary>
		/// <value>The end date.</value>
		public DateTime? EndDate { get { return this._EndDate; } }

		/// <summary>
		/// Provides the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		/// <remarks>FromDate should generally be DateTime.Now.</remarks>
		public abstract DateTime? NextRunDate(DateTime fromDate);
	}
}
