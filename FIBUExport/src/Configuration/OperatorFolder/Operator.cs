using System;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// The base class for all operators
    /// </summary>
    [OperatorInfo("NOT_IMPL", "NOT_IMPL", "NOT_IMPL", false)]
    public abstract class Operator
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Operator()
        {
        }

        #endregion Constructor

        /// <summary>
        /// Property that returns value of attribute
        /// </summary>
        /// <returns>value</returns>
        public string Guid
        {
            // Reads the concrete type's attribute with inherit set to false, so every concrete
            // operator needs its own OperatorInfo, or index 0 throws IndexOutOfRangeException. The
            // base class's NOT_IMPL entry is never returned this way, and reflection runs on every
            // read.
            get { return ((OperatorInfo)this.GetType().GetCustomAttributes(typeof(OperatorInfo), false)[0]).Guid; }
        }

        /// <summary>
        /// Property that returns value of attribute
        /// </summary>
        /// <returns>value</returns>
        public string Description
        {
            get { return ((OperatorInfo)this.GetType().GetCustomAttributes(typeof(OperatorInfo), false)[0]).Description; }
        }

        /// <summary>
        /// Property that returns value of attribute
        /// </summary>
        /// <returns>value</returns>
        public string DisplayName
        {
            get { return ((OperatorInfo)this.GetType().GetCustomAttributes(typeof(OperatorInfo), false)[0]).DisplayName; }
        }

        /// <summary>
        /// Property that returns value of attribute
        /// </summary>
        /// <returns>value</returns>
        public bool ValueRequired
        {
            get { return ((OperatorInfo)this.GetType().GetCustomAttributes(typeof(OperatorInfo), false)[0]).ValueRequired; }
        }

        #region Compare Method

        /// <summary>
        /// Compares val1 with val2.
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public abstract bool Compare(IComparable val1, IComparable val2);

        /// <summary>
        /// Compares val1 with val2 for CSV data.
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>result</returns>
        public abstract bool CompareCSV(IComparable val1, IComparable val2);

        /// <summary>
        /// Converts val2 to the type of val1. If the conversion fails, val2 is returned as it is.
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>value to use to further compare</returns>
        protected static IComparable getBaseCompareToObject(IComparable val1, IComparable val2)
        {
            // Converts val2 to val1's type by parsing its text with the current culture, so
            // decimal and group separators follow the user's locale.
            try
            {
                // Only these six types are converted. Other originators, strings included, get
                // val2 back unchanged, and Int16 or Byte originators fall through as well.
                if (val1 is System.Int32)
                {
                    return Int32.Parse(val2.ToString());
                }
                else if (val1 is System.Int64)
                {
                    return Int64.Parse(val2.ToString());
                }
                else if (val1 is System.Single)
                {
                    return Single.Parse(val2.ToString());
                }
                else if (val1 is System.Double)
                {
                    return Double.Parse(val2.ToString());
                }
                else if (val1 is System.DateTime)
                {
                    // Dates must have a two-digit day, a two-digit month and a four-digit year
                    // separated by dots. Any other layout fails and drops into the catch.
                    return DateTime.ParseExact(val2.ToString(), "dd.MM.yyyy", null);
                }
                else if (val1 is System.Decimal)
                {
                    return Decimal.Parse(val2.ToString());
                }
                else
                {
                    return val2;
                }
            }
            catch
            {
                // Any parse failure, including a null val2 whose ToString throws, returns val2
                // unchanged. The caller's CompareTo then decides how mismatched types behave.
                return val2;
            }
        }
        #endregion Compare Method

        /// <summary>
        /// Compares val1 with val2 after converting val2 to the type of val1.
        /// </summary>
        /// <param name="val1">orginator</param>
        /// <param name="val2">compare value</param>
        /// <returns>comparison result</returns>
        protected int CompareValues(IComparable val1, IComparable val2)
        {
            // Used by Compare in the ordering and equality operators. CompareCSV skips this
            // conversion.
            return val1.CompareTo(getBaseCompareToObject(val1, val2));
        }
    }
}
