using System;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Operator that does not compare an thing, all calls return false
    /// </summary>
    [OperatorInfo("1B08A6CB-8047-44e6-ACC9-5FC589F307C3", "S714", "S726", false)]
    public class NoneOperator : Operator
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public NoneOperator()
        {
        }
        #region Public Methods

        /// <summary>
        /// Equals no elements
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>false</returns>
        public override bool Compare(IComparable val1, IComparable val2)
        {
            // Never matches, whatever the arguments, null included. OperatorInfo marks the value
            // as not required, so no compare value has to be entered.
            return false;
        }

        /// <summary>
        /// Equals no elements
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns>false</returns>
        public override bool CompareCSV(IComparable val1, IComparable val2)
        {
            // CSV data never matches either.
            return false;
        }
        #endregion Public Methods
    }
}
