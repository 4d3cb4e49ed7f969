/*
 * Internal contract for writing a severity, message and exception to the SharePoint trace log,
 * plus a Register step.
 */
using System;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM
{
    internal interface ILoggingService
    {
        void WriteToTraceLog(TraceSeverity severity, string message, Exception ex);

        void Register();
    }
}
