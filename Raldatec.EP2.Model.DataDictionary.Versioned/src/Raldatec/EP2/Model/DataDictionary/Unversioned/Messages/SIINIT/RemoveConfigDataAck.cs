/*
 * Acknowledgement of configuration removal, keyed by AcquirerId and TerminalId.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    public class RemoveConfigDataAck : Message
    {
        public long AcquirerId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "remcfgdataack";
    }
}
