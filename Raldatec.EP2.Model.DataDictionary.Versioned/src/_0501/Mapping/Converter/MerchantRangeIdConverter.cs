/*
 * Static wrappers that forward merchant id to merchant range id conversion, and back, to
 * Ep2Helper.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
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
