using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is equal to the end value
    /// </summary>
    [OperatorInfo("61EA9D0B-F888-4ac8-9EC4-37546DBA5A3B", "S713", "S735", true)]
    public class EqualOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EqualOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if they are equal, false if they are not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Converts the compare value to the originator's type first, so 5 (Int32) equals "5".
            // If parsing fails, the raw value is compared.
            if (CompareValues(val1, val2) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if they are equal, false if they are not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // No conversion here, so val2 must already have val1's type. Built-in types throw
            // ArgumentException when CompareTo gets another type.
            if (val1.CompareTo(val2) == 0)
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
