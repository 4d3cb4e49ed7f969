namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml
{
    /// <summary>
    /// Constants for the XML Data Access Layer.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// EventId from Module and Dataaccesslayer for logging
        /// </summary>
        public const string EVENTID = "Raldatec.EP2.Raf.Collector.DataAccess.Xml";

        /// <summary>
        /// AppSettings for the RAF Collector.
        /// </summary>
        public static class AppSettings
        {
            /// <summary>
            /// Same key text as in the module constants, so both layers read the same app setting.
            /// </summary>
            public const string DOWNGRADE_EP2_106_ERRORS = "DowngradeEp2106ErrorSeverity";

            /// <summary>
            /// Path of the acquirer and merchant configuration XML.
            /// </summary>
            public const string RAF_CONFIGURATION_PATH = "RAFConfigurationPath";

            /// <summary>
            /// File name of the per-merchant schedule plan.
            /// </summary>
            public const string SCHEDULEPLAN_NAME = "SchedulePlanName";

            /// <summary>
            /// File name of the per-PMS download history.
            /// </summary>
            public const string FILEHISTORY_NAME = "FileHistoryName";
        }
    }
}
