using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start string value does not contain the compare string
    /// </summary>
    [OperatorInfo("9270C7C5-7962-4725-A5B1-7061FCA00B80", "S723", "S725", true)]
    public class ContainsNotOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ContainsNotOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 does not contain val2, false if it does
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Both sides are upper-cased with the current culture, so the test ignores case:
            // "Invoice 42" does not contain "inv" gives false. Null arguments throw on ToString.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            // An empty compare value is found at index 0, so it counts as contained and the result
            // is false.
            if (val1StringValue.IndexOf(val2StringValue) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 does not contain val2, false if it does
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Same logic as Compare, with no type conversion for CSV values.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            if (val1StringValue.IndexOf(val2StringValue) < 0)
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
