using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is less than the end value, or if they are equal
    /// </summary>
    [OperatorInfo("118FDBB6-8689-4574-B1AD-9CF24D0B239A", "S712", "S731", true)]
    public class LessOrEqualOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public LessOrEqualOperator()
        {
        }


        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is less than or equal to val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // After conversion, 7 (Int32) against "7" gives 0, so the result is true. Unparseable
            // text is compared unconverted.
            if (CompareValues(val1, val2) <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is less than or equal to val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Compares directly without conversion, so val2 must have val1's type. Strings use
            // culture-sensitive ordering.
            if (val1.CompareTo(val2) <= 0)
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
