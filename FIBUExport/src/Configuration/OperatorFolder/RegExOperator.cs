using System;
using System.Text.RegularExpressions;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that check the start value if it matches to the regular expression value
    /// </summary>
    [OperatorInfo("7C1E5E77-AE48-4ecc-B08D-556C0FBA2855", "S732", "S733", true)]
    class RegExOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public RegExOperator()
        {
        }


        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 matches the regular expression val2.
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // val2 is the pattern, unanchored and case-sensitive, unlike the upper-casing text
            // operators, so "^AB" matches only at the start. An invalid pattern throws
            // ArgumentException.
            return Regex.IsMatch(val1.ToString(), val2.ToString());
        }

        /// <summary>
        /// Same test applied to CSV data.
        /// </summary>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            return Regex.IsMatch(val1.ToString(), val2.ToString());
        }
        #endregion Public Methods
    }
}
