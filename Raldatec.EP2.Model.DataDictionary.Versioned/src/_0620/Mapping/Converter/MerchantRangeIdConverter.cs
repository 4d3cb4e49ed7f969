/*
 * Converts between a merchant ID and a merchant range ID in each direction, passing each
 * conversion to Ep2Helper.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter
{
    public class MerchantRangeIdConverter
    {
        public static string ConvertToMerchantRangeId(string merchantId) => Ep2Helper.ConvertMerchantIdToMerchantRangeId(merchantId);

        public static string ConvertToMerchantId(string merchantRangeId) => Ep2Helper.ConvertToMerchantId(merchantRangeId);
    }
}
