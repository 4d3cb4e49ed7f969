namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For HourlyFrequency
	/// </summary>
	[Serializable]
	public class HourlyFrequency : DailyFrequency
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HourlyFrequency"/> class.
		/// </summary>
		/// <param name="everyXHours">Repeat every X Hours.</param>
		/// <param name="startTime">The start time.</param>
		/// <param name="endTime">The end time.</param>
		public HourlyFrequency(int everyXHours, TimeSpan startTime, TimeSpan endTime)
			: base(DailyFrequencyType.Hourly, everyXHours * 60, startTime, endTime) { }
	}
}
