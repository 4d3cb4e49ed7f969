using FENSAREX.SharePoint.Core.SPEM.Data.Schedule;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// A stored report schedule with what it runs and where the report goes: the feature and its
    /// saved report session, the export format, the destination, the owner and the timing.
    /// </summary>
    public partial class ExtendedFeatureSchedule
    {
        public int FeatureScheduleId { get; set; }
        public int FeatureId { get; set; }
        public string FeatureTitle { get; set; }
        public string Owner { get; set; }
        public string OwnerDisplayName { get; set; }
        public string ReportUrl { get; set; }
        public ReportExportFormat ReportFormat { get; set; }
        public int ReportSessionId { get; set; }
        public FeatureScheduleDestinationType DestinationType { get; set; }
        public string DestinationAddress { get; set; }
        public FeatureScheduleStatus Status { get; set; }
        public ScheduledReportOutcome LastRunOutcome { get; set; }
        public ScheduleBase Schedule { get; set; }
    }
}
