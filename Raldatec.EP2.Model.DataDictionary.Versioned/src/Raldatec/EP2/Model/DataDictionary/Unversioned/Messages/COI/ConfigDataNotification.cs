using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI
{
    /// <summary>
    /// message between ecard ePaymentGateway and TERMINAL to distribute terminal configuration details
    /// </summary>
    public class ConfigDataNotification : Message
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public new const string Name = "cfgdatantf";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Administrative information
        /// </summary>
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Gets or sets DataProcessingCommand
        /// </summary>
        public DataProcessingCommand DataProcessingCommand { get; set; }

        /// <summary>
        /// identification of terminal service configuration administered by acquirer
        /// </summary>
        public long SCId { get; set; }

        /// <summary>
        /// Terminal config data
        /// </summary>
        public TerminalConfigData Terminal { get; set; }
    }
}
