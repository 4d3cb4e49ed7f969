namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// For OneTimeFrequency
	/// </summary>
	[Serializable]
	public class OneTimeFrequency : DailyFrequency
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OneTimeFrequency"/> class.
		/// </summary>
		/// <param name="startTime">The start time.</param>
		public OneTimeFrequency(TimeSpan startTime)
			: base(DailyFrequencyType.Once, startTime, TimeSpan.Zero) { }

		/// <summary>
		/// Calculates a run time.
		/// </summary>
		/// <param name="fromTime">From time.</param>
		/// <returns></returns>
		/// <remarks>
		/// For this frequency type only the first time in the day is relevant, and only if it is in the future.
		/// </remarks>
		internal override TimeSpan? CalculateNextRunTime(TimeSpan? fromTime)
		{
			// If a time has already been reached for the day, there is no further run time.
			if (fromTime != null)
			{
				// Once the day has reached a time at or after StartTime, there is no second run,
				// so the caller moves on to the next day.
				if (this.StartTime <= fromTime.GetValueOrDefault())
					return null;
			}

			// A null fromTime means the first query of a day, which always gets StartTime.
			return this.StartTime;
		}
	}
}
