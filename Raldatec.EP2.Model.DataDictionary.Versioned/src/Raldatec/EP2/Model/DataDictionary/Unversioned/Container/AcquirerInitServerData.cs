using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Defines the <see cref="AcquirerInitServerData" />
    /// </summary>
    public class AcquirerInitServerData
    {
        /// <summary>
        /// Gets or sets AcquirerContactAddress
        /// </summary>
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AcquirerInitPublicKeyFormat1
        /// </summary>
        public byte[] AcquirerInitPublicKeyFormat1 { get; set; }

        /// <summary>
        /// Gets or sets AcquirerInitPublicKeyFormat2
        /// </summary>
        public byte[] AcquirerInitPublicKeyFormat2 { get; set; }

        /// <summary>
        /// A textual message that describes the plan for change
        /// </summary>
        /// <example>Datacenter Switch</example>
        public string AdminRemark { get; set; }

        /// <summary>
        /// date from which this version of configuration records is active
        /// </summary>
        public DateTimeOffset ConfigurationActivationDate { get; set; }

        /// <summary>
        /// date last modified
        /// </summary>
        public DateTimeOffset DataLastChangeDate { get; set; }

        /// <summary>
        /// Gets or sets DataStatus
        /// </summary>
        public short? DataStatus { get; set; }

        /// <summary>
        /// Gets or sets Ep2Extensions
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets InitServerCommunicationAddress
        /// </summary>
        public CommunicationAddress InitServerCommunicationAddress { get; set; }
    }
}
