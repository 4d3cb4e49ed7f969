using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that equals all elements
    /// </summary>
    [OperatorInfo("DA9AA54D-ED32-4aa5-84AD-6E25426E86D5", "S715", "S727", false)]
    public class AnyOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public AnyOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Equals all elements
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>true</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Matches every value, null included, because neither argument is read. Its
            // OperatorInfo marks the value as not required, so rules using it need no compare
            // value.
            return true;
        }

        /// <summary>
        /// Equals all elements
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>true</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Same as Compare, so CSV data also always matches.
            return true;
        }
        #endregion Public Methods
    }
}
