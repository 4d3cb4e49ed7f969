/*
 * Thin static wrappers that forward merchant id and merchant range id conversions to Ep2Helper,
 * adding no logic of their own.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter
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
