namespace Raldatec.EP2.RafCollector.Module
{
    /// <summary>
    /// Constants for the RafCollector module and its implementations.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// EventId from Module and Dataaccesslayer for logging
        /// </summary>
        public const string EVENTID = "Raldatec.ep2.Raf.Collector";

        /// <summary>
        /// AppSettings for the RAF Collector.
        /// </summary>
        public static class AppSettings
        {
            /// <summary>
            /// Working directory for RAF Files
            /// </summary>
            public const string WORKING_DIRECTORY = "WorkingDirectory";

            /// <summary>
            /// Offset in hours
            /// </summary>
            public const string PEENDDATE_OFFSET = "PeEndDateOffset";

            /// <summary>
            /// Initial Delay in seconds
            /// </summary>
            public const string INITIAL_DELAY = "InitialDelay";

            /// <summary>
            /// Intervall in seconds
            /// </summary>
            public const string INTERVAL = "Interval";

            /// <summary>
            /// Ignore errors and set state to complete.
            /// </summary>
            public const string IGNORE_ERRORS = "IgnoreErrors";

            /// <summary>
            /// App setting key for downgrading the severity of EP2 error 106.
            /// </summary>
            public const string DOWNGRADE_EP2_106_ERRORS = "DowngradeEp2106ErrorSeverity";

            /// <summary>
            /// Name of the entryfield for the downloaded file.
            /// </summary>
            public const string FILE_MODE = "FileMode";

            /// <summary>
            /// Filename Template: {0} - Acquirer, {1} - PmsId, {2} - MerchantId, {3} - Period-End-Date
            /// </summary>
            public const string FILE_NAME_TEMPLATE = "FileNameTemplate";

            /// <summary>
            /// TCP time out in milliseconds for reading TCP packets.
            /// </summary>
            public const string READ_TIMEOUT = "ReadTimeout";

            /// <summary>
            /// TCP time out in milliseconds for opening a connection.
            /// </summary>
            public const string CONNECT_TIMEOUT = "ConnectTimeout";

            /// <summary>
            /// Size of the network stream buffer in kilobytes. Shouldn't be smaller than 16k.
            /// </summary>
            public const string BUFFER_SIZE = "BufferSize";

            /// <summary>
            /// Additional history file with all entries in one file.
            /// </summary>
            public const string ENABLE_FILEHISTORY = "EnableFileHistory";
        }
    }
}
