/*
 * Wraps one Sp2010LoggingService, which the private constructor creates and registers, and maps
 * three message levels onto SharePoint trace severities: Info to Verbose, Warning to Medium and
 * Error to High. The overloads without an exception pass null for it.
 */
using FENSAREX.SharePoint.Core.SPEM;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM
{
    public class Logger
    {
        Logger()
        {
            loggingService = new Sp2010LoggingService();
            loggingService.Register();
        }

        public static Logger Instance
        {
            get { return instance; }
        }

        public void Info(string message)
        {
            Info(message, null);
        }

        public void Info(string message, System.Exception ex)
        {
            loggingService.WriteToTraceLog(TraceSeverity.Verbose, message, ex);
        }

        public void Warning(string message)
        {
            Warning(message, null);
        }

        public void Warning(string message, System.Exception ex)
        {
            loggingService.WriteToTraceLog(TraceSeverity.Medium, message, ex);
        }

        public void Error(string message)
        {
            Error(message, null);
        }

        public void Error(string message, System.Exception ex)
        {
            loggingService.WriteToTraceLog(TraceSeverity.High, message, ex);
        }

        #region Singleton

        /// <summary>
        /// Set when the type is first used, so the logging service is created and registered once
        /// per application domain, before anything is read through Instance.
        /// </summary>
        private static readonly Logger instance = new Logger();

        #endregion

        #region Services

        private ILoggingService loggingService;

        #endregion
    }
}
