/*
 * Severity levels as distinct bits, so they combine into masks.
 */
using System;

namespace Raldatec.LogFramework.Common.Types
{
    [Flags]
    public enum LogSeverity
    {
        Debug = 0x01,
        Information = 0x02,
        Warning = 0x04,
        Error = 0x08,
        Critical = 0x10,
    }
}
