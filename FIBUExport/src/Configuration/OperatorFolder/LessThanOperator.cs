using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is less than the end value
    /// </summary>
    [OperatorInfo("1E08B8B1-75A1-442d-9899-84CFDF402098", "S711", "S730", true)]
    public class LessThanOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public LessThanOperator()
        {
        }
        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is less than val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Decimal originators parse val2 with the current culture: 4.5 against "5" gives true.
            // Equal values give false.
            if (CompareValues(val1, val2) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is less than val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // No conversion, so val2 must already have val1's type. Otherwise built-in types throw
            // ArgumentException.
            if (val1.CompareTo(val2) < 0)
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
