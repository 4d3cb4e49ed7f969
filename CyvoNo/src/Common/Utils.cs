/*
 * Returns the whole seconds elapsed since the given time, truncated, so 9.99 seconds gives 9.
 */
using System;

namespace CyvoNo.Common
{
    public class Utils
    {
        public static long GetTimeDiff(DateTime timeToCompare)
        {
            return (DateTime.Now.Ticks - timeToCompare.Ticks) / TimeSpan.TicksPerSecond;
        }
    }
}
