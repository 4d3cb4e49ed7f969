/*
 * Converts between merchant IDs and merchant range IDs in both directions by delegating each call
 * straight to Ep2Helper, adding no logic of its own.
 */
using System;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter
{
    using Unversioned.DataElements;
    using Common;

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
