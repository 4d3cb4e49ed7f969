using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AdminData" />
    /// </summary>
    public class AdminData
    {
        /// <summary>
        /// Gets or sets AdminRemark
        /// </summary>
        public string AdminRemark { get; set; }

        /// <summary>
        /// date from which this version of configuration records is active
        /// </summary>
        public DateTimeOffset ConfigurationActivationDate { get; set; }

        /// <summary>
        /// date last modified
        /// </summary>
        public DateTimeOffset? DataLastChangeDate { get; set; }

        /// <summary>
        /// Gets or sets DataStatus
        /// </summary>
        public int? DataStatus { get; set; }

        /// <summary>
        /// Gets or sets Ep2Extensions
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets MerchantContactAddress
        /// </summary>
        public MerchantContactAddress MerchantContactAddress { get; set; }

        /// <summary>
        /// Gets or sets MerchantId
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// Gets or sets MerchantNameAndLocation
        /// </summary>
        public MerchantNameAndLocation MerchantNameAndLocation { get; set; }

        /// <summary>
        /// Gets or sets ServiceType
        /// </summary>
        public ServiceType? ServiceType { get; set; }
    }
}
