/*
 * Converts between merchant IDs and merchant range IDs, each direction delegating straight to the
 * matching Ep2Helper method with no checks of its own.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter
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
