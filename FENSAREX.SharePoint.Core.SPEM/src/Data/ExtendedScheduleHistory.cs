using System;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// The extended schedule history.
    /// </summary>
	public class ExtendedScheduleHistory
	{
        /// <summary>
        /// Gets or sets the schedule history id.
        /// </summary>
        /// <value>
        /// The schedule history id.
        /// </value>
        public int ScheduleHistoryId { get; set; }

        /// <summary>
        /// Gets or sets the schedule id.
        /// </summary>
        /// <value>
        /// The schedule id.
        /// </value>
        public int ScheduleId { get; set; }

        /// <summary>
        /// Gets or sets the execution date.
        /// </summary>
        /// <value>
        /// The execution date.
        /// </value>
        public DateTime ExecutionDate { get; set; }

        /// <summary>
        /// Gets or sets the outcome.
        /// </summary>
        /// <value>
        /// The outcome.
        /// </value>
        public ScheduledReportOutcome Outcome { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message { get; set; }
        /// <summary>
        /// Gets the execution date local.
        /// </summary>
        /// <value>
        /// The execution date local.
        /// </value>
        public DateTime ExecutionDateLocal
        {
            // DateTime.ToLocalTime treats an Unspecified kind as UTC, and values read through LINQ
            // to SQL usually have that kind. So this is only correct if ExecutionDate is stored in
            // UTC. It also uses the server's time zone, not the viewer's. For example, 12:00 UTC
            // on a UTC+2 server shows as 14:00.
            get { return ExecutionDate.ToLocalTime(); }
        }
	}
}
