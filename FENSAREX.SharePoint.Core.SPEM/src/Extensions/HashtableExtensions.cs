/*
 * Reads a Hashtable entry by key and converts it with Convert, returning false, -1 or "" when the
 * conversion throws. A missing key reads as null, which Convert turns into false, 0 or "" without
 * throwing. So an absent key gives 0 from the number getters, while unconvertible text such as
 * "abc", or a null key, gives -1.
 */
using System;
using System.Collections;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class HashtableExtensions
    {
        public static bool GetBoolValue(this Hashtable list, string keyName)
        {
            try
            {
                return Convert.ToBoolean(list[keyName]);
            }
            catch
            {
                return false;
            }
        }

        public static int GetIntValue(this Hashtable list, string keyName)
        {
            try
            {
                return Convert.ToInt32(list[keyName]);
            }
            catch
            {
                return -1;
            }
        }

        public static long GetLongValue(this Hashtable list, string keyName)
        {
            try
            {
                return Convert.ToInt64(list[keyName]);
            }
            catch
            {
                return -1;
            }
        }

        public static string GetStringValue(this Hashtable list, string keyName)
        {
            try
            {
                return Convert.ToString(list[keyName]);
            }
            catch
            {
                return "";
            }
        }
    }
}
