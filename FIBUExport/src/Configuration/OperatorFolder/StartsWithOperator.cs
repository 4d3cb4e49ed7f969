using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that checks if the start string value starts with the compare string
    /// </summary>
    [OperatorInfo("BFAF110E-6F15-48dd-9DF3-CD8CD9ECA046", "S718", "S719", true)]
    public class StartsWithOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public StartsWithOperator()
        {
        }

        #region Public Methods

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 starts with val2
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Upper-casing with the current culture makes the test case-insensitive, and
            // StartsWith is culture-sensitive too. Null arguments throw on ToString.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            // An empty compare value always matches.
            return val1StringValue.StartsWith(val2StringValue);
        }

        /// <summary>
        /// Does compare the 2 objects, returns true if val1 starts with val2
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // Identical to Compare, so CSV values are compared as text as well.
            string val1StringValue = val1.ToString().ToUpper();
            string val2StringValue = val2.ToString().ToUpper();
            return val1StringValue.StartsWith(val2StringValue);
        }

        #endregion Public Methods
    }
}
