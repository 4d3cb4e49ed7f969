using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI
{
    /// <summary>
    /// message between ecard ePaymentGateway and TERMINAL to distribute terminal configuration details
    /// </summary>
    public class ConfigDataResponse : Message
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public new const string Name = "cfgdatarsp";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AcquirerInitServerData
        /// </summary>
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Gets or sets AdminData
        /// </summary>
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Gets or sets DataRequestType
        /// </summary>
        public short? DataRequestType { get; set; }

        /// <summary>
        /// format A000000003101001
        /// uniquely identifies the EMV application managing the card
        /// </summary>
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// identification of terminal service configuration administered by acquirer
        /// </summary>
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets TerminalConfigData
        /// </summary>
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
