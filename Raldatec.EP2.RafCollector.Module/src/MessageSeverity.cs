/*
 * Four severity levels, with underlying values from 0 (Verbose) to 3 (Error).
 */
namespace Raldatec.EP2.RafCollector.Module
{
    public enum MessageSeverity
    {
        Verbose,
        Information,
        Warning,
        Error
    }
}
