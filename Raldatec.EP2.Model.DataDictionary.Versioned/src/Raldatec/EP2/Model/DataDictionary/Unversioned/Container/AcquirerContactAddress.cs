using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AcquirerContactAddress" />
    /// </summary>
    public class AcquirerContactAddress
    {
        /// <summary>
        /// Gets or sets City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets CompanyName
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets ContactFamilyName
        /// </summary>
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// Gets or sets ContactFirstName
        /// </summary>
        public string ContactFirstName { get; set; }

        /// <summary>
        /// Gets or sets Country
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets Ep2Extensions
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets Fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets Phone
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets PostalBox
        /// </summary>
        public string PostalBox { get; set; }

        /// <summary>
        /// Gets or sets PostalCode
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets StreetName
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// Gets or sets StreetNumber
        /// </summary>
        public string StreetNumber { get; set; }
    }
}
