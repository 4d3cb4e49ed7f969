/*
 * Gives the mapping layer two static helpers that turn a merchant id into a merchant range id and
 * back, each passing the string straight to the matching Ep2Helper method.
 */
using System;
using System.Runtime.CompilerServices;

using model = Raldatec.EP2.Model;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter
{
    public class MerchantRangeIdConverter
    {
        public static string ConvertToMerchantRangeId(string merchantId)
        {

            return model.Common.Ep2Helper.ConvertMerchantIdToMerchantRangeId(merchantId);
        }

        public static string ConvertToMerchantId(string merchantRangeId)
        {
            return Raldatec.EP2.Model.Common.Ep2Helper.ConvertToMerchantId(merchantRangeId);
        }
    }
}
