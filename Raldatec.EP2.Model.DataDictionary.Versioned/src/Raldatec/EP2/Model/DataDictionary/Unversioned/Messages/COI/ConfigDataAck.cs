namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI
{
    /// <summary>
    /// message between TERMINAL and ecard ePaymentGateway to acknowledge reception of ConfigData message
    /// </summary>
    public class ConfigDataAck : Message
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public new const string Name = "cfgdataack";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// identification of terminal service configuration administered by acquirer
        /// </summary>
        public long SCId { get; set; }
    }
}
