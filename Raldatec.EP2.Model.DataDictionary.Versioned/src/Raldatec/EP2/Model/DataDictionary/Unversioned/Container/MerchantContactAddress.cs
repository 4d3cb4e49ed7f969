namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Extensions;

    /// <summary>
    /// The address of the merchant.
    /// </summary>
    public class MerchantContactAddress
    {
        /// <summary>
        /// The city of the merchant.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// The company name.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// The contact family name.
        /// </summary>
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// The contact first name.
        /// </summary>
        public string ContactFirstName { get; set; }

        /// <summary>
        /// The country code of the merchant.
        /// </summary>
        public short CountryCode { get; set; }

        /// <summary>
        /// The email of the merchant.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// The fax number of the merchant.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// The mobil number of the merchant.
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// The phone number of the merchant.
        /// </summary>
        public string Phone { get; set; }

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
