/*
 * Converts between a merchant ID and its merchant range ID, where the merchant ID is the range ID
 * followed by seven more characters.
 */
using System;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.Common
{
    public static class Ep2Helper
    {
        /// <summary>
        /// Drops the last seven characters, so an ID of 8 to 15 characters gives a range ID of 1 to
        /// 8; for example "1234567890" gives "123". Null or empty input gives null.
        /// </summary>
        public static string ConvertMerchantIdToMerchantRangeId(string merchantId)
        {
            if (string.IsNullOrEmpty(merchantId))
            {
                return null;
            }
            if (merchantId.Length < 8)
            {
                throw new ArgumentException("ConvertMerchantIdToMerchantRangeId: MerchantId minimum length is 8!");
            }
            if (merchantId.Length > 15)
            {
                throw new ArgumentException("ConvertMerchantIdToMerchantRangeId: MerchantId maximum length is 15");
            }
            return merchantId.Substring(0, merchantId.Length - 7);
        }

        /// <summary>
        /// Appends seven zeros, so "123" becomes "1230000000"; a range ID of 1 to 8 characters thus
        /// gives a merchant ID that the reverse conversion accepts. Null or empty input gives null.
        /// </summary>
        public static string ConvertToMerchantId(string merchantRangeId)
        {
            if (string.IsNullOrEmpty(merchantRangeId))
            {
                return null;
            }
            if (merchantRangeId.Length < 1)
            {
                throw new ArgumentException("ConvertToMerchantId: MerchantRangeId minimum length is 1!");
            }
            if (merchantRangeId.Length > 8)
            {
                throw new ArgumentException("ConvertToMerchantId: MerchantRangeId maximum length is 8");
            }
            return $"{merchantRangeId}0000000";
        }
    }
}
