/*
 * Thin wrapper around the Ep2Helper conversions between a merchant id and a merchant range id,
 * with one method per direction.
 */
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
	public class MerchantRangeIdConverter
	{
		public static string ConvertToMerchantRangeId(string merchantId) =>
			Ep2Helper.ConvertMerchantIdToMerchantRangeId(merchantId);

		public static string ConvertToMerchantId(string merchantRangeId) =>
			Ep2Helper.ConvertToMerchantId(merchantRangeId);
	}
}
