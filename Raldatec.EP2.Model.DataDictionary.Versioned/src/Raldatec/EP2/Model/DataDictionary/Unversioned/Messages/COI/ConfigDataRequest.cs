using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI
{
    /// <summary>
    /// message between TERMINAL and ecard ePaymentGateway to request terminal configuration details
    /// </summary>
    public class ConfigDataRequest : Message
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public new const string Name = "cfgdatareq";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets CommunicationType
        /// </summary>
        public short? CommunicationType { get; set; }

        /// <summary>
        /// config data object is originally in BERTLV structure.
        /// </summary>
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// index for Application Identifier (AID).
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Gets or sets DataRequestType
        /// </summary>
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Gets or sets MerchantId
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// identification of terminal service configuration administered by acquirer
        /// </summary>
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets TerminalId
        /// </summary>
        public string TerminalId { get; set; }
    }
}
