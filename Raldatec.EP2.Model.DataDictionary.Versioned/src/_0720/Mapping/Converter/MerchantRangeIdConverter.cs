/*
 * Offers both directions between a merchant ID and a merchant range ID as static methods. Each
 * passes its argument straight to the matching Ep2Helper method and returns that result.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    public class MerchantRangeIdConverter
    {
        public static string ConvertToMerchantRangeId(string merchantId)
        {
            return Ep2Helper.ConvertMerchantIdToMerchantRangeId(merchantId);
        }

        public static string ConvertToMerchantId(string merchantRangeId)
        {
            return Ep2Helper.ConvertToMerchantId(merchantRangeId);
        }
    }
}
