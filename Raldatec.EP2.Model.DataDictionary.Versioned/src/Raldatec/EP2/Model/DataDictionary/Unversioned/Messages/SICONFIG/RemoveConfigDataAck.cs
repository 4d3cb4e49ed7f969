/*
 * Acknowledgement of configuration removal, identified by SCId and TerminalId.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class RemoveConfigDataAck : Message
    {
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "remcfgdataack";
    }
}
