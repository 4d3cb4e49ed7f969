using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start value is greater that the end value
    /// </summary>
    [OperatorInfo("D1C82A9F-F945-4a76-A177-5B3CDD730ACC", "S716", "S728", true)]
    public class GreaterThanOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public GreaterThanOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is greater than val2, false if it does
        /// not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // After conversion, a DateTime originator is compared with a value parsed as
            // dd.MM.yyyy, and later dates are greater. Equal values give false.
            if (CompareValues(val1, val2) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 is greater than val2, false if it does
        /// not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // No conversion, so val2 must already have val1's type. Built-in types throw
            // ArgumentException on a mismatch.
            if (val1.CompareTo(val2) > 0)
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
