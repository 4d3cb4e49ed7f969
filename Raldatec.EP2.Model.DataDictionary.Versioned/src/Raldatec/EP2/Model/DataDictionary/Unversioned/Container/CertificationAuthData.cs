namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Extensions;

    /// <summary>
    /// Data for the ca public-key table.
    /// </summary>
    public class CertificationAuthData
    {
        /// <summary>
        /// All CA public keys for a specified RID
        /// </summary>
        public List<byte[]> CaPublicKeys { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// The Registered Identifier.
        /// </summary>
        public string Rid { get; set; }
    }
}
