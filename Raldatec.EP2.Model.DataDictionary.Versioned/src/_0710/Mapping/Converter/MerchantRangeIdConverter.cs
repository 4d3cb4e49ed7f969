using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Class MerchantRangeIdConverter.
    /// </summary>
    public class MerchantRangeIdConverter
    {
        /// <summary>
        /// Converts to merchant range id, a merchant id (13 characters).
        /// </summary>
        /// <param name="merchantId">The merchant range id.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToMerchantRangeId(string merchantId)
        {
            // A merchant id of 13 characters is expanded to a range id; the format rules are in
            // Ep2Helper.
            return Ep2Helper.ConvertMerchantIdToMerchantRangeId(merchantId);
        }

        /// <summary>
        /// Converts to merchant id, a merchant range id (including merchant and terminal id).
        /// </summary>
        /// <param name="merchantRangeId">The merchant range id.</param>
        /// <returns>System.String.</returns>
        public static string ConvertToMerchantId(string merchantRangeId)
        {
            // This is the reverse direction: the merchant part is taken from a range id that holds
            // both merchant and terminal id.
            return Ep2Helper.ConvertToMerchantId(merchantRangeId);
        }
    }
}
