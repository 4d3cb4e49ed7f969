/*
 * Acknowledgement keyed by AcquirerId and TerminalId, sharing its Name with the SICONFIG class.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    public class ConfigDataAck : Message
    {
        public long AcquirerId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "cfgdataack";
    }
}
