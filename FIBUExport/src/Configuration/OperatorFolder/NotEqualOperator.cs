using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is not equal to the end value
    /// </summary>
    [OperatorInfo("6A9FCBF7-5967-43be-BD25-B1EA4EA2D276", "S710", "S734", true)]
    public class NotEqualOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public NotEqualOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if they are not equal, false if they are
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // When conversion fails, the unconverted val2 goes to CompareTo. For built-in types
            // that throws ArgumentException instead of returning non-zero.
            if (CompareValues(val1, val2) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if they are not equal, false if they are
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Compares without conversion, so val2 must have val1's type. Strings compare
            // culture-sensitively and case matters.
            if (val1.CompareTo(val2) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion Public Methods
    }
}
