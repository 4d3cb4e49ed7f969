/*
 * Typed getters that read one cell of a DataRow by column name and turn a missing column or a
 * DBNull cell into a fixed fallback instead of an exception. Each getter first checks the row's
 * table for the column, then tests the cell for DBNull, and only then converts the stored object
 * with Convert or a direct cast. The fallbacks are -1 for the numeric types, false, an empty
 * string, Guid.Empty, null for bytes, and SqlDateTime.MinValue for dates. Conversion errors are
 * not caught, so a cell whose content cannot be converted still throws.
 */
using System;
using System.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class DataRowExtensions
    {
        public static bool GetBoolValue(this DataRow dataRow, string colName)
        {
            return GetBoolValue(dataRow, colName, false);
        }

        /// <summary>
        /// defaultValue is returned only when the table has no such column, and a DBNull cell gives
        /// false whatever defaultValue is. Convert.ToBoolean maps a nonzero number to true and
        /// reads the text "true" or "False" in any case, but text such as "1" throws
        /// FormatException.
        /// </summary>
        public static bool GetBoolValue(this DataRow dataRow, string colName, bool defaultValue)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return false;
                }
                return (Convert.ToBoolean(dataRow[colName]));
            }
            return defaultValue;
        }

        /// <summary>
        /// The stored object is cast, not converted, so a cell holding anything other than a byte[]
        /// throws InvalidCastException.
        /// </summary>
        public static byte[] GetBytesValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return null;
                }
                return (byte[])dataRow[colName];
            }
            return null;
        }

        /// <summary>
        /// Both the missing-column case and the DBNull case return SqlDateTime.MinValue, the
        /// smallest SQL Server datetime, not DateTime.MinValue, so a test against DateTime.MinValue
        /// does not detect them.
        /// </summary>
        public static DateTime GetDateTimeValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                }
                else
                {
                    return (Convert.ToDateTime(dataRow[colName]));
                }
            }
            return System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        }

        public static double GetDoubleValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return -1;
                }
                return (Convert.ToDouble(dataRow[colName]));
            }
            return -1;
        }

        public static decimal GetDecimalValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return -1;
                }
                return (Convert.ToDecimal(dataRow[colName]));
            }
            return -1;
        }

        /// <summary>
        /// The unboxing cast needs a Guid in the cell, so a string column holding Guid text throws
        /// InvalidCastException.
        /// </summary>
        public static Guid GetGuidValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return System.Guid.Empty;
                }
                return (Guid)dataRow[colName];
            }
            return System.Guid.Empty;
        }

        /// <summary>
        /// Convert.ToInt32 rounds a fractional value to the nearest even number, so 2.5 gives 2 and
        /// 3.5 gives 4, and a value beyond the Int32 range throws OverflowException.
        /// </summary>
        public static int GetIntValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return -1;
                }
                return (Convert.ToInt32(dataRow[colName]));
            }
            return -1;
        }

        public static long GetLongValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return -1;
                }
                return (Convert.ToInt64(dataRow[colName]));
            }
            return -1;
        }

        /// <summary>
        /// A stored value outside -32768..32767 throws OverflowException from Convert.ToInt16.
        /// </summary>
        public static short GetShortValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return -1;
                }
                return (Convert.ToInt16(dataRow[colName]));
            }
            return -1;
        }

        /// <summary>
        /// Non-string cells become text through their own ToString, so a DateTime cell comes back
        /// in the current culture's format.
        /// </summary>
        public static string GetStringValue(this DataRow dataRow, string colName)
        {
            if (dataRow.Table.Columns.Contains(colName))
            {
                if (dataRow[colName] is DBNull)
                {
                    return "";
                }
                return (dataRow[colName].ToString());
            }
            return "";
        }
    }
}
