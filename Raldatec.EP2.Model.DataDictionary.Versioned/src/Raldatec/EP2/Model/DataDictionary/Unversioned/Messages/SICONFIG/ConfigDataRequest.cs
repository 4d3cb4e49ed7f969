/*
 * A request for configuration data, scoped by SCId, terminal and an optional AcquirerId. AID, RID
 * and ContactlessKernelId are raw byte arrays, and ConfigDataObject is a free string naming what
 * is requested.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    public class ConfigDataRequest : Message
    {
        public byte[] AID { get; set; }
        public long? AcquirerId { get; set; }
        public string ConfigDataObject { get; set; }
        public byte[] ContactlessKernelId { get; set; }
        public byte[] RID { get; set; }
        public long SCId { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "cfgdatareq";
    }
}
