using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is greater than the end value, or if they are equal
    /// </summary>
    [OperatorInfo("84E2090D-8E90-4107-9CDD-BC91F8A600DF", "S717", "S729", true)]
    public class GreaterOrEqualOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public GreaterOrEqualOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is greater than or equal to  val2,
        /// false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Numeric originators compare as numbers after conversion: 10 (Int32) against "9"
            // gives 10 >= 9, true, while as text "10" sorts before "9".
            if (CompareValues(val1, val2) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is greater than or equal to val2,
        /// false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Compares without conversion, so val2 must have val1's type. Strings compare
            // culture-sensitively here, where "10" is less than "9".
            if (val1.CompareTo(val2) >= 0)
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
