/*
 * Common base for the framework's trace listeners: it turns TraceListener.Write(object) and
 * TraceData into typed calls to a WriteLogMessage method, filters by severity and routes its own
 * status and error reports to the event log or a file. Write finds the target method by reflection
 * on the runtime type of the object, so derived classes can add private WriteLogMessage overloads
 * for further message types. Settings are kept as strings in the listener attributes and parsed on
 * every property read; string Write and WriteLine calls are ignored.
 */
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
    #region TraceListeners

    /// <summary>
    /// Base class for all ALF trace listeners.
    /// </summary>
    public abstract class ALFMessageListenerBase : TraceListener
    {

        #region Trace Listener override

        /// <summary>
        /// Implemented by each listener; called through reflection from Write only after
        /// NeedsLogging has accepted the message.
        /// </summary>
        protected abstract void WriteLogMessage(LogMessage logMessage);

        public string ErrorFileName
        {
            get
            {
                return this.Attributes[nameof(ErrorFileName)];
            }
            set
            {
                Attributes[nameof(ErrorFileName)] = value;
            }
        }

        /// <summary>
        /// Attribute names a listener accepts from configuration; derived classes append their own
        /// names to this list.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return new[] {
                nameof(LogVerbosity),
                nameof(InternalErrorLogStore),
                nameof(ErrorFileName),
                nameof(MaxErrorFileSize),
                nameof(MaxNumberOfOldErrorFiles),
                nameof(ThrowOnError)
            };
        }

        public ErrorLogStore InternalErrorLogStore
        {
            get
            {
                // A missing value gives EventView; a name that is not an ErrorLogStore member
                // makes Enum.Parse throw.
                ErrorLogStore returnValue = ErrorLogStore.EventView;
                if (!string.IsNullOrEmpty(this.Attributes[nameof(InternalErrorLogStore)]))
                {
                    returnValue = (ErrorLogStore)Enum.Parse(typeof(ErrorLogStore), this.Attributes[nameof(InternalErrorLogStore)]);
                }
                return returnValue;
            }
            set
            {
                this.Attributes[nameof(InternalErrorLogStore)] = value.ToString();
            }
        }
        public LogVerbosity LogVerbosity
        {
            get
            {
                // The default leaves out Debug, so Debug messages are dropped unless
                // LogVerbosity is set.
                LogVerbosity returnValue = LogVerbosity.Information | LogVerbosity.Warning | LogVerbosity.Error | LogVerbosity.Critical;
                if (!string.IsNullOrEmpty(this.Attributes[nameof(LogVerbosity)]))
                {
                    // Enum.Parse also accepts comma-separated flag names such as "Warning, Error",
                    // the form the setter writes with format G.
                    returnValue = (LogVerbosity)Enum.Parse(typeof(LogVerbosity), this.Attributes[nameof(LogVerbosity)]);
                }

                return returnValue;
            }
            set
            {
                this.Attributes[nameof(LogVerbosity)] = value.ToString("G");
            }
        }

        public int MaxErrorFileSize
        {
            get
            {
                // Size limit for the error file in thousands of bytes, passed to
                // ALFFileMessageListener as its MaxFileSize; default 1000.
                int returnValue = 1000;
                string value = this.Attributes[nameof(MaxErrorFileSize)];
                if (!string.IsNullOrEmpty(value))
                {
                    int tmp;
                    if (int.TryParse(value, out tmp))
                    {
                        returnValue = tmp;
                    }
                }

                return returnValue;
            }
            set { this.Attributes[nameof(MaxErrorFileSize)] = value.ToString(); }
        }

        public int MaxNumberOfOldErrorFiles
        {
            get
            {
                // Number of error file backups kept by the same rotation; default 10.
                int returnValue = 10;
                string value = this.Attributes[nameof(MaxNumberOfOldErrorFiles)];
                if (!string.IsNullOrEmpty(value))
                {
                    int tmp;
                    if (int.TryParse(value, out tmp))
                    {
                        returnValue = tmp;
                    }
                }
                return returnValue;
            }
            set { this.Attributes[nameof(MaxNumberOfOldErrorFiles)] = value.ToString(); }
        }
        #endregion Trace Listener override

        #region Public Properties
        /// <summary>
        /// When true, failures in Write are rethrown to the caller after being reported, and
        /// ALFMessageListener sends messages directly instead of queuing them.
        /// </summary>
        public virtual bool ThrowOnError
        {
            get
            {
                bool returnValue = false;
                string value = this.Attributes[nameof(ThrowOnError)];
                if (!string.IsNullOrEmpty(value))
                {
                    bool.TryParse(value, out returnValue);
                }
                return returnValue;
            }
            set
            {
                this.Attributes[nameof(ThrowOnError)] = value.ToString();
            }
        }

        #endregion 
        #region Privates variables
        /// <summary>
        /// Static, so every listener of every derived type shares one last-exception record for
        /// Write, guarded by baseLastExceptionLock.
        /// </summary>
        private static ClientExceptionHandler.LastExceptionItem baseLastException;
        private static readonly object baseLastExceptionLock = new object();
        #endregion

        #region Public Enums
        public enum ErrorLogStore
        {
            None,
            EventView,
            File
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Looks up a non-public instance method named WriteLogMessage whose single parameter type
        /// equals the runtime type of o exactly; a base or derived type of the message does not
        /// match, and no match returns null.
        /// </summary>
        protected virtual MethodInfo GetLogMethod(object o)
        {
            return this.GetType().GetMethod(nameof(this.WriteLogMessage), BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { o.GetType() }, null);
        }

        /// <summary>
        /// Accepts only framework LogMessage objects whose severity bits are all set in
        /// LogVerbosity; with the default verbosity a Debug message fails this test.
        /// </summary>
        protected virtual bool NeedsLogging(object o)
        {
            return o is LogMessage logMessage && ((int)logMessage.Severity & (int)LogVerbosity) == (int)logMessage.Severity;
        }

        public sealed override void Write(string message)
        {
            // Do not support writes here.
        }

        public sealed override void WriteLine(string message)
        {
            // Do not support writes here.
        }

        public sealed override void Write(object o)
        {
            MethodInfo method = this.GetLogMethod(o);
            // Objects without a matching WriteLogMessage are dropped silently, without any report.
            if (method != null)
            {
                try
                {
                    // A message that is filtered out still counts as success and clears the last
                    // exception.
                    if (this.NeedsLogging(o))
                    {
                        method.Invoke(this, new[] { o });
                    }
                    // Everything went ok, so clear LastException (even if there is no LastException).
                    ClientExceptionHandler.ClearException(ref baseLastException, baseLastExceptionLock, "ALFMessageListenerBase.Write LogMessage", LogSuccess);
                }
                catch (Exception ex)
                {
                    // MethodInfo.Invoke wraps exceptions from the invoked method in a
                    // TargetInvocationException; that wrapper is what gets reported and, with
                    // ThrowOnError, rethrown.
                    ClientExceptionHandler.HandleException(ex, ref baseLastException, baseLastExceptionLock, "ALFMessageListenerBase.Write LogMessage", LogError);
                    if (ThrowOnError)
                    {
                        throw;
                    }
                }
            }
        }

        public sealed override void WriteLine(object o)
        {
            Write(o);
        }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            //The data should not be encapsulated, because the receiving side expects a type.
            Write(data);
        }
        #endregion

        /// <summary>
        /// Reports internal status to the store chosen by InternalErrorLogStore; None writes
        /// nothing. The file case builds a fresh ALFFileMessageListener from the error file
        /// settings with its own store set to None, so a failure while writing the error file is
        /// not reported into a file again.
        /// </summary>
        protected void LogSuccess(string message)
        {
            switch (this.InternalErrorLogStore)
            {
                case ErrorLogStore.EventView:
                    EventLogHelper.WriteEventLogEntry(message, System.Diagnostics.EventLogEntryType.Information);
                    break;
                case ErrorLogStore.File:
                    var fileLogger = new ALFFileMessageListener(this.ErrorFileName, this.MaxErrorFileSize, this.MaxNumberOfOldErrorFiles) { InternalErrorLogStore = ErrorLogStore.None };
                    var logMessage = new LogMessage(EventLogHelper.EVENT_SOURCE, message);
                    fileLogger.Write(logMessage);
                    break;
            }
        }

        protected void LogError(string message)
        {
            switch (this.InternalErrorLogStore)
            {
                case ErrorLogStore.EventView:
                    EventLogHelper.WriteEventLogEntry(message, System.Diagnostics.EventLogEntryType.Error);
                    break;
                case ErrorLogStore.File:
                    var fileLogger = new ALFFileMessageListener(this.ErrorFileName, this.MaxErrorFileSize, this.MaxNumberOfOldErrorFiles) { InternalErrorLogStore = ErrorLogStore.None };
                    // Error severity lets the message pass the file listener's default verbosity
                    // filter.
                    var logMessage = new LogMessage(EventLogHelper.EVENT_SOURCE, message, LogSeverity.Error);
                    fileLogger.Write(logMessage);
                    break;
            }

        }
    }
    #endregion
}
