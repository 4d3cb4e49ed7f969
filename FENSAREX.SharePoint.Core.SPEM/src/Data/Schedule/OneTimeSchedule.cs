namespace FENSAREX.SharePoint.Core.SPEM.Data.Schedule
{
	using System;

	/// <summary>
	/// For OneTimeSchedule
	/// </summary>
	[Serializable]
	public class OneTimeSchedule : ScheduleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OneTimeSchedule"/> class.
		/// </summary>
		/// <param name="runDate">The run date.</param>
		public OneTimeSchedule(DateTime runDate)
			: base(ScheduleType.OneTime, 0, new OneTimeFrequency(runDate.TimeOfDay), runDate.Date, runDate.Date) { this._RunDate = runDate; }

		/// <summary>
		/// Gets the next run date.
		/// </summary>
		/// <param name="fromDate">From date.</param>
		/// <returns></returns>
		public override DateTime? NextRunDate(DateTime fromDate)
		{
			// Only the exact stored date and time counts; the inherited start, end and frequency
			// values are not consulted.
			if (this._RunDate > fromDate)
			{
				return this._RunDate;
			}
			return null;
		}
		private readonly DateTime _RunDate;
	}
}
