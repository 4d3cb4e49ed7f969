namespace FENSAREX.SharePoint.Core.SPEM
{
	/// <summary>
	/// For ExecuteJobState
	/// </summary>
	public class ExecuteJobState
	{
		/// <summary>
		/// Gets or sets the schedule id.
		/// </summary>
		/// <value>The schedule id.</value>
		public int ScheduleId { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecuteJobState"/> class.
		/// </summary>
		/// <param name="scheduleId">The schedule id.</param>
		public ExecuteJobState(int scheduleId) { this.ScheduleId = scheduleId; }
	}
}
