/*
 * Writes Windows event log entries under one fixed source name, and registers that source in the
 * Application log only when it is not yet known.
 */
using System.Diagnostics;

namespace Raldatec.LogFramework.Common
{
    public class EventLogHelper
    {
        /// <summary>
        /// Shared by registration and writing, so both use the same source.
        /// </summary>
        public static readonly string EVENT_SOURCE = "Raldatec.ALF";

        public static void WriteEventLogEntry(string message, EventLogEntryType logEntryType)
        {
            EventLog.WriteEntry(EVENT_SOURCE, message, logEntryType);
        }

        public static void RegisterEventSource()
        {
            if (!EventLog.SourceExists(EVENT_SOURCE))
            {
                EventLog.CreateEventSource(EVENT_SOURCE, "Application");
            }
        }

        public static bool ApplicationEventLogExists()
        {
            return EventLog.Exists("Application");
        }
    }
}
