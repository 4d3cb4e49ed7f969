using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start string value contains the compare string
    /// </summary>
    [OperatorInfo("D994AFFE-5B9A-4a42-834D-B62271C1808F", "S722", "S724", true)]
    public class ContainsOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ContainsOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 contains val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Both sides are upper-cased with the current culture, so the test ignores case:
            // "Invoice 42" contains "inv" gives true. Null arguments throw on ToString.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            // An empty compare value is found at index 0, so it always counts as contained.
            if (val1StringValue.IndexOf(val2StringValue) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 contains val2, false if it does not
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Same logic as Compare, with no type conversion for CSV values.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            if (val1StringValue.IndexOf(val2StringValue) >= 0)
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
