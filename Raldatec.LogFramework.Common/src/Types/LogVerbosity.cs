/*
 * Verbosity masks built from the severity bits; Default covers every level except Debug, and All
 * sets all five bits.
 */
using System;

namespace Raldatec.LogFramework.Common.Types
{
    [Flags]
    public enum LogVerbosity
    {
        Debug = LogSeverity.Debug,
        Information = LogSeverity.Information,
        Warning = LogSeverity.Warning,
        Error = LogSeverity.Error,
        Critical = LogSeverity.Critical,
        Problems = Warning | Error | Critical,
        Default = Information | Warning | Error | Critical,
        All = Debug | Problems | Default
    }
}
