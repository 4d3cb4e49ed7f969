/*
 * Carries the progress of a file collection run as a completed-file count and a total-file count.
 */
using System;

namespace Raldatec.EP2.RafCollector.Module
{
    public class CollectorProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The parameterless constructor is private, so callers must supply both counts.
        /// </summary>
        private CollectorProgressEventArgs()
        {
            TotalFileCount = CompletedFileCount = 0;
        }
        public CollectorProgressEventArgs(int completedFileCount, int totalFileCount)
        {
            CompletedFileCount = completedFileCount;
            TotalFileCount = totalFileCount;
        }
        public int TotalFileCount { get; set; }
        public int CompletedFileCount { get; set; }
    }
}
