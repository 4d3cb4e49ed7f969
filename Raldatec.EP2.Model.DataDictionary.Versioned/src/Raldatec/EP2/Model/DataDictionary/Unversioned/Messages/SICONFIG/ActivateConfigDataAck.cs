/*
 * Acknowledgement keyed by SCId and terminal; it shares its class name and Name value with the
 * SIINIT variant, which uses AcquirerId instead.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class ActivateConfigDataAck : Message
    {
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "actcfgdataack";
    }
}
