using System.Collections;
using FIBUExport.Common;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Class ImportStrategy.
    /// </summary>
    public abstract class ImportStrategy
    {
        /// <summary>
        /// Gets the bookings.
        /// </summary>
        /// <value>The bookings.</value>
        public abstract System.Collections.ArrayList Bookings { get; }

        /// <summary>
        /// Gets the payments.
        /// </summary>
        /// <value>The payments.</value>
        public abstract System.Collections.ArrayList Payments { get; }

        /// <summary>
        /// Gets the ignored by activation date.
        /// </summary>
        /// <value>The ignored by activation date.</value>
        public abstract int IgnoredByActivationDate { get; }

        /// <summary>
        /// Gets the name of the file name prefix.
        /// </summary>
        /// <value>The name of the file name prefix.</value>
        public abstract string FileNamePrefix { get; }
    }
}
