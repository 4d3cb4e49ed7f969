namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Extensions;

    /// <summary>
    /// The name and location of the merchant.
    /// </summary>
    public class MerchantNameAndLocation
    {
        /// <summary>
        /// The additional information.
        /// </summary>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The city.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// The companies name.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// The country.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// The countries code.
        /// </summary>
        public short CountryCode { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// The postal box.
        /// </summary>
        public string PostalBox { get; set; }

        /// <summary>
        /// The postal code.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// The street name.
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// The street number.
        /// </summary>
        public string StreetNumber { get; set; }
    }
}
