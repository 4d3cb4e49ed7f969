namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains all original data elements for address verification.
    /// </summary>
    public class OriginalReservationData
    {
        /// <summary>
        /// The Application Identifier of the original reservation.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// The truncated application primary account number of the original reservation.
        /// </summary>
        public string ApplicationPanTruncated { get; set; }

        /// <summary>
        /// The domestic brand.
        /// </summary>
        public string BrandDomestic { get; set; }

        /// <summary>
        /// The brand.
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// The original issuer country code.
        /// </summary>
        public short? IssuerCountryCode { get; set; }

        /// <summary>
        /// The original tender name.
        /// </summary>
        public string TenderName { get; set; }
    }
}
