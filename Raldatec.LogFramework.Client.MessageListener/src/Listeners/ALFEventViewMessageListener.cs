/*
 * Writes each log message to a Windows event log as an entry whose type follows the message
 * severity, registering the event source first when it is missing; MachineName and Source come
 * from attributes with fallbacks and are read again for every message.
 */
using Raldatec.LogFramework.Common.Types;
using System.Collections.Generic;
using System.Diagnostics;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
     public class ALFEventViewMessageListener : ALFMessageListenerBase
    {
        protected override string[] GetSupportedAttributes()
        {
            return new List<string>(base.GetSupportedAttributes()) { "MachineName", "Source" }.ToArray();
        }

        public string MachineName
        {
            // Only a null attribute falls back to ".", the local machine; an empty string is
            // passed on unchanged.
            get => Attributes["MachineName"] ?? ".";
            set => Attributes["MachineName"] = value;
        }
        public string Source
        {
            // Null or empty falls back to the runtime type name, so each subclass gets its own
            // source by default.
            get => string.IsNullOrEmpty(Attributes["Source"]) ? GetType().Name : Attributes["Source"];
            set => Attributes["Source"] = value;
        }

        protected override void WriteLogMessage(LogMessage logMessage)
        {
            // Create the source, if it does not already exist.
            if (!EventLog.SourceExists(Source, MachineName))
            {
                // A null log name registers the new source under the Application log.
                var eventSourceCreationData = new EventSourceCreationData(Source, null) { MachineName = MachineName };
                EventLog.CreateEventSource(eventSourceCreationData);

            }

            // Critical and Error both map to Error, Warning to Warning, everything else to
            // Information.
            var infoType = logMessage.Severity switch
            {
                LogSeverity.Critical => EventLogEntryType.Error,
                LogSeverity.Error => EventLogEntryType.Error,
                LogSeverity.Warning => EventLogEntryType.Warning,
                _ => EventLogEntryType.Information,
            };

            // The log name is left empty because WriteEntry finds the target log through the
            // registered Source, and the handle is disposed after each entry.
            using (EventLog eventLog = new EventLog(string.Empty, MachineName, Source))
            {
                eventLog.WriteEntry(logMessage.ToString(), infoType);
            }
        }
    }
}
