namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For MinutesFrequency
	/// </summary>
	[Serializable]
	public class MinutesFrequency : DailyFrequency
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MinutesFrequency"/> class.
		/// </summary>
		/// <param name="everyXMinutes">Repeat every X Minutes.</param>
		/// <param name="startTime">The start time.</param>
		/// <param name="endTime">The end time.</param>
		public MinutesFrequency(int everyXMinutes, TimeSpan startTime, TimeSpan endTime)
			: base(DailyFrequencyType.Minutes, everyXMinutes, startTime, endTime) { }
	}
}
