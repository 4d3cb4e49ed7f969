namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Extensions;

    /// <summary>
    /// Communication address of the merchant.
    /// </summary>
    public class CommunicationAddress
    {
        /// <summary>
        /// Gets or sets the ep 2 extensions.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets the internet address.
        /// </summary>
        public string InternetAddress { get; set; }

        /// <summary>
        /// Gets or sets the internet port.
        /// </summary>
        public int InternetPort { get; set; }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the ip port.
        /// </summary>
        public int? IpPort { get; set; }

        /// <summary>
        /// Gets or sets the isdn b number.
        /// </summary>
        public string IsdnBNumber { get; set; }

        /// <summary>
        /// Gets or sets the pstn number.
        /// </summary>
        public string PstnNumber { get; set; }
    }
}
