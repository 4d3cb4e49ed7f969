/*
 * Converts between a merchant id and a merchant range id by delegating each direction to
 * Ep2Helper, with no handling of its own.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter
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
